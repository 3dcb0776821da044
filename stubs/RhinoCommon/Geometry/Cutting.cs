// STAND-IN for RhinoCommon: cutting and measuring breps (trims, splits, booleans, contours,
// projections, area and volume properties, curvature analysis meshes). See README.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rhino.ApplicationSettings;

namespace Rhino.Geometry
{
    public partial class Brep
    {
        /// <summary>
        /// Keeps what lies behind the cutter's normal (inside a closed cutter); a planar brep
        /// trimmed by a closed brep gives the section region.
        /// </summary>
        public Brep[] Trim(Brep cutter, double intersectionTolerance)
        {
            Plane pl;
            Brep region = Cut.IsPlanar(FaceList, out pl) ? Cut.SectionRegion(this, cutter, pl) : null;
            return Cut.Valid(region ?? Cut.Clip(this, cutter)[0]);
        }

        /// <summary>Keeps exactly what lies behind the plane's normal (no cap).</summary>
        public Brep[] Trim(Plane cutter, double intersectionTolerance)
        {
            return Cut.Valid(Cut.Clip(this, Cut.PlaneField(Cut.Hair(this), cutter))[0]);
        }

        /// <summary>
        /// The pieces behind the cutter's normal, then those in front, each side's pieces from the
        /// one nearest the brep's start; empty when it does not cut.
        /// </summary>
        public Brep[] Split(Brep cutter, double intersectionTolerance)
        {
            Point3d start = FaceList[0].Vertices[0];
            return Cut.Both(Cut.Clip(this, cutter)).SelectMany(side => Cut.Pieces(side)
                .OrderBy(piece => piece.FaceList.SelectMany(f => f.Vertices).Min(v => v.DistanceTo(start)))).ToArray();
        }

        /// <summary>
        /// Both sides clipped by the planar cutter's plane and capped flat, [0] behind its normal;
        /// empty when it does not cut.
        /// </summary>
        public static Brep[] CreateBooleanSplit(Brep brep, Brep cutter, double tolerance)
        {
            Plane pl;
            if (!Cut.IsPlanar(cutter.FaceList, out pl)) return brep.Split(cutter, tolerance);
            return Cut.Both(Cut.SplitCapped(brep, pl, true, Cut.Hair(brep)));
        }

        /// <summary>
        /// What lies inside both: by a box (planar faces, convex), clipped by each face's plane and
        /// capped; else each brep's parts inside the other.
        /// </summary>
        public static Brep[] CreateBooleanIntersection(Brep firstBrep, Brep secondBrep, double tolerance)
        {
            List<Plane> planes = Cut.ConvexPlanes(secondBrep);
            if (planes == null) return Cut.Valid(Cut.Join(Cut.Clip(firstBrep, secondBrep)[0], Cut.Clip(secondBrep, firstBrep)[0]));
            Brep r = firstBrep.DuplicateBrep();
            double eps = Cut.Hair(firstBrep);
            foreach (Plane pl in planes)
            {
                double[] d = r.FaceList.SelectMany(f => f.Vertices).Select(Cut.PlaneField(eps, pl)).ToArray();
                if (d.Length == 0 || d.Min() >= 0) return new Brep[0];
                if (d.Max() > 0) r = Cut.SplitCapped(r, pl, false, eps)[0];
            }
            return Cut.Valid(r);
        }

        /// <summary>
        /// The first brep less what lies inside the second: its parts outside the second, plus the
        /// second's parts inside it, flipped.
        /// </summary>
        public static Brep[] CreateBooleanDifference(Brep firstBrep, Brep secondBrep, double tolerance)
        {
            Brep inner = Cut.Clip(secondBrep, firstBrep)[0];
            inner.Flip();
            return Cut.Valid(Cut.Join(Cut.Clip(firstBrep, secondBrep)[1], inner));
        }

        /// <summary>
        /// Sections by the planes normal to end - start at start, start + interval, ... up to end;
        /// a plane only touching gives no curve.
        /// </summary>
        public static Curve[] CreateContourCurves(Brep brepToContour, Point3d contourStart, Point3d contourEnd, double interval)
        {
            var result = new List<Curve>();
            Vector3d dir = contourEnd - contourStart;
            double length = dir.Length;
            if (!(interval > 0) || !dir.Unitize()) return result.ToArray();
            var m = WeldedMesh.Of(brepToContour.FaceList);
            for (int k = 0; k * interval <= length * (1 + 1e-9) + 1e-12; k++)
                result.AddRange(Cut.PlaneSection(m, new Plane(contourStart + dir * (k * interval), dir)).Select(c => new NurbsCurve(c)));
            return result.ToArray();
        }

        /// <summary>The closed or open polylines where the plane cuts the brep.</summary>
        internal Curve[] SectionCurves(Plane plane, double tolerance)
        {
            return Cut.PlaneSection(WeldedMesh.Of(FaceList), plane).Select(c => (Curve)new NurbsCurve(c)).ToArray();
        }

        /// <summary>
        /// A mesh per face coloured by discrete Gaussian curvature over the state's GaussRange: red
        /// at the minimum, a hue ramp, blue at the maximum.
        /// </summary>
        public static Mesh[] CreateCurvatureAnalysisMesh(Brep brep, CurvatureAnalysisSettingsState state)
        {
            var m = WeldedMesh.Of(brep.FaceList);
            double[] k = m.GaussianCurvature();
            double lo = state.GaussRange.Min, hi = state.GaussRange.Max;
            return brep.FaceList.Select((f, i) =>
            {
                var mesh = new Mesh(f);
                mesh.VertexColors.AddRange(m.Maps[i].Select(v => Cut.Hue(hi > lo ? 240 * Math.Max(0, Math.Min(1, (k[v] - lo) / (hi - lo))) : 120)));
                return mesh;
            }).ToArray();
        }
    }

    /// <summary>Helpers for cutting: clipping, sections, caps.</summary>
    internal static class Cut
    {
        internal static Brep[] Valid(Brep b) { return b != null && b.IsValid ? new[] { b } : new Brep[0]; }

        internal static Brep[] Both(Brep[] parts) { return parts[0].IsValid && parts[1].IsValid ? parts : new Brep[0]; }

        internal static Brep Join(Brep a, Brep b)
        {
            a.FaceList.AddRange(b.FaceList);
            return a;
        }

