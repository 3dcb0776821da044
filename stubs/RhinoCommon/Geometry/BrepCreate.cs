// STAND-IN for RhinoCommon: making surfaces and breps (sweeps, network surfaces, extrusions,
// planar faces, joins, caps, pipes, offsets). See README.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
    public partial class Brep
    {
        /// <summary>Steps a surface takes along its rails and across them.</summary>
        internal const int AlongSteps = 48, AcrossSteps = Curve.PiecesPerSpan;

        /// <summary>The curve at n equal arc-length steps; its own points when it has n pieces.</summary>
        internal static List<Point3d> Resample(Curve c, int n)
        {
            if (c.Points.Count == n + 1) return new List<Point3d>(c.Points);
            var r = new List<Point3d>();
            for (int i = 0; i <= n; i++) r.Add(c.PointAt((double)i / n));
            return r;
        }

        public static Brep[] CreateFromSweep(Curve rail1, Curve rail2, Curve shape, bool closed, double tolerance)
        {
            return CreateFromSweep(rail1, rail2, new Curve[] { shape }, closed, tolerance);
        }

        /// <summary>
        /// Two-rail sweep. At each of 49 stations (equal arc length on each rail) the shapes,
        /// written in the frame of the rails' points (e1 from rail1 to rail2, e2 the mean rail
        /// tangent square to e1, scale the rails' distance), are rebuilt in that station's frame;
        /// several shapes blend linearly from the first (at the starts) to the last (at the
        /// ends). Normal du x dv, u along rail1 and v along the shape. Edges: [0] the shape end's
        /// trace, [1] the last section, [2] the shape start's trace, [3] the first section.
        /// </summary>
        public static Brep[] CreateFromSweep(Curve rail1, Curve rail2, IEnumerable<Curve> shapes, bool closed, double tolerance)
        {
            const int n = AlongSteps, m = AcrossSteps;
            List<Point3d> r1 = Resample(rail1, n), r2 = Resample(rail2, n);
            var fr = new Vector3d[n + 1, 3];
            var sc = new double[n + 1];
            Vector3d a = Vector3d.XAxis, b = Vector3d.YAxis;
            for (int k = 0; k <= n; k++)
            {
                Vector3d d = r2[k] - r1[k], t1 = r1[Math.Min(n, k + 1)] - r1[Math.Max(0, k - 1)], t2 = r2[Math.Min(n, k + 1)] - r2[Math.Max(0, k - 1)];
                sc[k] = d.Length;
                if (d.Unitize()) a = d;
                t1.Unitize(); t2.Unitize();
                Vector3d t = t1 + t2 - a * ((t1 + t2) * a);
                if (t.Unitize()) b = t; else { b = b - a * (b * a); b.Unitize(); }
                fr[k, 0] = a; fr[k, 1] = b; fr[k, 2] = Vector3d.CrossProduct(a, b);
            }
            // Each shape in the frame of its station: the first at the start, the last at the end.
            List<Curve> sh = shapes.Where(c => c != null).ToList();
            var at = new List<double>();
            var coords = new List<Vector3d[]>();
            for (int i = 0; i < sh.Count; i++)
            {
                double u = i > 0 && i == sh.Count - 1 ? 1 : 0;
                if (i > 0 && i < sh.Count - 1) rail1.ClosestPoint(sh[i].PointAt(0.5), out u);
                int k = (int)Math.Round(u * n);
                if (sc[k] < 1e-12) continue;
                coords.Add(Resample(sh[i], m).Select(p => { Vector3d d = (p - r1[k]) * (1 / sc[k]); return new Vector3d(d * fr[k, 0], d * fr[k, 1], d * fr[k, 2]); }).ToArray());
                at.Add(u);
            }
            if (coords.Count == 0) return new Brep[0];
            var grid = new Point3d[n + 1, m + 1];
            for (int k = 0; k <= n; k++)
            {
                double u = (double)k / n;
                int s = 0;
                while (s + 1 < at.Count - 1 && at[s + 1] <= u) s++;
                double w = at.Count < 2 || at[s + 1] <= at[s] ? 0 : Math.Max(0, Math.Min(1, (u - at[s]) / (at[s + 1] - at[s])));
                for (int j = 0; j <= m; j++)
                {
                    Vector3d c = coords[s][j] * (1 - w) + coords[Math.Min(s + 1, coords.Count - 1)][j] * w;
                    // Shape points on the rails stay exactly on them.
                    grid[k, j] = c.Length < 1e-9 ? r1[k] : (c - Vector3d.XAxis).Length < 1e-9 ? r2[k] : r1[k] + (fr[k, 0] * c.X + fr[k, 1] * c.Y + fr[k, 2] * c.Z) * sc[k];
                }
            }
            Brep brep = new NurbsSurface(Merged(Surface.FromGrid(grid))).ToBrep();
            Func<int, Func<int, Point3d>, BrepEdge> edge = (count, at2) => new BrepEdge(Enumerable.Range(0, count + 1).Select(at2));
            brep.EdgeList.AddRange(new[] { edge(n, k => grid[k, m]), edge(m, j => grid[n, j]), edge(n, k => grid[k, 0]), edge(m, j => grid[0, j]) });
            return new[] { brep };
        }

        /// <summary>A flat face filling the closed curve, normal by the loop's direction (right hand rule).</summary>
        public static Brep[] CreatePlanarBreps(Curve inputLoop, double tolerance)
        {
            if (inputLoop == null || inputLoop.Points.Count < 4 || inputLoop.PointAtStart.DistanceTo(inputLoop.PointAtEnd) > Math.Max(tolerance, 1e-9)) return null;
            Surface s = Surface.TriangulatePlanarLoops(new List<List<Point3d>> { inputLoop.Points }, Surface.LoopNormal(inputLoop.Points));
            if (s.Triangles.Count == 0) return null;
            Brep b = s.ToBrep();
            b.EdgeList.Add(new BrepEdge(inputLoop.Points));
            return new[] { b };
        }

        /// <summary>
        /// One brep with the faces of all the breps (nulls skipped). Vertices within the
        /// tolerance weld; faces are turned to agree with the first one's orientation across the
        /// edges they share. Gives { null } when there is no face.
        /// </summary>
        public static Brep[] JoinBreps(IEnumerable<Brep> brepsToJoin, double tolerance)
        {
            var result = new Brep();
            foreach (Brep b in brepsToJoin.Where(x => x != null))
            {
                foreach (BrepFace f in b.FaceList) result.AddFace(f);
                foreach (BrepEdge e in b.EdgeList) result.EdgeList.Add(new BrepEdge(e.Points));
            }
            if (result.FaceList.Count == 0) return new Brep[] { null };
            List<int[]> ids = Weld(result.FaceList, tolerance);
            // Votes per pair of faces: +1 where a shared edge runs opposite ways (they agree).
            var votes = new Dictionary<long, int>(KeyMix.Instance);
            foreach (List<int> uses in EdgeUses(result.FaceList, ids).Values)
                for (int i = 0; i < uses.Count; i++)
                    for (int j = i + 1; j < uses.Count; j++)
                    {
                        int f = uses[i] >> 1, g = uses[j] >> 1;
                        if (f == g) continue;
                        long key = Key(f, g);
                        int v;
                        votes.TryGetValue(key, out v);
                        votes[key] = v + ((uses[i] & 1) != (uses[j] & 1) ? 1 : -1);
                    }
            int nf = result.FaceList.Count;
            var state = new int[nf];
            for (int s = 0; s < nf; s++)
            {
                if (state[s] != 0) continue;
                state[s] = 1;
                for (bool grew = true; grew;)
                {
                    grew = false;
                    foreach (KeyValuePair<long, int> kv in votes)
                    {
                        int f = (int)(kv.Key >> 32), g = (int)(kv.Key & 0xffffffff), sign = Math.Sign(kv.Value);
                        if (sign == 0 || (state[f] == 0) == (state[g] == 0)) continue;
                        if (state[f] == 0) state[f] = state[g] * sign; else state[g] = state[f] * sign;
                        grew = true;
                    }
                }
            }
            for (int i = 0; i < nf; i++) if (state[i] < 0) result.FaceList[i].Reverse();
            return new[] { result };
        }

        /// <summary>
        /// Snaps the faces' vertices that lie within the tolerance to one position (hash grid of
        /// that cell size) and gives each position an id; each face keeps one vertex per id and
        /// drops the triangles that collapse. Returns each face's vertex ids.
        /// </summary>
        internal static List<int[]> Weld(List<BrepFace> faces, double tolerance)
        {
            var points = new WeldedMesh(tolerance > 0 ? tolerance : 1e-9);
            var ids = new List<int[]>();
            foreach (BrepFace f in faces)
            {
                var local = new Dictionary<int, int>();
                var verts = new List<Point3d>();
                var gid = new List<int>();
                var map = new int[f.Vertices.Count];
                for (int i = 0; i < f.Vertices.Count; i++)
                {
                    int found = points.Add(f.Vertices[i]);
                    int li;
                    if (!local.TryGetValue(found, out li)) { li = verts.Count; local[found] = li; verts.Add(points.P[found]); gid.Add(found); }
                    map[i] = li;
                }
                f.Vertices = verts;
                f.Triangles = f.Triangles.Select(t => new[] { map[t[0]], map[t[1]], map[t[2]] }).Where(t => t[0] != t[1] && t[1] != t[2] && t[0] != t[2]).ToList();
                ids.Add(gid.ToArray());
            }
            return ids;
        }

        static long Key(int a, int b) { return (long)Math.Min(a, b) << 32 | (uint)Math.Max(a, b); }

        /// <summary>For each undirected edge (by vertex ids): its uses as face * 2 + (1 if it runs from the lower id).</summary>
        static Dictionary<long, List<int>> EdgeUses(List<BrepFace> faces, List<int[]> ids)
        {
            var uses = new Dictionary<long, List<int>>(KeyMix.Instance);
            for (int f = 0; f < faces.Count; f++)
                foreach (int[] t in faces[f].Triangles)
                    for (int k = 0; k < 3; k++)
                    {
                        int a = ids[f][t[k]], b = ids[f][t[(k + 1) % 3]];
                        long key = Key(a, b);
                        List<int> l;
                        if (!uses.TryGetValue(key, out l)) uses[key] = l = new List<int>(2);
                        l.Add(f * 2 + (a < b ? 1 : 0));
                    }
            return uses;
        }

        /// <summary>
        /// The loops of naked edges (used by one triangle), each running as its triangles do;
        /// closed tells whether no naked edge was left outside a loop.
        /// </summary>
        static List<List<Point3d>> NakedLoops(List<BrepFace> faces, double tolerance, out bool closed)
        {
            List<int[]> ids = Weld(faces, tolerance);
            var pos = new Dictionary<int, Point3d>();
            for (int f = 0; f < faces.Count; f++)
                for (int i = 0; i < ids[f].Length; i++) pos[ids[f][i]] = faces[f].Vertices[i];
            var next = new Dictionary<int, List<int>>();
            foreach (KeyValuePair<long, List<int>> kv in EdgeUses(faces, ids))
            {
                if (kv.Value.Count != 1) continue;
                int lo = (int)(kv.Key >> 32), hi = (int)(kv.Key & 0xffffffff);
                int a = (kv.Value[0] & 1) == 1 ? lo : hi, b = a == lo ? hi : lo;
                List<int> l;
                if (!next.TryGetValue(a, out l)) next[a] = l = new List<int>();
                l.Add(b);
            }
            var loops = new List<List<Point3d>>();
            closed = true;
            foreach (int start in next.Keys.ToList())
                while (next[start].Count > 0)
                {
                    var loop = new List<int> { start };
                    int cur = start;
                    List<int> l;
                    while (next.TryGetValue(cur, out l) && l.Count > 0)
                    {
                        cur = l[l.Count - 1];
                        l.RemoveAt(l.Count - 1);
                        if (cur == start) break;
                        loop.Add(cur);
                    }
                    if (cur == start && loop.Count >= 3) loops.Add(loop.Select(i => pos[i]).ToList());
                    else closed = false;
                }
            return loops;
        }

        /// <summary>
        /// Caps each planar loop of naked edges with a flat face turned against its neighbours
        /// (coplanar loops inside one another make a face with holes). A closed result faces
        /// out. Null when nothing was capped and the brep is still open.
        /// </summary>
        public Brep CapPlanarHoles(double tolerance)
        {
            Brep b = DuplicateBrep();
            double tol = Math.Max(tolerance, 1e-9);
            bool all;
            var planes = new List<Plane>();
            var groups = new List<List<List<Point3d>>>();
            foreach (List<Point3d> l in NakedLoops(b.FaceList, tol, out all))
            {
                l.Reverse();
                Vector3d nrm = Surface.LoopNormal(l);
                var c = new Point3d(l.Average(p => p.X), l.Average(p => p.Y), l.Average(p => p.Z));
                if (nrm.Length == 0 || l.Any(p => Math.Abs((p - c) * nrm) > 10 * tol)) { all = false; continue; }
                int g = planes.FindIndex(pl => Vector3d.CrossProduct(pl.ZAxis, nrm).Length < 1e-3 && l.All(p => Math.Abs(pl.DistanceTo(p)) <= 10 * tol));
                if (g < 0) { g = groups.Count; planes.Add(new Plane(c, nrm)); groups.Add(new List<List<Point3d>>()); }
                groups[g].Add(l);
            }
            int capped = 0;
            foreach (List<List<Point3d>> group in groups)
            {
                Surface cap = Surface.TriangulatePlanarLoops(group, group.Select(Surface.LoopAreaVector).OrderByDescending(v => v.Length).First());
                if (cap.Triangles.Count == 0) { all = false; continue; }
                b.AddFace(cap);
                capped++;
            }
            if (all && b.GetVolume() < 0) b.Flip();
            return capped > 0 || all ? b : null;
        }

        /// <summary>An open tube of the radius round the rail's points, 24 around, normals out.</summary>
        public static Brep[] CreatePipe(Curve rail, double radius, bool localBlending, PipeCapMode cap, bool fitRail, double absoluteTolerance, double angleToleranceRadians)
        {
            var r = new List<Point3d>();
            foreach (Point3d p in rail.Points) if (r.Count == 0 || r[r.Count - 1].DistanceTo(p) > 1e-12) r.Add(p);
            if (r.Count < 2) return new Brep[0];
            return new[] { new NurbsSurface(Merged(Surface.FromGrid(Tube(r, new Plane(r[0], r[1] - r[0]).XAxis, 24, radius)))).ToBrep() };
        }

        /// <summary>
        /// Grid [around, along] of a tube round the polyline, normals out; the frame starts at x
        /// and is carried along without twisting.
        /// </summary>
        static Point3d[,] Tube(List<Point3d> r, Vector3d x, int around, double radius)
        {
            var grid = new Point3d[around + 1, r.Count];
            for (int i = 0; i < r.Count; i++)
            {
                Vector3d t1 = r[Math.Min(i + 1, r.Count - 1)] - r[i], t0 = r[i] - r[Math.Max(i - 1, 0)];
                t1.Unitize(); t0.Unitize();
                Vector3d t = t0 + t1;
                t.Unitize();
                x = x - t * (x * t);
                x.Unitize();
                Vector3d y = Vector3d.CrossProduct(t, x);
                for (int j = 0; j <= around; j++)
                {
                    double a = 2 * Math.PI * (j % around) / around;
                    grid[j, i] = r[i] + (x * Math.Cos(a) + y * Math.Sin(a)) * radius;
                }
            }
            return grid;
        }

        /// <summary>
        /// The slab of the face: the face moved by +d and by -d (or 0 without bothSides) along
        /// its vertex normals, joined by walls along its naked boundary, facing out.
        /// </summary>
        public static Brep CreateFromOffsetFace(BrepFace face, double offsetDistance, double offsetTolerance, bool bothSides, bool createSolid)
        {
            var f = new BrepFace(face);
            var faces = new List<BrepFace> { f };
            List<int[]> ids = Weld(faces, 1e-9);
            var nrm = new Vector3d[f.Vertices.Count];
            foreach (int[] t in f.Triangles)
                for (int k = 0; k < 3; k++)
                    nrm[t[k]] = nrm[t[k]] + Vector3d.CrossProduct(f.Vertices[t[1]] - f.Vertices[t[0]], f.Vertices[t[2]] - f.Vertices[t[0]]);
            for (int i = 0; i < nrm.Length; i++) nrm[i].Unitize();
            double lo = bothSides ? -offsetDistance : 0;
            var top = new Surface(f.Vertices.Select((p, i) => p + nrm[i] * offsetDistance), f.Triangles);
            if (!createSolid) return top.ToBrep();
            var bottom = new Surface(f.Vertices.Select((p, i) => p + nrm[i] * lo), f.Triangles);
            bottom.Reverse();
            // Wall vertices: 2v on top, 2v + 1 below; a naked edge a->b gets the quad b a a' b'.
            var wall = new Surface(f.Vertices.SelectMany((p, i) => new[] { top.Vertices[i], bottom.Vertices[i] }), new int[0][]);
            foreach (KeyValuePair<long, List<int>> kv in EdgeUses(faces, ids))
            {
                if (kv.Value.Count != 1) continue;
                int lo32 = (int)(kv.Key >> 32), hi32 = (int)(kv.Key & 0xffffffff);
                int a = 2 * ((kv.Value[0] & 1) == 1 ? lo32 : hi32), b = 2 * lo32 + 2 * hi32 - a;
                wall.AddTriangle(b, a, a + 1);
                wall.AddTriangle(b, a + 1, b + 1);
            }
            var brep = new Brep();
            foreach (Surface x in new[] { top, bottom, wall }) brep.AddFace(x);
            if (brep.GetVolume() < 0) brep.Flip();
            return brep;
        }

        /// <summary>
        /// The tube of the base circle along its plane's normal by the height (48 around, 12
        /// along), normals out, with flat caps where asked.
        /// </summary>
        internal static Brep CreateFromCylinder(Cylinder cylinder, bool capBottom, bool capTop)
        {
            const int n = Curve.PiecesPerSpan;
            Circle c = cylinder.BaseCircle;
            Vector3d z = c.Plane.ZAxis * cylinder.TotalHeight;
            var brep = new Brep();
            if (z.Length == 0) return brep;
            Point3d[,] grid = Tube(Enumerable.Range(0, n + 1).Select(i => c.Center + z * ((double)i / n)).ToList(), c.Plane.XAxis, 48, c.Radius);
            brep.AddFace(Merged(Surface.FromGrid(grid)));
            for (int end = 0; end < 2; end++)
                if (end == 0 ? capBottom : capTop)
                    brep.AddFace(Surface.TriangulatePlanarLoops(new List<List<Point3d>> { Enumerable.Range(0, 48).Select(j => grid[j, end * n]).ToList() }, end == 0 ? -z : z));
            return brep;
        }

        /// <summary>The surface with coincident vertices made one and collapsed triangles dropped.</summary>
        internal static Surface Merged(Surface s)
        {
            var f = new BrepFace(s);
            Weld(new List<BrepFace> { f }, 1e-10);
            return new Surface(f.Vertices, f.Triangles);
        }

        /// <summary>The six faces of the box, facing out.</summary>
        internal static Brep CreateFromBox(BoundingBox box)
        {
            Point3d[] c = box.GetCorners();
            int[][] sides = { new[] { 0, 3, 2, 1 }, new[] { 4, 5, 6, 7 }, new[] { 0, 1, 5, 4 }, new[] { 1, 2, 6, 5 }, new[] { 2, 3, 7, 6 }, new[] { 3, 0, 4, 7 } };
            var brep = new Brep();
            foreach (int[] s in sides)
                brep.FaceList.AddRange(NurbsSurface.CreateFromCorners(c[s[0]], c[s[1]], c[s[2]], c[s[3]]).ToBrep().FaceList);
            return brep;
        }
    }

    /// <summary>Hashes long keys (vertex-id pairs, grid cells) with their bits mixed.</summary>
    sealed class KeyMix : IEqualityComparer<long>
    {
        internal static readonly KeyMix Instance = new KeyMix();
        public bool Equals(long a, long b) { return a == b; }
        public int GetHashCode(long k) { unchecked { k *= -7046029254386353131L; return (int)(k ^ (k >> 32)); } }
    }

    public partial class Surface
    {
        /// <summary>The curve (its own points) moved along the direction, 12 pieces; normal direction x tangent.</summary>
        public static Surface CreateExtrusion(Curve profile, Vector3d direction)
        {
            const int n = Curve.PiecesPerSpan;
            List<Point3d> p = profile.Points;
            var grid = new Point3d[n + 1, p.Count];
            for (int i = 0; i <= n; i++)
                for (int j = 0; j < p.Count; j++)
                    grid[i, j] = p[j] + direction * ((double)i / n);
            return FromGrid(grid);
        }
    }

    public partial class NurbsSurface
    {
        /// <summary>
        /// Coons patch of the loop the 4 curves make (ends matched, curves turned as needed):
        /// the first curve and the one opposite it run along u in 48 steps, the other two along
        /// v in 12; normal du x dv. With 3 curves the side where the first curve meets the longer
        /// other one shrinks to a point. error is 0, or 1 when the curves make no patch.
        /// </summary>
        public static NurbsSurface CreateNetworkSurface(IEnumerable<Curve> curves, int continuity, double edgeTolerance, double interiorTolerance, double angleTolerance, out int error)
        {
            const int n = Brep.AlongSteps, m = Brep.AcrossSteps;
            List<Curve> rest = curves.Where(c => c != null).Select(c => c.DuplicateCurve()).ToList();
            error = 1;
            if (rest.Count < 3 || rest.Count > 4) return null;
            var loop = new List<Curve> { rest[0] };
            rest.RemoveAt(0);
            while (rest.Count > 0)
            {
                Point3d end = loop[loop.Count - 1].PointAtEnd;
                Curve next = rest.OrderBy(c => Math.Min(c.PointAtStart.DistanceTo(end), c.PointAtEnd.DistanceTo(end))).First();
                if (next.PointAtEnd.DistanceTo(end) < next.PointAtStart.DistanceTo(end)) next.Reverse();
                rest.Remove(next);
                loop.Add(next);
            }
            for (int i = 2; i < loop.Count; i++) loop[i].Reverse();
            Curve topC = loop[2], leftC = loop.Count == 4 ? loop[3] : null, rightC = loop[1];
            if (loop.Count == 3 && loop[1].GetLength() >= loop[2].GetLength()) { loop[1].Reverse(); topC = loop[1]; leftC = loop[2]; rightC = null; }
            List<Point3d> bottom = Brep.Resample(loop[0], n), top = Brep.Resample(topC, n);
            List<Point3d> left = leftC != null ? Brep.Resample(leftC, m) : Enumerable.Repeat(bottom[0], m + 1).ToList();
            List<Point3d> right = rightC != null ? Brep.Resample(rightC, m) : Enumerable.Repeat(bottom[n], m + 1).ToList();
            var grid = new Point3d[n + 1, m + 1];
            for (int i = 0; i <= n; i++)
                for (int j = 0; j <= m; j++)
                {
                    double u = (double)i / n, v = (double)j / m;
                    grid[i, j] = j == 0 ? bottom[i] : j == m ? top[i] : i == 0 ? left[j] : i == n ? right[j]
                        : new Point3d(bottom[i] * (1 - v) + top[i] * v + left[j] * (1 - u) + right[j] * u
                            - (bottom[0] * ((1 - u) * (1 - v)) + bottom[n] * (u * (1 - v)) + top[0] * ((1 - u) * v) + top[n] * (u * v)));
                }
            error = 0;
            return new NurbsSurface(Brep.Merged(FromGrid(grid)));
        }

        /// <summary>The bilinear patch a-b-c-d, normal (b - a) x (d - a), 12 pieces a side.</summary>
        public static NurbsSurface CreateFromCorners(Point3d corner1, Point3d corner2, Point3d corner3, Point3d corner4)
        {
            const int n = Curve.PiecesPerSpan;
            var grid = new Point3d[n + 1, n + 1];
            for (int i = 0; i <= n; i++)
                for (int j = 0; j <= n; j++)
                    grid[i, j] = Point3d.Lerp(Point3d.Lerp(corner1, corner2, (double)i / n), Point3d.Lerp(corner4, corner3, (double)i / n), (double)j / n);
            return new NurbsSurface(FromGrid(grid));
        }
    }
}
