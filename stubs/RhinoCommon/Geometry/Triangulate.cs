// STAND-IN for RhinoCommon: filling planar polygon loops with triangles (ear clipping, holes
// bridged into their outer loop). Used by planar faces and caps. See README.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
    public partial class Surface
    {
        /// <summary>
        /// Unit normal of a polygon loop by Newell's method (right-hand rule about the loop's
        /// direction); zero for a degenerate loop.
        /// </summary>
        internal static Vector3d LoopNormal(IList<Point3d> loop)
        {
            Vector3d n = LoopAreaVector(loop);
            n.Unitize();
            return n;
        }

        /// <summary>Newell's vector of a loop: its normal times twice its area.</summary>
        internal static Vector3d LoopAreaVector(IList<Point3d> loop)
        {
            double x = 0, y = 0, z = 0;
            for (int i = 0; i < loop.Count; i++)
            {
                Point3d a = loop[i], b = loop[(i + 1) % loop.Count];
                x += (a.Y - b.Y) * (a.Z + b.Z);
                y += (a.Z - b.Z) * (a.X + b.X);
                z += (a.X - b.X) * (a.Y + b.Y);
            }
            return new Vector3d(x, y, z);
        }

        /// <summary>
        /// Fills planar polygon loops with triangles counter-clockwise about the normal. A loop
        /// inside another is a hole, one inside a hole an outer loop again. The loops' points
        /// (a closing point equal to the first is dropped) are the vertices, so the fill welds
        /// with the faces whose edges the loops are. Returns an empty surface when nothing fits.
        /// </summary>
        internal static Surface TriangulatePlanarLoops(List<List<Point3d>> loops, Vector3d normal)
        {
            var s = new Surface();
            if (!normal.Unitize()) return s;
            var ax = new Plane(new Point3d(0, 0, 0), normal);
            Vector3d ux = ax.XAxis, uy = ax.YAxis;
            var rings = new List<List<int>>();
            foreach (List<Point3d> loop in loops)
            {
                if (loop == null) continue;
                var pts = new List<Point3d>();
                foreach (Point3d p in loop)
                    if (pts.Count == 0 || pts[pts.Count - 1].DistanceTo(p) > 1e-12) pts.Add(p);
                while (pts.Count > 1 && pts[0].DistanceTo(pts[pts.Count - 1]) <= 1e-12) pts.RemoveAt(pts.Count - 1);
                if (pts.Count < 3) continue;
                rings.Add(Enumerable.Range(s.Vertices.Count, pts.Count).ToList());
                s.Vertices.AddRange(pts);
            }
            var p2 = s.Vertices.Select(p => new[] { new Vector3d(p) * ux, new Vector3d(p) * uy }).ToArray();
            Func<List<int>, double> area = r => LoopAreaVector(r.Select(i => s.Vertices[i]).ToList()) * normal;
            // Nesting depth: how many other loops hold the middle of this one's first edge.
            int n = rings.Count;
            var depth = new int[n];
            var inside = new bool[n, n];
            for (int i = 0; i < n; i++)
                for (int j = 0; j < n; j++)
                    if (i != j && Contains(p2, rings[j], p2[rings[i][0]].Zip(p2[rings[i][1]], (a, b) => (a + b) / 2).ToArray())) { inside[i, j] = true; depth[i]++; }
            for (int o = 0; o < n; o++)
            {
                if (depth[o] % 2 != 0) continue;
                List<int> outer = new List<int>(rings[o]);
                if (area(outer) < 0) outer.Reverse();
                var holes = new List<List<int>>();
                for (int h = 0; h < n; h++)
                    if (depth[h] == depth[o] + 1 && inside[h, o])
                    {
                        List<int> hole = new List<int>(rings[h]);
                        if (area(hole) > 0) hole.Reverse();
                        holes.Add(hole);
                    }
                // Holes with the rightmost points first, each bridged from its rightmost point.
                foreach (List<int> hole in holes.OrderByDescending(hl => hl.Max(k => p2[k][0])))
                    Bridge(p2, outer, hole);
                EarClip(s, p2, outer);
            }
            return s;
        }

        static bool Contains(double[][] p, List<int> r, double[] q)
        {
            bool c = false;
            for (int i = 0, j = r.Count - 1; i < r.Count; j = i++)
            {
                double[] a = p[r[i]], b = p[r[j]];
                if ((a[1] > q[1]) != (b[1] > q[1]) && q[0] < (b[0] - a[0]) * (q[1] - a[1]) / (b[1] - a[1]) + a[0]) c = !c;
            }
            return c;
        }

        static double Cross(double[] o, double[] a, double[] b)
        {
            return (a[0] - o[0]) * (b[1] - o[1]) - (a[1] - o[1]) * (b[0] - o[0]);
        }

        /// <summary>True when segments ab and cd cross at a point inside both.</summary>
        static bool SegmentsCross(double[] a, double[] b, double[] c, double[] d)
        {
            double d1 = Cross(c, d, a), d2 = Cross(c, d, b), d3 = Cross(a, b, c), d4 = Cross(a, b, d);
            return ((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0));
        }

        /// <summary>
        /// Joins a clockwise hole into the counter-clockwise ring by a two-way cut from the
        /// hole's rightmost point to the nearest ring corner it sees.
        /// </summary>
        static void Bridge(double[][] p, List<int> ring, List<int> hole)
        {
            int hm = 0;
            for (int i = 1; i < hole.Count; i++) if (p[hole[i]][0] > p[hole[hm]][0]) hm = i;
            double[] m = p[hole[hm]];
            int best = -1;
            double bestD = double.MaxValue;
            for (int pass = 0; pass < 2 && best < 0; pass++)
                for (int k = 0; k < ring.Count; k++)
                {
                    double[] v = p[ring[k]];
                    if (pass == 0 && v[0] < m[0]) continue;
                    double dd = (v[0] - m[0]) * (v[0] - m[0]) + (v[1] - m[1]) * (v[1] - m[1]);
                    if (dd >= bestD) continue;
                    // The cut must leave the corner into the ring's inside wedge.
                    double[] pr = p[ring[(k + ring.Count - 1) % ring.Count]], nx = p[ring[(k + 1) % ring.Count]];
                    bool convex = Cross(pr, v, nx) >= 0;
                    bool inWedge = convex ? Cross(v, nx, m) >= 0 && Cross(pr, v, m) >= 0 : !(Cross(v, nx, m) < 0 && Cross(pr, v, m) < 0);
                    if (!inWedge) continue;
                    bool blocked = false;
                    for (int e = 0; e < ring.Count && !blocked; e++)
                        blocked = SegmentsCross(m, v, p[ring[e]], p[ring[(e + 1) % ring.Count]]);
                    for (int e = 0; e < hole.Count && !blocked; e++)
                        blocked = SegmentsCross(m, v, p[hole[e]], p[hole[(e + 1) % hole.Count]]);
                    if (blocked) continue;
                    best = k; bestD = dd;
                }
            if (best < 0) best = 0;
            var insert = new List<int>();
            for (int i = 0; i <= hole.Count; i++) insert.Add(hole[(hm + i) % hole.Count]);
            insert.Add(ring[best]);
            ring.InsertRange(best + 1, insert);
        }

        /// <summary>Cuts ears off the counter-clockwise ring, adding them as triangles.</summary>
        static void EarClip(Surface s, double[][] p, List<int> ring)
        {
            var r = new List<int>(ring);
            int i = 0, stall = 0;
            while (r.Count > 3)
            {
                int c = r.Count;
                int a = r[(i + c - 1) % c], b = r[i % c], d = r[(i + 1) % c];
                double eps = 1e-12 * Scale(p[a], p[b], p[d]);
                bool ear = Cross(p[a], p[b], p[d]) > eps;
                double x0 = Math.Min(p[a][0], Math.Min(p[b][0], p[d][0])), x1 = Math.Max(p[a][0], Math.Max(p[b][0], p[d][0]));
                double y0 = Math.Min(p[a][1], Math.Min(p[b][1], p[d][1])), y1 = Math.Max(p[a][1], Math.Max(p[b][1], p[d][1]));
                double pad = 1e-9 * (x1 - x0 + y1 - y0);
                x0 -= pad; x1 += pad; y0 -= pad; y1 += pad;
                for (int k = 0; k < c && ear; k++)
                {
                    int q = r[k];
                    double[] x = p[q];
                    if (q == a || q == b || q == d || x[0] < x0 || x[0] > x1 || x[1] < y0 || x[1] > y1) continue;
                    if (Same(x, p[a]) || Same(x, p[b]) || Same(x, p[d])) continue;
                    // A corner on or near the triangle's edges also blocks it.
                    ear = !(Cross(p[a], p[b], x) >= -eps && Cross(p[b], p[d], x) >= -eps && Cross(p[d], p[a], x) >= -eps);
                }
                // With no clean ear left, the corner with the largest turn is cut anyway.
                if (!ear && stall >= c)
                {
                    int bi = 0; double bc = double.MinValue;
                    for (int k = 0; k < c; k++)
                    {
                        double cr = Cross(p[r[(k + c - 1) % c]], p[r[k]], p[r[(k + 1) % c]]);
                        if (cr > bc) { bc = cr; bi = k; }
                    }
                    i = bi; a = r[(i + c - 1) % c]; b = r[i]; d = r[(i + 1) % c];
                    ear = true;
                }
                if (ear)
                {
                    if (a != b && b != d && a != d) s.AddTriangle(a, b, d);
                    r.RemoveAt(i % c);
                    i = (i + c - 2) % (c - 1);
                    stall = 0;
                }
                else { i = (i + 1) % c; stall++; }
            }
            if (r.Count == 3 && r[0] != r[1] && r[1] != r[2] && r[0] != r[2] && Cross(p[r[0]], p[r[1]], p[r[2]]) > 0)
                s.AddTriangle(r[0], r[1], r[2]);
        }

        static double Scale(double[] a, double[] b, double[] d)
        {
            double l = Math.Abs(a[0] - b[0]) + Math.Abs(a[1] - b[1]) + Math.Abs(d[0] - b[0]) + Math.Abs(d[1] - b[1]);
            return l * l;
        }

        static bool Same(double[] x, double[] y) { return Math.Abs(x[0] - y[0]) < 1e-12 && Math.Abs(x[1] - y[1]) < 1e-12; }
    }
}