        /// <summary>The connected pieces of a brep, each with its part of every face.</summary>
        internal static IEnumerable<Brep> Pieces(Brep b)
        {
            var w = WeldedMesh.Of(b.FaceList);
            int[] root = Enumerable.Range(0, w.P.Count).ToArray();
            Func<int, int> find = i => { while (root[i] != i) i = root[i] = root[root[i]]; return i; };
            foreach (int[] t in w.T)
            {
                root[find(t[1])] = find(t[0]);
                root[find(t[2])] = find(t[0]);
            }
            var pieces = new Dictionary<int, Brep>();
            for (int fi = 0; fi < b.FaceList.Count; fi++)
                foreach (var group in b.FaceList[fi].Triangles.GroupBy(t => find(w.Maps[fi][t[0]])))
                {
                    if (!pieces.ContainsKey(group.Key)) pieces[group.Key] = new Brep();
                    pieces[group.Key].AddFace(new Surface(b.FaceList[fi].Vertices, group));
                }
            return pieces.Values;
        }

        static double Scale(Brep b) { return Math.Max(1, b.GetBoundingBox(true).Diagonal.Length); }

        /// <summary>Distances below this count as zero.</summary>
        internal static double Hair(Brep b) { return 1e-10 * Scale(b); }

        /// <summary>Signed distance from the plane, zero within eps of it.</summary>
        internal static Func<Point3d, double> PlaneField(double eps, Plane pl)
        {
            return p => { double d = pl.DistanceTo(p); return Math.Abs(d) <= eps ? 0 : d; };
        }

        /// <summary>
        /// True when all vertices lie on one plane (normal: the area-weighted triangle normal).
        /// </summary>
        internal static bool IsPlanar(IEnumerable<Surface> faces, out Plane pl)
        {
            pl = Plane.WorldXY;
            var n = new Vector3d();
            var pts = new List<Point3d>();
            foreach (Surface f in faces)
            {
                pts.AddRange(f.Vertices);
                foreach (int[] t in f.Triangles)
                    n += Vector3d.CrossProduct(f.Vertices[t[1]] - f.Vertices[t[0]], f.Vertices[t[2]] - f.Vertices[t[0]]);
            }
            if (pts.Count < 3 || !n.Unitize()) return false;
            Plane p0 = pl = new Plane(pts[0], n);
            double tol = 1e-7 * Math.Max(1, BoundingBox.FromPoints(pts).Diagonal.Length);
            return pts.All(p => Math.Abs(p0.DistanceTo(p)) <= tol);
        }

        /// <summary>
        /// The faces' planes, facing out, when each face is planar and the solid convex; else null.
        /// </summary>
        internal static List<Plane> ConvexPlanes(Brep b)
        {
            var planes = new List<Plane>();
            Plane pl;
            foreach (BrepFace f in b.FaceList.Where(f => f.Triangles.Count > 0))
            {
                if (!IsPlanar(new[] { f }, out pl)) return null;
                planes.Add(pl);
            }
            double tol = 1e-7 * Scale(b);
            bool convex = planes.All(q => b.FaceList.All(f => f.Vertices.All(p => q.DistanceTo(p) <= tol)));
            return convex && planes.Count > 0 ? planes : null;
        }

        /// <summary>
        /// Clips brep a by brep b: [behind b, in front]. Triangles that b's triangles cross are cut
        /// along the crossing segments into regions, each going by the signed distance to b; other
        /// triangles go with the regions they reach without crossing a cut, else by the distance's
        /// sign.
        /// </summary>
        internal static Brep[] Clip(Brep a, Brep b)
        {
            var sb = new SignedDistance(b);
            double eps = 1e-9 * Math.Max(Scale(a), Scale(b));
            var w = WeldedMesh.Of(a.FaceList);
            double[] d = w.P.Select(sb.Eval).ToArray();
            var side = new int[w.P.Count];
            var outs = a.FaceList.Select(f => new[] { new Surface(), new Surface() }).ToList();
            var whole = new List<int[]>();
            var users = w.P.Select(p => new List<int>()).ToList();
            for (int fi = 0; fi < a.FaceList.Count; fi++)
                foreach (int[] t in a.FaceList[fi].Triangles)
                {
                    int[] g = t.Select(i => w.Maps[fi][i]).ToArray();
                    Point3d[] p = g.Select(i => w.P[i]).ToArray();
                    Vector3d nt = Vector3d.CrossProduct(p[1] - p[0], p[2] - p[0]);
                    // Only a triangle with a corner nearer b than its longest edge can meet it.
                    bool near = g.Min(i => Math.Abs(d[i])) <= Math.Max(p[0].DistanceTo(p[1]), Math.Max(p[1].DistanceTo(p[2]), p[2].DistanceTo(p[0]))) + eps;
                    List<List<List<Point3d>>> regions = near && nt.Unitize() ? Regions(p, nt, sb.Segments(p, nt, eps), eps) : null;
                    if (regions == null)
                    {
                        foreach (int i in g) users[i].Add(whole.Count);
                        whole.Add(new[] { fi, g[0], g[1], g[2], 0 });
                        continue;
                    }
                    foreach (List<List<Point3d>> r in regions)
                    {
                        Surface fill = Surface.TriangulatePlanarLoops(r, nt);
                        if (fill.Triangles.Count == 0) continue;
                        Point3d[] big = fill.Triangles.Select(f => f.Select(i => fill.Vertices[i]).ToArray())
                            .OrderBy(q => -Vector3d.CrossProduct(q[1] - q[0], q[2] - q[0]).Length).First();
                        int s = sb.Eval(new Point3d((new Vector3d(big[0]) + new Vector3d(big[1]) + new Vector3d(big[2])) * (1 / 3.0))) < 0 ? -1 : 1;
                        Surface to = outs[fi][(s + 1) / 2];
                        int start = to.Vertices.Count;
                        to.Vertices.AddRange(fill.Vertices);
                        to.Triangles.AddRange(fill.Triangles.Select(f => f.Select(i => i + start).ToArray()));
                        for (int k = 0; k < 3; k++)
                            if (Math.Abs(d[g[k]]) > eps && r[0].Contains(p[k])) side[g[k]] = s;
                    }
                }
            // Flood the regions' sides over whole triangles through corners off the cut.
            var queue = new Queue<int>(Enumerable.Range(0, side.Length).Where(i => side[i] != 0));
            while (true)
            {
                while (queue.Count > 0)
                {
                    int v = queue.Dequeue();
                    foreach (int[] t in users[v].Select(k => whole[k]).Where(t => t[4] == 0))
                    {
                        t[4] = side[v];
                        foreach (int c in t.Skip(1).Take(3).Where(c => side[c] == 0 && Math.Abs(d[c]) > eps)) { side[c] = side[v]; queue.Enqueue(c); }
                    }
                }
                int[] left = whole.FirstOrDefault(t => t[4] == 0);
                if (left == null) break;
                int far = left.Skip(1).Take(3).OrderBy(i => -Math.Abs(d[i])).First();
                side[far] = d[far] < 0 ? -1 : 1;
                queue.Enqueue(far);
            }
            var idx = outs.Select(o => new[] { new Dictionary<int, int>(), new Dictionary<int, int>() }).ToList();
            foreach (int[] t in whole)
            {
                int s = (t[4] + 1) / 2;
                Surface to = outs[t[0]][s];
                var c = new int[3];
                for (int k = 0; k < 3; k++)
                    if (!idx[t[0]][s].TryGetValue(t[k + 1], out c[k])) { idx[t[0]][s][t[k + 1]] = c[k] = to.Vertices.Count; to.Vertices.Add(w.P[t[k + 1]]); }
                to.AddTriangle(c[0], c[1], c[2]);
            }
            return Faces(outs);
        }

