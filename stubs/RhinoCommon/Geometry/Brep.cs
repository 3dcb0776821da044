// STAND-IN for RhinoCommon surfaces, breps and meshes: every surface or brep face is a triangle
// mesh, and a brep is a list of faces. Only the members that src/ calls, and what they need,
// exist. See README.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Rhino.Geometry
{
    /// <summary>
    /// A triangle mesh standing for a surface. Each triangle lists three indices into Vertices,
    /// counter-clockwise seen from the side the normal points to (du x dv).
    /// </summary>
    public partial class Surface : GeometryBase
    {
        internal List<Point3d> Vertices = new List<Point3d>();
        internal List<int[]> Triangles = new List<int[]>();

        internal Surface() { }

        internal Surface(IEnumerable<Point3d> vertices, IEnumerable<int[]> triangles)
        {
            Vertices = vertices.ToList();
            Triangles = triangles.Select(t => (int[])t.Clone()).ToList();
        }

        /// <summary>
        /// The surface through a grid of points, two triangles a cell; grid[i, j] has u = i and
        /// v = j, and the normal is du x dv.
        /// </summary>
        internal static Surface FromGrid(Point3d[,] grid)
        {
            int nu = grid.GetLength(0), nv = grid.GetLength(1);
            var s = new Surface();
            for (int i = 0; i < nu; i++)
                for (int j = 0; j < nv; j++)
                    s.Vertices.Add(grid[i, j]);
            for (int i = 0; i + 1 < nu; i++)
                for (int j = 0; j + 1 < nv; j++)
                {
                    int a = i * nv + j, b = (i + 1) * nv + j, c = (i + 1) * nv + j + 1, d = i * nv + j + 1;
                    s.AddTriangle(a, b, c);
                    s.AddTriangle(a, c, d);
                }
            return s;
        }

        /// <summary>Adds a triangle unless two of its corners coincide.</summary>
        internal void AddTriangle(int a, int b, int c)
        {
            Vector3d n = Vector3d.CrossProduct(Vertices[b] - Vertices[a], Vertices[c] - Vertices[a]);
            if (n.Length > 1e-14) Triangles.Add(new[] { a, b, c });
        }

        public Brep ToBrep()
        {
            var b = new Brep();
            b.AddFace(this);
            return b;
        }

        internal double Area()
        {
            double area = 0;
            foreach (int[] t in Triangles)
                area += 0.5 * Vector3d.CrossProduct(Vertices[t[1]] - Vertices[t[0]], Vertices[t[2]] - Vertices[t[0]]).Length;
            return area;
        }

        internal void Reverse()
        {
            foreach (int[] t in Triangles)
            {
                int x = t[1];
                t[1] = t[2];
                t[2] = x;
            }
        }

        public override BoundingBox GetBoundingBox(bool accurate) { return BoundingBox.FromPoints(Vertices); }

        public override bool Transform(Transform xform)
        {
            for (int i = 0; i < Vertices.Count; i++) Vertices[i] = xform * Vertices[i];
            // A mirror turns the winding, so it is turned back to keep the normals' sense.
            if (xform.Determinant3 < 0) Reverse();
            return true;
        }

        public override GeometryBase Duplicate() { return new Surface(Vertices, Triangles); }
    }

    public partial class NurbsSurface : Surface
    {
        internal NurbsSurface(Surface s) : base(s.Vertices, s.Triangles) { }
    }

    public class BrepFace : Surface
    {
        internal BrepFace(Surface s) : base(s.Vertices, s.Triangles) { }

        public Brep DuplicateFace(bool duplicateMeshes) { return new Surface(Vertices, Triangles).ToBrep(); }
    }

    /// <summary>A brep edge is a curve (a polyline) like any other.</summary>
    public class BrepEdge : Curve
    {
        internal BrepEdge(IEnumerable<Point3d> points) : base(points) { }
    }

    public class BrepFaceList : IEnumerable<BrepFace>
    {
        readonly List<BrepFace> faces;
        internal BrepFaceList(List<BrepFace> faces) { this.faces = faces; }
        public BrepFace this[int index] { get { return faces[index]; } }
        public IEnumerator<BrepFace> GetEnumerator() { return faces.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return faces.GetEnumerator(); }
    }

    public class BrepEdgeList : IEnumerable<BrepEdge>
    {
        readonly List<BrepEdge> edges;
        internal BrepEdgeList(List<BrepEdge> edges) { this.edges = edges; }
        public BrepEdge this[int index] { get { return edges[index]; } }
        public IEnumerator<BrepEdge> GetEnumerator() { return edges.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return edges.GetEnumerator(); }
    }

    /// <summary>
    /// A brep: faces, each a triangle mesh, and the edges its maker names (a sweep's four
    /// boundary curves, in the order of shared/rhino-stand-in.md).
    /// </summary>
    public partial class Brep : GeometryBase
    {
        internal List<BrepFace> FaceList = new List<BrepFace>();
        internal List<BrepEdge> EdgeList = new List<BrepEdge>();

        internal Brep() { }

        public BrepFaceList Faces { get { return new BrepFaceList(FaceList); } }
        public BrepEdgeList Edges { get { return new BrepEdgeList(EdgeList); } }

        internal void AddFace(Surface s) { FaceList.Add(new BrepFace(s)); }

        internal IEnumerable<Point3d[]> AllTriangles()
        {
            foreach (BrepFace f in FaceList)
                foreach (int[] t in f.Triangles)
                    yield return new[] { f.Vertices[t[0]], f.Vertices[t[1]], f.Vertices[t[2]] };
        }

        public bool IsValid { get { return FaceList.Count > 0 && FaceList.Any(f => f.Triangles.Count > 0); } }

        public void Flip()
        {
            foreach (BrepFace f in FaceList) f.Reverse();
        }

        public override BoundingBox GetBoundingBox(bool accurate) { return BoundingBox.FromPoints(FaceList.SelectMany(f => f.Vertices)); }

        public override bool Transform(Transform xform)
        {
            foreach (BrepFace f in FaceList) f.Transform(xform);
            foreach (BrepEdge e in EdgeList) e.Transform(xform);
            return true;
        }

        public override GeometryBase Duplicate() { return DuplicateBrep(); }

        public Brep DuplicateBrep()
        {
            var b = new Brep();
            foreach (BrepFace f in FaceList) b.AddFace(f);
            foreach (BrepEdge e in EdgeList) b.EdgeList.Add(new BrepEdge(e.Points));
            return b;
        }

        public double GetArea() { return FaceList.Sum(f => f.Area()); }

        /// <summary>Volume by the divergence theorem; positive for a closed brep facing out.</summary>
        public double GetVolume()
        {
            double v = 0;
            foreach (Point3d[] t in AllTriangles())
                v += new Vector3d(t[0]) * Vector3d.CrossProduct(new Vector3d(t[1]), new Vector3d(t[2])) / 6.0;
            return v;
        }
    }

    public class Mesh : GeometryBase
    {
        internal List<Point3d> Vertices = new List<Point3d>();
        internal List<int[]> Triangles = new List<int[]>();
        internal List<Color> VertexColors = new List<Color>();

        internal Mesh() { }

        internal Mesh(Surface s)
        {
            Vertices = new List<Point3d>(s.Vertices);
            Triangles = s.Triangles.Select(t => (int[])t.Clone()).ToList();
        }

        /// <summary>A mesh per face of the brep.</summary>
        public static Mesh[] CreateFromBrep(Brep brep)
        {
            return brep.FaceList.Select(f => new Mesh(f)).ToArray();
        }

        public override BoundingBox GetBoundingBox(bool accurate) { return BoundingBox.FromPoints(Vertices); }

        public override bool Transform(Transform xform)
        {
            for (int i = 0; i < Vertices.Count; i++) Vertices[i] = xform * Vertices[i];
            return true;
        }

        public override GeometryBase Duplicate()
        {
            var m = new Mesh();
            m.Vertices.AddRange(Vertices);
            m.Triangles.AddRange(Triangles.Select(t => (int[])t.Clone()));
            m.VertexColors.AddRange(VertexColors);
            return m;
        }
    }

    public class VolumeMassProperties
    {
        public double Volume { get; private set; }
        public Point3d Centroid { get; private set; }

        /// <summary>Volume and centroid of a closed brep, from its triangles (signed tetrahedra).</summary>
        public static VolumeMassProperties Compute(Brep brep)
        {
            double v = 0, x = 0, y = 0, z = 0;
            foreach (Point3d[] t in brep.AllTriangles())
            {
                double dv = new Vector3d(t[0]) * Vector3d.CrossProduct(new Vector3d(t[1]), new Vector3d(t[2])) / 6.0;
                v += dv;
                x += dv * (t[0].X + t[1].X + t[2].X) / 4.0;
                y += dv * (t[0].Y + t[1].Y + t[2].Y) / 4.0;
                z += dv * (t[0].Z + t[1].Z + t[2].Z) / 4.0;
            }
            if (v == 0) return null;
            return new VolumeMassProperties { Volume = v, Centroid = new Point3d(x / v, y / v, z / v) };
        }
    }
}