        static Brep[] Faces(IEnumerable<Surface[]> outs)
        {
            var res = new[] { new Brep(), new Brep() };
            foreach (Surface[] o in outs)
                for (int s = 0; s < 2; s++)
                    if (o[s].Triangles.Count > 0) res[s].AddFace(o[s]);
            return res;
        }

        /// <summary>
        /// Clips along the zero level of the field, linear along edges (a plane's distance): [where
        /// it is not positive, where it is not negative].
        /// </summary>
        internal static Brep[] Clip(Brep b, Func<Point3d, double> field)
        {
            return Faces(b.FaceList.Select(face =>
            {
                List<Point3d> v = face.Vertices;
                int n = v.Count;
                double[] d = v.Select(field).ToArray();
                var outs = new[] { new Surface(), new Surface() };
                var idx = new[] { new Dictionary<long, int>(), new Dictionary<long, int>() };
                Func<int, long, Point3d, int> index = (s, key, p) =>
                {
                    int k;
                    if (!idx[s].TryGetValue(key, out k)) { k = outs[s].Vertices.Count; outs[s].Vertices.Add(p); idx[s][key] = k; }
                    return k;
                };
                foreach (int[] t in face.Triangles)
                {
                    bool neg = t.Any(i => d[i] < 0), pos = t.Any(i => d[i] > 0);
                    // A triangle lying in the zero level goes behind.
                    for (int s = pos && !neg ? 1 : 0; s < (pos ? 2 : 1); s++)
                    {
                        var poly = new List<int>();
                        for (int k = 0; k < 3; k++)
                        {
                            int i = t[k], j = t[(k + 1) % 3];
                            if ((2 * s - 1) * d[i] >= 0) poly.Add(index(s, i, v[i]));
                            if (d[i] * d[j] < 0) poly.Add(index(s, n + (long)Math.Min(i, j) * n + Math.Max(i, j), Crossing(v[i], d[i], v[j], d[j])));
                        }
                        for (int k = 1; k + 1 < poly.Count; k++) outs[s].AddTriangle(poly[0], poly[k], poly[k + 1]);
                    }
                }
                return outs;
            }));
        }

        /// <summary>
        /// The regions (loops: outer, then holes) that the segments cut triangle p (unit normal n)
        /// into; chains running edge to edge split a region, closed ones cut a hole. Null without
        /// segments.
        /// </summary>
        static List<List<List<Point3d>>> Regions(Point3d[] p, Vector3d n, List<Point3d[]> segs, double eps)
        {
            if (segs.Count == 0) return null;
            List<Point3d> tri = p.ToList();
            var regions = new List<List<List<Point3d>>> { new List<List<Point3d>> { tri } };
            var pl = new Plane(p[0], n);
            Func<List<Point3d>, Point3d, bool> inside = (loop, q) =>
            {
                bool c = false;
                double qx = (q - p[0]) * pl.XAxis, qy = (q - p[0]) * pl.YAxis;
                for (int i = 0, j = loop.Count - 1; i < loop.Count; j = i++)
                {
                    double ax = (loop[i] - p[0]) * pl.XAxis, ay = (loop[i] - p[0]) * pl.YAxis, bx = (loop[j] - p[0]) * pl.XAxis, by = (loop[j] - p[0]) * pl.YAxis;
                    if ((ay > qy) != (by > qy) && qx < (bx - ax) * (qy - ay) / (by - ay) + ax) c = !c;
                }
                return c;
            };
            var chains = Chain(segs.Select(s => (Key(s[0]), Key(s[1])))).Select(c => c.Select(k => new Point3d(k.Item1, k.Item2, k.Item3)).ToList());
            foreach (List<Point3d> c in chains.OrderBy(c => c[0].Equals(c[c.Count - 1]) ? 1 : 0))
            {
                bool closed = c[0].Equals(c[c.Count - 1]);
                // Pieces at the chain's ends running along the triangle's edges split nothing.
                for (int end = 0; end < 2 && !closed; end++, c.Reverse())
                    while (c.Count > 1 && Position(tri, Point3d.Lerp(c[0], c[1], 0.5))[1] <= 10 * eps) c.RemoveAt(0);
                if (c.Count < (closed ? 4 : 2) || (!closed && (Position(tri, c[0])[1] > 10 * eps || Position(tri, c[c.Count - 1])[1] > 10 * eps))) continue;
                int k = (c.Count - 1) / 2;
                List<List<Point3d>> r = regions.FirstOrDefault(x => inside(x[0], Point3d.Lerp(c[k], c[k + 1], 0.5)));
                if (r == null) continue;
                if (closed)
                {
                    c.RemoveAt(c.Count - 1);
                    r.Add(c);
                    regions.Add(new List<List<Point3d>> { c });
                    continue;
                }
                double s0 = Position(r[0], c[0])[0], s1 = Position(r[0], c[c.Count - 1])[0];
                if (Math.Abs(s0 - s1) < 1e-12) continue;
                var ra = new List<List<Point3d>> { c.Concat(Walk(r[0], s1, s0)).ToList() };
                var rb = new List<List<Point3d>> { Enumerable.Reverse(c).Concat(Walk(r[0], s0, s1)).ToList() };
                foreach (List<Point3d> h in r.Skip(1)) (inside(ra[0], h[0]) ? ra : rb).Add(h);
                regions.Remove(r);
                regions.Add(ra);
                regions.Add(rb);
            }
            return regions;
        }

        static (double, double, double) Key(Point3d p) { return (p.X + 0.0, p.Y + 0.0, p.Z + 0.0); }

        /// <summary>
        /// Where q lies along the closed loop (edge index plus parameter), and how far off.
        /// </summary>
        static double[] Position(List<Point3d> loop, Point3d q)
        {
            var best = new[] { 0, double.MaxValue };
            for (int i = 0; i < loop.Count; i++)
            {
                Point3d a = loop[i];
                Vector3d ab = loop[(i + 1) % loop.Count] - a;
                double t = ab * ab > 0 ? Math.Max(0, Math.Min(1, (q - a) * ab / (ab * ab))) : 0, d = (a + ab * t).DistanceTo(q);
                if (d < best[1]) best = new[] { i + t, d };
            }
            return best;
        }

        /// <summary>The loop's corners met going on from position s to position e.</summary>
        static List<Point3d> Walk(List<Point3d> loop, double s, double e)
        {
            int n = loop.Count;
            double span = (e - s + n) % n;
            var r = new List<Point3d>();
            for (int k = (int)Math.Floor(s) + 1; ; k++)
            {
                double at = (k - s + n) % n;
                if (at >= span || r.Count > n) return r;
                if (at > 1e-12) r.Add(loop[k % n]);
            }
        }

        /// <summary>
        /// Chains segments (each pair once) through shared ends; a closed chain ends with its first
        /// end again.
        /// </summary>
        static List<List<T>> Chain<T>(IEnumerable<(T, T)> segs)
        {
            var seen = new HashSet<(T, T)>();
            var list = segs.Where(s => !s.Item1.Equals(s.Item2) && seen.Add(s) && seen.Add((s.Item2, s.Item1))).ToList();
            var adj = new Dictionary<T, List<int>>();
            for (int i = 0; i < list.Count; i++)
                foreach (T e in new[] { list[i].Item1, list[i].Item2 })
                {
                    if (!adj.ContainsKey(e)) adj[e] = new List<int>();
                    adj[e].Add(i);
                }
            var used = new bool[list.Count];
            var chains = new List<List<T>>();
            for (int s0 = 0; s0 < list.Count; s0++)
            {
                if (used[s0]) continue;
                used[s0] = true;
                var c = new List<T> { list[s0].Item1, list[s0].Item2 };
                for (int pass = 0; pass < 2; pass++, c.Reverse())
                    while (!c[0].Equals(c[c.Count - 1]))
                    {
                        T end = c[c.Count - 1];
                        int k = adj[end].Where(i => !used[i]).DefaultIfEmpty(-1).First();
                        if (k < 0) break;
                        used[k] = true;
                        c.Add(list[k].Item1.Equals(end) ? list[k].Item2 : list[k].Item1);
                    }
                chains.Add(c);
            }
            return chains;
        }

        /// <summary>
        /// Where a linear field crosses zero between a and b, in a fixed order of the ends so that
        /// faces sharing the edge agree.
        /// </summary>
        internal static Point3d Crossing(Point3d a, double da, Point3d b, double db)
        {
            bool swap = b.X < a.X || (b.X == a.X && (b.Y < a.Y || (b.Y == a.Y && b.Z < a.Z)));
            return swap ? Point3d.Lerp(b, a, db / (db - da)) : Point3d.Lerp(a, b, da / (da - db));
        }

        /// <summary>
        /// Both sides clipped exactly by the plane, [behind, in front], the first (and the second
        /// when told) capped by the section loops filled.
        /// </summary>
        internal static Brep[] SplitCapped(Brep b, Plane pl, bool capFront, double eps)
        {
            Func<Point3d, double> f = PlaneField(eps, pl);
            Brep[] parts = Clip(b, f);
            var m = WeldedMesh.Of(b.FaceList);
            List<List<Point3d>> loops = Section(m, m.P.Select(f).ToArray(), true).Where(IsClosed).ToList();
            if (loops.Count == 0) return parts;
            if (parts[0].IsValid) parts[0].AddFace(Surface.TriangulatePlanarLoops(loops, pl.Normal));
            if (parts[1].IsValid && capFront) parts[1].AddFace(Surface.TriangulatePlanarLoops(loops, -pl.Normal));
            return parts;
        }

        static bool IsClosed(List<Point3d> c) { return c.Count > 3 && c[0].DistanceTo(c[c.Count - 1]) == 0; }

        /// <summary>
        /// The region of the plane inside the closed cutter (its section loops filled), kept within
        /// the planar brep; null when the loops do not close.
        /// </summary>
        internal static Brep SectionRegion(Brep planar, Brep cutter, Plane pl)
        {
            List<List<Point3d>> loops = PlaneSection(WeldedMesh.Of(cutter.FaceList), pl);
            if (loops.Any(c => !IsClosed(c))) return null;
            Surface fill = Surface.TriangulatePlanarLoops(loops, pl.Normal);
            List<Point3d[]> tris = planar.AllTriangles().ToList();
            double tol = 1e-9 * Scale(planar);
            List<BoundingBox> boxes = tris.Select(t => BoundingBox.FromPoints(t)).ToList();
            Func<BoundingBox, BoundingBox, bool> apart = (u, w) => u.Min.X > w.Max.X + tol || u.Max.X < w.Min.X - tol || u.Min.Y > w.Max.Y + tol || u.Max.Y < w.Min.Y - tol || u.Min.Z > w.Max.Z + tol || u.Max.Z < w.Min.Z - tol;
            Func<Point3d[], int, Vector3d> edgeIn = (t, k) => Vector3d.CrossProduct(Vector3d.CrossProduct(t[1] - t[0], t[2] - t[0]), t[(k + 1) % 3] - t[k]);
            Func<Point3d, int, bool> inTri = (p, i) => !apart(boxes[i], new BoundingBox(p, p)) && Enumerable.Range(0, 3).All(k => (p - tris[i][k]) * edgeIn(tris[i], k) >= -tol * edgeIn(tris[i], k).Length);
            if (!fill.Vertices.All(p => Enumerable.Range(0, tris.Count).Any(i => inTri(p, i))))
            {
                var clipped = new Surface();
                foreach (Point3d[] a in fill.Triangles.Select(ft => ft.Select(i => fill.Vertices[i]).ToArray()))
                    for (int i = 0; i < tris.Count; i++)
                    {
                        if (apart(boxes[i], BoundingBox.FromPoints(a))) continue;
                        List<Point3d> poly = a.ToList();
                        for (int k = 0; k < 3 && poly.Count > 2; k++) poly = ClipPolygon(poly, tris[i][k], edgeIn(tris[i], k));
                        int start = clipped.Vertices.Count;
                        clipped.Vertices.AddRange(poly);
                        for (int k = 1; k + 1 < poly.Count; k++) clipped.AddTriangle(start, start + k, start + k + 1);
                    }
                fill = clipped;
            }
            var r = new Brep();
            if (fill.Triangles.Count > 0) r.AddFace(fill);
            return r;
        }

        /// <summary>The part of a convex polygon where (p - o) · m is not negative.</summary>
        static List<Point3d> ClipPolygon(List<Point3d> poly, Point3d o, Vector3d m)
        {
            var r = new List<Point3d>();
            for (int i = 0; i < poly.Count; i++)
            {
                Point3d a = poly[i], b = poly[(i + 1) % poly.Count];
                double da = (a - o) * m, db = (b - o) * m;
                if (da >= 0) r.Add(a);
                if (da * db < 0) r.Add(Point3d.Lerp(a, b, da / (da - db)));
            }
            return r;
        }

        /// <summary>
        /// The section of the mesh by the plane; nothing when the plane only touches it (no
        /// crossing however its vertices on the plane count).
        /// </summary>
        internal static List<List<Point3d>> PlaneSection(WeldedMesh m, Plane pl)
        {
            double[] d = m.P.Select(PlaneField(1e-10 * m.Size, pl)).ToArray();
            List<List<Point3d>> r = Section(m, d, true);
            if (r.Count > 0 && d.Contains(0) && Section(m, d, false).Count == 0) r.Clear();
            return r;
        }

        /// <summary>
        /// Polylines where the zero level of d (one value a vertex, zeros counted as told) cuts the
        /// mesh. A triangle's segment runs from its edge crossed + to - to the one crossed - to +,
        /// so the opposite segments of a plane touching along an edge cancel. Open chains whose
        /// ends lie close join; closed ones end with their first point.
        /// </summary>
        internal static List<List<Point3d>> Section(WeldedMesh m, double[] d, bool zeroPositive)
        {
            int n = m.P.Count;
            var pts = new Dictionary<long, Point3d>();
            var segs = new HashSet<(long, long)>();
            foreach (int[] t in m.T)
            {
                long from = -1, to = -1;
                for (int k = 0; k < 3; k++)
                {
                    int i = t[k], j = t[(k + 1) % 3];
                    bool pi = d[i] > 0 || (d[i] == 0 && zeroPositive), pj = d[j] > 0 || (d[j] == 0 && zeroPositive);
                    if (pi == pj) continue;
                    long key = d[i] == 0 ? i : d[j] == 0 ? j : n + (long)Math.Min(i, j) * n + Math.Max(i, j);
                    if (!pts.ContainsKey(key)) pts[key] = key < n ? m.P[(int)key] : Crossing(m.P[i], d[i], m.P[j], d[j]);
                    if (pi) from = key; else to = key;
                }
                if (from >= 0 && to >= 0 && from != to && !segs.Remove((to, from))) segs.Add((from, to));
            }
            var chains = new List<List<Point3d>>();
            var open = new List<Curve>();
            foreach (List<long> c in Chain(segs))
                if (c[0] != c[c.Count - 1]) open.Add(new NurbsCurve(c.Select(k => pts[k])));
                else if (c.Count > 3) chains.Add(c.Select(k => pts[k]).ToList());
            double tol = Math.Max(0.002, 2e-3 * m.Size);
            foreach (Curve c in Curve.JoinCurves(open, tol))
            {
                List<Point3d> p = c.Points;
                double gap = p[0].DistanceTo(p[p.Count - 1]);
                if (p.Count > 3 && gap <= tol && 10 * gap < c.GetLength()) p.Add(p[0]);
                chains.Add(p);
            }
            return chains;
        }

        /// <summary>The colour of the hue in degrees (0 red, 120 green, 240 blue).</summary>
        internal static Color Hue(double h)
        {
            Func<int, int> f = m => { double k = (m + h / 60) % 6; return (int)Math.Round(255 * (1 - Math.Max(0, Math.Min(1, Math.Min(k, 4 - k))))); };
            return Color.FromArgb(f(5), f(3), f(1));
        }
    }

    /// <summary>
    /// The triangles of several surfaces or meshes as one mesh, coincident vertices welded.
    /// </summary>
    internal class WeldedMesh
    {
        internal List<Point3d> P = new List<Point3d>();
        internal List<int[]> T = new List<int[]>();
        /// <summary>For each input surface, its vertices' indices in P.</summary>
        internal List<int[]> Maps = new List<int[]>();
        /// <summary>The diagonal of the bounding box, at least 1.</summary>
        internal double Size;
        readonly Dictionary<long, List<int>> hash = new Dictionary<long, List<int>>();
        double tol;

        WeldedMesh() { }

        /// <summary>An empty point index that welds points within the tolerance.</summary>
        internal WeldedMesh(double tolerance) { tol = tolerance; }

        internal static WeldedMesh Of(IEnumerable<Surface> faces)
        {
            return Of(faces.Select(f => Tuple.Create(f.Vertices, f.Triangles)).ToList());
        }

        internal static WeldedMesh Of(List<Tuple<List<Point3d>, List<int[]>>> parts)
        {
            var m = new WeldedMesh();
            m.Size = Math.Max(1, BoundingBox.FromPoints(parts.SelectMany(p => p.Item1)).Diagonal.Length);
            m.tol = 1e-7 * m.Size;
            foreach (var part in parts)
            {
                int[] map = part.Item1.Select(m.Add).ToArray();
                m.Maps.Add(map);
                foreach (int[] t in part.Item2)
                    if (map[t[0]] != map[t[1]] && map[t[1]] != map[t[2]] && map[t[0]] != map[t[2]]) m.T.Add(new[] { map[t[0]], map[t[1]], map[t[2]] });
            }
            return m;
        }

        /// <summary>The index of the nearest point within the tolerance, else of p added.</summary>
        internal int Add(Point3d p)
        {
            long i = (long)Math.Floor(p.X / tol), j = (long)Math.Floor(p.Y / tol), k = (long)Math.Floor(p.Z / tol);
            List<int> list;
            int found = -1;
            double best = tol;
            for (long a = i - 1; a <= i + 1; a++)
                for (long b = j - 1; b <= j + 1; b++)
                    for (long c = k - 1; c <= k + 1; c++)
                        if (hash.TryGetValue(Key(a, b, c), out list))
                            foreach (int v in list)
                                if (P[v].DistanceTo(p) <= best) { best = P[v].DistanceTo(p); found = v; }
            if (found >= 0) return found;
            long key = Key(i, j, k);
            if (!hash.TryGetValue(key, out list)) hash[key] = list = new List<int>();
            list.Add(P.Count);
            P.Add(p);
            return P.Count - 1;
        }

        static long Key(long i, long j, long k) { return (i * 73856093L) ^ (j * 19349663L) ^ (k * 83492791L); }

        /// <summary>The corner angle of triangle t at its k-th corner.</summary>
        internal double Angle(int[] t, int k)
        {
            Vector3d e1 = P[t[(k + 1) % 3]] - P[t[k]], e2 = P[t[(k + 2) % 3]] - P[t[k]];
            return Math.Acos(Math.Max(-1, Math.Min(1, e1 * e2 / (e1.Length * e2.Length))));
        }

        /// <summary>
        /// Discrete Gaussian curvature at each vertex: angle defect (2 pi, pi on a border) over a
        /// third of the incident triangles' area.
        /// </summary>
        internal double[] GaussianCurvature()
        {
            int n = P.Count;
            var angle = new double[n];
            var area = new double[n];
            var edges = new Dictionary<long, int>();
            foreach (int[] t in T)
                for (int k = 0; k < 3; k++)
                {
                    int v = t[k], v1 = t[(k + 1) % 3];
                    angle[v] += Angle(t, k);
                    area[v] += Vector3d.CrossProduct(P[t[1]] - P[t[0]], P[t[2]] - P[t[0]]).Length / 6;
                    long key = (long)Math.Min(v, v1) * n + Math.Max(v, v1);
                    int c;
                    edges.TryGetValue(key, out c);
                    edges[key] = c + 1;
                }
            var border = new bool[n];
            foreach (var e in edges.Where(e => e.Value == 1)) border[e.Key / n] = border[e.Key % n] = true;
            return Enumerable.Range(0, n).Select(v => area[v] > 0 ? ((border[v] ? Math.PI : 2 * Math.PI) - angle[v]) / area[v] : 0).ToArray();
        }
    }

    /// <summary>
    /// Signed distance to a triangle mesh: positive in front of the normal at the nearest point
    /// (angle-weighted pseudo-normals at vertices, summed at edges), found through a bounding-box
    /// tree.
    /// </summary>
    internal class SignedDistance
    {
        readonly double[] x;     // 3 a vertex
        readonly int[] tri;      // 3 a triangle
        readonly double[] nrm;   // 21 a triangle: face, vertices a, b, c, edges ab, bc, ca
        readonly double[] box;   // 6 a node: min, max
        readonly List<int> kids = new List<int>(); // 2 a node: children, or (-start - 1, count) for a leaf
        readonly List<double> boxes = new List<double>();
        readonly int[] order;
        readonly int[] stack = new int[256];

        internal SignedDistance(Brep cutter)
        {
            var m = WeldedMesh.Of(cutter.FaceList);
            List<Point3d> P = m.P;
            x = P.SelectMany(p => new[] { p.X, p.Y, p.Z }).ToArray();
            var vn = new Vector3d[P.Count];
            var en = new Dictionary<long, Vector3d>();
            var ts = new List<int[]>();
            var fn = new List<Vector3d>();
            Func<int, int, long> key = (a, b) => (long)Math.Min(a, b) * P.Count + Math.Max(a, b);
            foreach (int[] t in m.T)
            {
                Vector3d c = Vector3d.CrossProduct(P[t[1]] - P[t[0]], P[t[2]] - P[t[0]]);
                if (!c.Unitize()) continue;
                ts.Add(t);
                fn.Add(c);
                for (int k = 0; k < 3; k++)
                {
                    vn[t[k]] += c * m.Angle(t, k);
                    Vector3d s;
                    en.TryGetValue(key(t[k], t[(k + 1) % 3]), out s);
                    en[key(t[k], t[(k + 1) % 3])] = s + c;
                }
            }
            int n = ts.Count;
            tri = ts.SelectMany(t => t).ToArray();
            nrm = new double[21 * n];
            var centre = new double[3 * n];
            for (int t = 0; t < n; t++)
            {
                int[] v = ts[t];
                var ns = new[] { fn[t], vn[v[0]], vn[v[1]], vn[v[2]], en[key(v[0], v[1])], en[key(v[1], v[2])], en[key(v[2], v[0])] };
                for (int k = 0; k < 21; k++) nrm[21 * t + k] = ns[k / 3][k % 3];
                for (int a = 0; a < 3; a++) centre[3 * t + a] = (x[3 * v[0] + a] + x[3 * v[1] + a] + x[3 * v[2] + a]) / 3;
            }
            order = Enumerable.Range(0, n).ToArray();
            if (n > 0) Build(0, n, centre);
            box = boxes.ToArray();
        }

        int Build(int start, int count, double[] centre)
        {
            var b = new[] { double.MaxValue, double.MaxValue, double.MaxValue, double.MinValue, double.MinValue, double.MinValue };
            for (int i = start; i < start + count; i++)
                for (int k = 0; k < 9; k++)
                {
                    double c = x[3 * tri[3 * order[i] + k / 3] + k % 3];
                    b[k % 3] = Math.Min(b[k % 3], c);
                    b[3 + k % 3] = Math.Max(b[3 + k % 3], c);
                }
            int id = boxes.Count / 6;
            boxes.AddRange(b);
            kids.Add(-start - 1);
            kids.Add(count);
            if (count <= 4) return id;
            int axis = b[3] - b[0] >= b[4] - b[1] && b[3] - b[0] >= b[5] - b[2] ? 0 : b[4] - b[1] >= b[5] - b[2] ? 1 : 2;
            int[] run = order.Skip(start).Take(count).ToArray();
            Array.Sort(run.Select(t => centre[3 * t + axis]).ToArray(), run);
            Array.Copy(run, 0, order, start, count);
            int left = Build(start, count / 2, centre), right = Build(start + count / 2, count - count / 2, centre);
            kids[2 * id] = left;
            kids[2 * id + 1] = right;
            return id;
        }

        double BoxDistance2(int id, double px, double py, double pz)
        {
            int o = 6 * id;
            double dx = px < box[o] ? box[o] - px : px > box[o + 3] ? px - box[o + 3] : 0;
            double dy = py < box[o + 1] ? box[o + 1] - py : py > box[o + 4] ? py - box[o + 4] : 0;
            double dz = pz < box[o + 2] ? box[o + 2] - pz : pz > box[o + 5] ? pz - box[o + 5] : 0;
            return dx * dx + dy * dy + dz * dz;
        }

        /// <summary>The signed distance of the point.</summary>
        internal double Eval(Point3d p)
        {
            if (order.Length == 0) return 1;
            double px = p.X, py = p.Y, pz = p.Z, best = double.MaxValue, sign = 1;
            int top = 0;
            stack[top++] = 0;
            while (top > 0)
            {
                int id = stack[--top];
                if (BoxDistance2(id, px, py, pz) >= best) continue;
                int a = kids[2 * id], b = kids[2 * id + 1];
                if (a >= 0)
                {
                    bool leftFirst = BoxDistance2(a, px, py, pz) <= BoxDistance2(b, px, py, pz);
                    stack[top++] = leftFirst ? b : a;
                    stack[top++] = leftFirst ? a : b;
                    continue;
                }
                for (int i = -a - 1; i < -a - 1 + b; i++)
                {
                    int t = order[i];
                    double qx, qy, qz;
                    int region = Closest(px, py, pz, tri[3 * t], tri[3 * t + 1], tri[3 * t + 2], out qx, out qy, out qz);
                    double dx = px - qx, dy = py - qy, dz = pz - qz, d2 = dx * dx + dy * dy + dz * dz;
                    if (d2 >= best) continue;
                    best = d2;
                    int o = 21 * t + 3 * region;
                    sign = dx * nrm[o] + dy * nrm[o + 1] + dz * nrm[o + 2] >= 0 ? 1 : -1;
                }
            }
            return sign * Math.Sqrt(best);
        }

        /// <summary>
        /// The segments where the mesh's triangles cross triangle p (unit normal n), clipped to it;
        /// a mesh edge lying in p's plane counts.
        /// </summary>
        internal List<Point3d[]> Segments(Point3d[] p, Vector3d n, double eps)
        {
            var res = new List<Point3d[]>();
            BoundingBox pb = BoundingBox.FromPoints(p);
            int top = 0;
            if (order.Length > 0) stack[top++] = 0;
            while (top > 0)
            {
                int id = stack[--top], o = 6 * id;
                if (box[o] > pb.Max.X + eps || box[o + 3] < pb.Min.X - eps || box[o + 1] > pb.Max.Y + eps || box[o + 4] < pb.Min.Y - eps || box[o + 2] > pb.Max.Z + eps || box[o + 5] < pb.Min.Z - eps) continue;
                int a = kids[2 * id], b = kids[2 * id + 1];
                if (a >= 0) { stack[top++] = a; stack[top++] = b; continue; }
                for (int i = -a - 1; i < -a - 1 + b; i++)
                {
                    var u = new Point3d[3];
                    var du = new double[3];
                    for (int k = 0; k < 3; k++)
                    {
                        int v = 3 * tri[3 * order[i] + k];
                        u[k] = new Point3d(x[v], x[v + 1], x[v + 2]);
                        du[k] = (u[k] - p[0]) * n;
                        if (Math.Abs(du[k]) <= eps) du[k] = 0;
                    }
                    var q = new List<Point3d>();
                    for (int k = 0; k < 3; k++)
                        if (du[k] == 0) q.Add(u[k]);
                        else if (du[k] * du[(k + 1) % 3] < 0) q.Add(Cut.Crossing(u[k], du[k], u[(k + 1) % 3], du[(k + 1) % 3]));
                    if (q.Count != 2) continue;
                    Point3d s0 = q[0], s1 = q[1];
                    bool inside = true;
                    for (int e = 0; e < 3 && inside; e++)
                    {
                        Vector3d m = Vector3d.CrossProduct(n, p[(e + 1) % 3] - p[e]);
                        m.Unitize();
                        double f0 = (s0 - p[e]) * m, f1 = (s1 - p[e]) * m;
                        inside = f0 >= -eps || f1 >= -eps;
                        if (f0 < -eps) s0 = Point3d.Lerp(s0, s1, f0 / (f0 - f1));
                        else if (f1 < -eps) s1 = Point3d.Lerp(s0, s1, f0 / (f0 - f1));
                    }
                    if (inside && s0.DistanceTo(s1) > eps) res.Add(new[] { s0, s1 });
                }
            }
            return res;
        }

        /// <summary>
        /// Nearest point q of the triangle to p (Ericson): 0 inside, 1..3 at a corner, 4..6 on edge
        /// ab, bc, ca.
        /// </summary>
        int Closest(double px, double py, double pz, int ia, int ib, int ic, out double qx, out double qy, out double qz)
        {
            double ax = x[3 * ia], ay = x[3 * ia + 1], az = x[3 * ia + 2];
            double abx = x[3 * ib] - ax, aby = x[3 * ib + 1] - ay, abz = x[3 * ib + 2] - az;
            double acx = x[3 * ic] - ax, acy = x[3 * ic + 1] - ay, acz = x[3 * ic + 2] - az;
            double apx = px - ax, apy = py - ay, apz = pz - az;
            double d1 = abx * apx + aby * apy + abz * apz, d2 = acx * apx + acy * apy + acz * apz;
            double v = 0, w = 0;
            int region;
            if (d1 <= 0 && d2 <= 0) region = 1;
            else
            {
                double d3 = d1 - (abx * abx + aby * aby + abz * abz), d4 = d2 - (acx * abx + acy * aby + acz * abz);
                double d5 = d1 - (abx * acx + aby * acy + abz * acz), d6 = d2 - (acx * acx + acy * acy + acz * acz);
                double vc = d1 * d4 - d3 * d2, vb = d5 * d2 - d1 * d6, va = d3 * d6 - d5 * d4;
                if (d3 >= 0 && d4 <= d3) { region = 2; v = 1; }
                else if (vc <= 0 && d1 >= 0 && d3 <= 0) { region = 4; v = d1 / (d1 - d3); }
                else if (d6 >= 0 && d5 <= d6) { region = 3; w = 1; }
                else if (vb <= 0 && d2 >= 0 && d6 <= 0) { region = 6; w = d2 / (d2 - d6); }
                else if (va <= 0 && d4 - d3 >= 0 && d5 - d6 >= 0) { region = 5; w = (d4 - d3) / ((d4 - d3) + (d5 - d6)); v = 1 - w; }
                else { region = 0; double den = 1 / (va + vb + vc); v = vb * den; w = vc * den; }
            }
            qx = ax + abx * v + acx * w; qy = ay + aby * v + acy * w; qz = az + abz * v + acz * w;
            return region;
        }
    }

    public class AreaMassProperties
    {
        public double Area { get; internal set; }
        public Point3d Centroid { get; internal set; }
        /// <summary>Second moments about the centroid's axes: (Ixx, Iyy, Izz).</summary>
        public Vector3d CentroidCoordinatesSecondMoments { get; internal set; }

        /// <summary>
        /// Area, centroid and (∫(x-cx)² dA, ∫(y-cy)² dA, ∫(z-cz)² dA) of the brep's triangles.
        /// </summary>
        public static AreaMassProperties Compute(Brep brep)
        {
            if (brep == null) return null;
            List<Point3d[]> tris = brep.AllTriangles().ToList();
            Func<Point3d[], double> area = t => Vector3d.CrossProduct(t[1] - t[0], t[2] - t[0]).Length / 2;
            double sum = tris.Sum(area);
            if (sum <= 0) return null;
            var c = new Point3d(tris.Aggregate(new Vector3d(), (s, t) => s + (new Vector3d(t[0]) + new Vector3d(t[1]) + new Vector3d(t[2])) * (area(t) / 3)) * (1 / sum));
            var m = new double[3];
            foreach (Point3d[] t in tris)
            {
                Vector3d f0 = t[0] - c, f1 = t[1] - c, f2 = t[2] - c;
                // ∫ f² over a triangle, f linear: area/6 (f0² + f1² + f2² + f0 f1 + f1 f2 + f2 f0).
                for (int k = 0; k < 3; k++)
                    m[k] += area(t) / 6 * (f0[k] * f0[k] + f1[k] * f1[k] + f2[k] * f2[k] + f0[k] * f1[k] + f1[k] * f2[k] + f2[k] * f0[k]);
            }
            return new AreaMassProperties { Area = sum, Centroid = c, CentroidCoordinatesSecondMoments = new Vector3d(m[0], m[1], m[2]) };
        }

        /// <summary>Area and centroid of the region a closed planar curve bounds.</summary>
        public static AreaMassProperties Compute(Curve closedPlanarCurve, double planarTolerance)
        {
            if (closedPlanarCurve == null || closedPlanarCurve.Points.Count < 3) return null;
            List<Point3d> p = closedPlanarCurve.Points;
            Vector3d n = Surface.LoopNormal(p);
            double area = 0;
            var c = new Vector3d();
            for (int i = 1; i + 1 < p.Count; i++)
            {
                double a = Vector3d.CrossProduct(p[i] - p[0], p[i + 1] - p[0]) * n / 2;
                area += a;
                c += (new Vector3d(p[0]) + new Vector3d(p[i]) + new Vector3d(p[i + 1])) * (a / 3);
            }
            return area > 0 ? new AreaMassProperties { Area = area, Centroid = new Point3d(c * (1 / area)) } : null;
        }
    }
}

namespace Rhino.Geometry.Intersect
{
    public static class Intersection
    {
        /// <summary>
        /// Where the lines through the points along the direction hit the breps: each point's hits
        /// in turn, in order along the direction.
        /// </summary>
        public static Point3d[] ProjectPointsToBreps(IEnumerable<Brep> breps, IEnumerable<Point3d> points, Vector3d direction, double tolerance)
        {
            List<Point3d[]> tris = breps.Where(b => b != null).SelectMany(b => b.AllTriangles()).ToList();
            var result = new List<Point3d>();
            if (!direction.Unitize()) return result.ToArray();
            foreach (Point3d p in points)
            {
                var hits = new List<double>();
                foreach (Point3d[] t in tris)
                {
                    // Moller-Trumbore, for the whole line.
                    Vector3d e1 = t[1] - t[0], e2 = t[2] - t[0], q = Vector3d.CrossProduct(direction, e2), s = p - t[0], r = Vector3d.CrossProduct(s, e1);
                    double det = e1 * q, u = s * q / det, v = direction * r / det;
                    if (Math.Abs(det) > 1e-14 * e1.Length * e2.Length && u >= -1e-9 && v >= -1e-9 && u + v <= 1 + 1e-9) hits.Add(e2 * r / det);
                }
                hits.Sort();
                for (int i = 0; i < hits.Count; i++)
                    if (i == 0 || hits[i] - hits[i - 1] > Math.Max(tolerance, 1e-9)) result.Add(p + direction * hits[i]);
            }
            return result.ToArray();
        }
    }
}
