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
        /// Keeps what lies behind the cutter's normal (inside a closed cutter). A planar brep
        /// trimmed by a closed brep gives the section region, kept within the planar brep.
        /// </summary>
        public Brep[] Trim(Brep cutter, double intersectionTolerance)
        {
            Plane pl;
            if (Cut.IsPlanar(FaceList, out pl))
            {
                Brep region = Cut.SectionRegion(this, cutter, pl);
                if (region != null) return region.IsValid ? new[] { region } : new Brep[0];
            }
            return Cut.Valid(Cut.Clip(this, new SignedDistance(cutter))[0]);
        }

        /// <summary>Keeps exactly what lies behind the plane's normal (no cap).</summary>
        public Brep[] Trim(Plane cutter, double intersectionTolerance)
        {
            return Cut.Valid(Cut.Clip(this, Cut.PlaneField(this, cutter), 0)[0]);
        }

        /// <summary>[the part behind the cutter's normal, the part in front]; empty when it does not cut.</summary>
        public Brep[] Split(Brep cutter, double intersectionTolerance)
        {
            Brep[] parts = Cut.Clip(this, new SignedDistance(cutter));
            return parts[0].IsValid && parts[1].IsValid ? parts : new Brep[0];
        }

        /// <summary>
        /// Both sides of the brep clipped by the planar cutter's plane and closed by flat caps,
        /// [0] behind the cutter's normal; empty when the plane does not cut. A cutter that is not
        /// planar splits without caps.
        /// </summary>
        public static Brep[] CreateBooleanSplit(Brep brep, Brep cutter, double tolerance)
        {
            Plane pl;
            if (!Cut.IsPlanar(cutter.FaceList, out pl)) return brep.Split(cutter, tolerance);
            Brep[] parts = Cut.SplitCapped(brep, pl);
            return parts[0].IsValid && parts[1].IsValid ? parts : new Brep[0];
        }

        /// <summary>
        /// What lies inside both breps. A second brep of planar faces bounding a convex solid (a
        /// box) clips exactly by each face's plane with a cap each time; otherwise the parts of
        /// each brep inside the other.
        /// </summary>
        public static Brep[] CreateBooleanIntersection(Brep firstBrep, Brep secondBrep, double tolerance)
        {
            List<Plane> planes = Cut.ConvexPlanes(secondBrep);
            if (planes != null)
            {
                Brep r = firstBrep;
                foreach (Plane pl in planes)
                {
                    double[] range = Cut.Range(r, pl);
                    if (range[1] <= 0) continue;
                    if (range[0] >= 0) return new Brep[0];
                    r = Cut.SplitCapped(r, pl)[0];
                }
                return Cut.Valid(r == firstBrep ? r.DuplicateBrep() : r);
            }
            Brep a = Cut.Clip(firstBrep, new SignedDistance(secondBrep))[0];
            Brep b = Cut.Clip(secondBrep, new SignedDistance(firstBrep))[0];
            a.FaceList.AddRange(b.FaceList);
            return Cut.Valid(a);
        }

        /// <summary>
        /// The first brep less what lies inside the second: the parts of the first outside the
        /// second, plus the parts of the second inside the first, flipped.
        /// </summary>
        public static Brep[] CreateBooleanDifference(Brep firstBrep, Brep secondBrep, double tolerance)
        {
            Brep a = Cut.Clip(firstBrep, new SignedDistance(secondBrep))[1];
            Brep b = Cut.Clip(secondBrep, new SignedDistance(firstBrep))[0];
            b.Flip();
            a.FaceList.AddRange(b.FaceList);
            return Cut.Valid(a);
        }

        /// <summary>
        /// Sections by the planes normal to end - start at start, start + interval, ... up to end,
        /// in that order; a plane that only touches the brep gives no curve.
        /// </summary>
        public static Curve[] CreateContourCurves(Brep brepToContour, Point3d contourStart, Point3d contourEnd, double interval)
        {
            var result = new List<Curve>();
            Vector3d dir = contourEnd - contourStart;
            double length = dir.Length;
            if (!(interval > 0) || !dir.Unitize()) return result.ToArray();
            var m = WeldedMesh.Of(brepToContour.FaceList);
            for (int k = 0; k * interval <= length * (1 + 1e-9) + 1e-12; k++)
                foreach (List<Point3d> c in Cut.PlaneSection(m, new Plane(contourStart + dir * (k * interval), dir)))
                    result.Add(new NurbsCurve(c));
            return result.ToArray();
        }

        /// <summary>The closed or open polylines where the plane cuts the brep.</summary>
        internal Curve[] SectionCurves(Plane plane, double tolerance)
        {
            return Cut.PlaneSection(WeldedMesh.Of(FaceList), plane).Select(c => (Curve)new NurbsCurve(c)).ToArray();
        }

        /// <summary>
        /// A mesh per face, coloured by discrete Gaussian curvature (angle defect over a third of
        /// the incident area, on the whole welded brep) over the state's GaussRange: red at and
        /// below its minimum, blue at and above its maximum, a hue ramp between.
        /// </summary>
        public static Mesh[] CreateCurvatureAnalysisMesh(Brep brep, CurvatureAnalysisSettingsState state)
        {
            var m = WeldedMesh.Of(brep.FaceList);
            double[] k = m.GaussianCurvature();
            double lo = state.GaussRange.Min, hi = state.GaussRange.Max;
            var meshes = new List<Mesh>();
            for (int f = 0; f < brep.FaceList.Count; f++)
            {
                var mesh = new Mesh(brep.FaceList[f]);
                foreach (int v in m.Maps[f])
                {
                    double t = hi > lo ? Math.Max(0, Math.Min(1, (k[v] - lo) / (hi - lo))) : 0.5;
                    mesh.VertexColors.Add(Cut.Hue(240 * t));
                }
                meshes.Add(mesh);
            }
            return meshes.ToArray();
        }
    }

    /// <summary>Helpers for cutting: clipping by a scalar field, sections, caps.</summary>
    internal static class Cut
    {
        internal static Brep[] Valid(Brep b) { return b != null && b.IsValid ? new[] { b } : new Brep[0]; }

        static double Scale(Brep b) { return Math.Max(1, b.GetBoundingBox(true).Diagonal.Length); }

        /// <summary>Signed distance from the plane, zero within a hair of it.</summary>
        internal static Func<Point3d, double> PlaneField(Brep b, Plane pl)
        {
            double eps = 1e-10 * Scale(b);
            return p => { double d = pl.DistanceTo(p); return Math.Abs(d) <= eps ? 0 : d; };
        }

        /// <summary>Least and greatest distance of the brep's vertices from the plane.</summary>
        internal static double[] Range(Brep b, Plane pl)
        {
            Func<Point3d, double> f = PlaneField(b, pl);
            double lo = double.MaxValue, hi = double.MinValue;
            foreach (BrepFace face in b.FaceList)
                foreach (Point3d p in face.Vertices) { double d = f(p); lo = Math.Min(lo, d); hi = Math.Max(hi, d); }
            return new[] { lo, hi };
        }

        /// <summary>True when all the vertices lie on one plane, whose normal is the area-weighted triangle normal.</summary>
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
            pl = new Plane(pts[0], n);
            double tol = 1e-7 * Math.Max(1, BoundingBox.FromPoints(pts).Diagonal.Length);
            Plane p0 = pl;
            return pts.All(p => Math.Abs(p0.DistanceTo(p)) <= tol);
        }

        /// <summary>The faces' planes, facing out, when every face is planar and the solid convex; else null.</summary>
        internal static List<Plane> ConvexPlanes(Brep b)
        {
            var planes = new List<Plane>();
            foreach (BrepFace f in b.FaceList)
            {
                Plane pl;
                if (f.Triangles.Count == 0) continue;
                if (!IsPlanar(new[] { f }, out pl)) return null;
                planes.Add(pl);
            }
            double tol = 1e-7 * Scale(b);
            foreach (Plane pl in planes)
                foreach (BrepFace f in b.FaceList)
                    if (f.Vertices.Any(p => pl.DistanceTo(p) > tol)) return null;
            return planes.Count > 0 ? planes : null;
        }

        internal static Brep[] Clip(Brep b, SignedDistance sd) { return Clip(b, sd.Eval, sd.Detail); }

        /// <summary>
        /// Clips each triangle along the zero level of the field: [where it is negative or zero,
        /// where it is positive or zero]. Faces stay faces; empty ones are dropped. The field is
        /// taken as linear along edges when detail is 0; else triangles that may hold the zero
        /// level are halved down to that edge length and crossings are searched on the field.
        /// </summary>
        internal static Brep[] Clip(Brep b, Func<Point3d, double> field, double detail)
        {
            var res = new[] { new Brep(), new Brep() };
            foreach (BrepFace face in b.FaceList)
            {
                var v = new List<Point3d>(face.Vertices);
                var dl = v.Select(field).ToList();
                var tris = new List<int[]>();
                var mids = new Dictionary<long, int>();
                var todo = new Stack<int[]>(face.Triangles);
                while (todo.Count > 0)
                {
                    int[] t = todo.Pop();
                    int e = 0;
                    double len = 0;
                    for (int k = 0; k < 3; k++)
                    {
                        double l = v[t[k]].DistanceTo(v[t[(k + 1) % 3]]);
                        if (l > len) { len = l; e = k; }
                    }
                    bool mixed = dl[t[0]] * dl[t[1]] < 0 || dl[t[1]] * dl[t[2]] < 0 || dl[t[0]] * dl[t[2]] < 0;
                    if (detail <= 0 || len <= detail || !(mixed || t.Min(i => Math.Abs(dl[i])) < 0.6 * len)) { tris.Add(t); continue; }
                    // Halve the longest edge; the neighbour halving it too shares the midpoint.
                    int a = t[e], c = t[(e + 1) % 3], o = t[(e + 2) % 3], m;
                    long key = (long)Math.Min(a, c) * int.MaxValue + Math.Max(a, c);
                    if (!mids.TryGetValue(key, out m))
                    {
                        mids[key] = m = v.Count;
                        v.Add(Point3d.Lerp(v[a], v[c], 0.5));
                        dl.Add(field(v[m]));
                    }
                    todo.Push(new[] { a, m, o });
                    todo.Push(new[] { m, c, o });
                }
                int n = v.Count;
                double[] d = dl.ToArray();
                var cross = new Dictionary<long, Point3d>();
                var outs = new[] { new Surface(), new Surface() };
                var idx = new[] { new Dictionary<long, int>(), new Dictionary<long, int>() };
                Func<int, long, Point3d, int> index = (s, key, p) =>
                {
                    int k;
                    if (!idx[s].TryGetValue(key, out k)) { k = outs[s].Vertices.Count; outs[s].Vertices.Add(p); idx[s][key] = k; }
                    return k;
                };
                foreach (int[] t in tris)
                {
                    bool neg = d[t[0]] < 0 || d[t[1]] < 0 || d[t[2]] < 0, pos = d[t[0]] > 0 || d[t[1]] > 0 || d[t[2]] > 0;
                    for (int s = 0; s < 2; s++)
                    {
                        // A triangle lying in the zero level goes behind.
                        if (s == 0 ? pos && !neg : !pos) continue;
                        double sg = s == 0 ? -1 : 1;
                        var poly = new List<int>();
                        for (int k = 0; k < 3; k++)
                        {
                            int i = t[k], j = t[(k + 1) % 3];
                            if (sg * d[i] >= 0) poly.Add(index(s, i, v[i]));
                            if (d[i] * d[j] < 0)
                            {
                                long key = n + (long)Math.Min(i, j) * n + Math.Max(i, j);
                                Point3d p;
                                if (!cross.TryGetValue(key, out p)) cross[key] = p = Crossing(v[i], d[i], v[j], d[j], detail > 0 ? field : null);
                                poly.Add(index(s, key, p));
                            }
                        }
                        for (int k = 1; k + 1 < poly.Count; k++) outs[s].AddTriangle(poly[0], poly[k], poly[k + 1]);
                    }
                }
                for (int s = 0; s < 2; s++)
                    if (outs[s].Triangles.Count > 0) res[s].AddFace(outs[s]);
            }
            return res;
        }

        /// <summary>
        /// Where the field crosses zero between a and b (da, db of opposite signs), taken in a
        /// fixed order of the ends so that faces sharing the edge agree; with f, refined on f.
        /// </summary>
        internal static Point3d Crossing(Point3d a, double da, Point3d b, double db, Func<Point3d, double> f)
        {
            if (b.X < a.X || (b.X == a.X && (b.Y < a.Y || (b.Y == a.Y && b.Z < a.Z))))
            {
                Point3d x = a; a = b; b = x;
                double y = da; da = db; db = y;
            }
            double t0 = 0, t1 = 1, f0 = da, f1 = db, t = da / (da - db), len = a.DistanceTo(b);
            Point3d p = Point3d.Lerp(a, b, t);
            if (f == null) return p;
            int side = 0;
            for (int it = 0; it < 40; it++)
            {
                double fp = f(p);
                if (Math.Abs(fp) < 1e-10 || (t1 - t0) * len < 1e-10) break;
                // Illinois: halving the stale end keeps the false position from stalling.
                if ((fp < 0) == (f0 < 0)) { t0 = t; f0 = fp; if (side == -1) f1 /= 2; side = -1; }
                else { t1 = t; f1 = fp; if (side == 1) f0 /= 2; side = 1; }
                t = (t0 * f1 - t1 * f0) / (f1 - f0);
                p = Point3d.Lerp(a, b, t);
            }
            return p;
        }

        /// <summary>
        /// Both sides of the brep clipped exactly by the plane, each closed by a flat cap filling
        /// the section loops: [behind the normal, in front].
        /// </summary>
        internal static Brep[] SplitCapped(Brep b, Plane pl)
        {
            Func<Point3d, double> f = PlaneField(b, pl);
            Brep[] parts = Clip(b, f, 0);
            var m = WeldedMesh.Of(b.FaceList);
            List<List<Point3d>> loops = Section(m, m.P.Select(f).ToArray(), true, JoinTolerance(m)).Where(IsClosed).ToList();
            if (loops.Count > 0)
            {
                if (parts[0].IsValid) parts[0].AddFace(Surface.TriangulatePlanarLoops(loops, pl.Normal));
                if (parts[1].IsValid) parts[1].AddFace(Surface.TriangulatePlanarLoops(loops, -pl.Normal));
            }
            return parts;
        }

        static bool IsClosed(List<Point3d> c) { return c.Count > 3 && c[0].DistanceTo(c[c.Count - 1]) == 0; }

        static double JoinTolerance(WeldedMesh m) { return Math.Max(0.002, 2e-3 * BoundingBox.FromPoints(m.P).Diagonal.Length); }

        /// <summary>
        /// The region of the plane (the planar brep's) inside the closed cutter: the cutter's
        /// section loops filled, kept within the planar brep. Null when the loops do not close.
        /// </summary>
        internal static Brep SectionRegion(Brep planar, Brep cutter, Plane pl)
        {
            List<List<Point3d>> loops = PlaneSection(WeldedMesh.Of(cutter.FaceList), pl);
            if (loops.Any(c => !IsClosed(c))) return null;
            Surface fill = Surface.TriangulatePlanarLoops(loops, pl.Normal);
            var tris = planar.AllTriangles().ToList();
            double tol = 1e-9 * Scale(planar);
            Func<Point3d, Point3d[], bool> inTri = (p, t) =>
            {
                Vector3d n = Vector3d.CrossProduct(t[1] - t[0], t[2] - t[0]);
                for (int k = 0; k < 3; k++)
                    if (Vector3d.CrossProduct(t[(k + 1) % 3] - t[k], p - t[k]) * n < -tol * n.Length) return false;
                return true;
            };
            if (!fill.Vertices.All(p => tris.Any(t => inTri(p, t))))
            {
                // Some of the region overhangs the planar brep: keep its overlap with each triangle.
                var clipped = new Surface();
                foreach (int[] ft in fill.Triangles)
                {
                    Point3d[] a = ft.Select(i => fill.Vertices[i]).ToArray();
                    BoundingBox ab = BoundingBox.FromPoints(a);
                    foreach (Point3d[] t in tris)
                    {
                        BoundingBox tb = BoundingBox.FromPoints(t);
                        if (tb.Min.X > ab.Max.X || tb.Max.X < ab.Min.X || tb.Min.Y > ab.Max.Y || tb.Max.Y < ab.Min.Y || tb.Min.Z > ab.Max.Z + tol || tb.Max.Z < ab.Min.Z - tol) continue;
                        Vector3d n = Vector3d.CrossProduct(t[1] - t[0], t[2] - t[0]);
                        List<Point3d> poly = a.ToList();
                        for (int k = 0; k < 3 && poly.Count > 2; k++) poly = ClipPolygon(poly, t[k], Vector3d.CrossProduct(n, t[(k + 1) % 3] - t[k]));
                        int start = clipped.Vertices.Count;
                        clipped.Vertices.AddRange(poly);
                        for (int k = 1; k + 1 < poly.Count; k++) clipped.AddTriangle(start, start + k, start + k + 1);
                    }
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
        /// The section of the welded mesh by the plane; a plane that only touches the mesh (no
        /// crossing whichever side its vertices on the plane are counted) gives nothing.
        /// </summary>
        internal static List<List<Point3d>> PlaneSection(WeldedMesh m, Plane pl)
        {
            double eps = 1e-10 * Math.Max(1, BoundingBox.FromPoints(m.P).Diagonal.Length);
            double[] d = m.P.Select(p => { double x = pl.DistanceTo(p); return Math.Abs(x) <= eps ? 0 : x; }).ToArray();
            double tol = JoinTolerance(m);
            List<List<Point3d>> r = Section(m, d, true, tol);
            if (r.Count > 0 && d.Contains(0) && Section(m, d, false, tol).Count == 0) r.Clear();
            return r;
        }

        /// <summary>
        /// Polylines where the zero level of d (one value a vertex) cuts the mesh, vertices at
        /// zero counted as positive or negative as told. Each triangle gives a segment from its
        /// edge crossed from + to - to the one crossed from - to +, so opposite segments (a plane
        /// touching along an edge) cancel. Segments chain through shared crossings; open chains
        /// whose ends lie within the tolerance join. Closed ones end with their first point.
        /// </summary>
        internal static List<List<Point3d>> Section(WeldedMesh m, double[] d, bool zeroPositive, double joinTol)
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
                    if (!pts.ContainsKey(key)) pts[key] = key < n ? m.P[(int)key] : Crossing(m.P[i], d[i], m.P[j], d[j], null);
                    if (pi) from = key; else to = key;
                }
                if (from >= 0 && to >= 0 && from != to && !segs.Remove((to, from))) segs.Add((from, to));
            }
            var list = segs.ToList();
            var adj = new Dictionary<long, List<int>>();
            for (int s = 0; s < list.Count; s++)
                foreach (long key in new[] { list[s].Item1, list[s].Item2 })
                {
                    if (!adj.ContainsKey(key)) adj[key] = new List<int>();
                    adj[key].Add(s);
                }
            var used = new bool[list.Count];
            var chains = new List<List<Point3d>>();
            var open = new List<Curve>();
            for (int s0 = 0; s0 < list.Count; s0++)
            {
                if (used[s0]) continue;
                used[s0] = true;
                var chain = new List<long> { list[s0].Item1, list[s0].Item2 };
                Action extend = () =>
                {
                    while (chain[0] != chain[chain.Count - 1])
                    {
                        long end = chain[chain.Count - 1];
                        int next = adj[end].Where(s => !used[s]).OrderBy(s => list[s].Item1 == end ? 0 : 1).DefaultIfEmpty(-1).First();
                        if (next < 0) return;
                        used[next] = true;
                        chain.Add(list[next].Item1 == end ? list[next].Item2 : list[next].Item1);
                    }
                };
                extend();
                if (chain[0] != chain[chain.Count - 1]) { chain.Reverse(); extend(); chain.Reverse(); }
                List<Point3d> c = chain.Select(key => pts[key]).ToList();
                if (chain[0] == chain[chain.Count - 1]) { if (c.Count > 3) chains.Add(c); }
                else open.Add(new NurbsCurve(c));
            }
            foreach (Curve c in Curve.JoinCurves(open, joinTol))
            {
                List<Point3d> p = c.Points;
                double gap = p[0].DistanceTo(p[p.Count - 1]);
                if (p.Count > 3 && gap <= joinTol && 10 * gap < c.GetLength()) p.Add(p[0]);
                chains.Add(p);
            }
            return chains;
        }

        /// <summary>The colour of the hue in degrees (0 red, 120 green, 240 blue).</summary>
        internal static Color Hue(double h)
        {
            double x = h / 60.0;
            int i = Math.Min(5, (int)Math.Floor(x));
            double f = x - i;
            int q = (int)Math.Round(255 * (1 - f)), t = (int)Math.Round(255 * f);
            switch (i)
            {
                case 0: return Color.FromArgb(255, t, 0);
                case 1: return Color.FromArgb(q, 255, 0);
                case 2: return Color.FromArgb(0, 255, t);
                case 3: return Color.FromArgb(0, q, 255);
                case 4: return Color.FromArgb(t, 0, 255);
                default: return Color.FromArgb(255, 0, q);
            }
        }
    }

    /// <summary>Triangles of several surfaces or meshes as one mesh, coincident vertices welded.</summary>
    internal class WeldedMesh
    {
        internal List<Point3d> P = new List<Point3d>();
        internal List<int[]> T = new List<int[]>();
        /// <summary>For each input surface, its vertices' indices in P.</summary>
        internal List<int[]> Maps = new List<int[]>();
        readonly Dictionary<long, List<int>> hash = new Dictionary<long, List<int>>();
        double tol;

        internal static WeldedMesh Of(IEnumerable<Surface> faces)
        {
            return Of(faces.Select(f => Tuple.Create(f.Vertices, f.Triangles)).ToList());
        }

        internal static WeldedMesh Of(List<Tuple<List<Point3d>, List<int[]>>> parts)
        {
            var m = new WeldedMesh();
            m.tol = 1e-7 * Math.Max(1, BoundingBox.FromPoints(parts.SelectMany(p => p.Item1)).Diagonal.Length);
            foreach (var part in parts)
            {
                int[] map = part.Item1.Select(m.Add).ToArray();
                m.Maps.Add(map);
                foreach (int[] t in part.Item2)
                {
                    int a = map[t[0]], b = map[t[1]], c = map[t[2]];
                    if (a != b && b != c && a != c) m.T.Add(new[] { a, b, c });
                }
            }
            return m;
        }

        int Add(Point3d p)
        {
            long i = (long)Math.Floor(p.X / tol), j = (long)Math.Floor(p.Y / tol), k = (long)Math.Floor(p.Z / tol);
            List<int> list;
            for (long a = i - 1; a <= i + 1; a++)
                for (long b = j - 1; b <= j + 1; b++)
                    for (long c = k - 1; c <= k + 1; c++)
                        if (hash.TryGetValue(Key(a, b, c), out list))
                            foreach (int v in list)
                                if (P[v].DistanceTo(p) <= tol) return v;
            long key = Key(i, j, k);
            if (!hash.TryGetValue(key, out list)) hash[key] = list = new List<int>();
            list.Add(P.Count);
            P.Add(p);
            return P.Count - 1;
        }

        static long Key(long i, long j, long k) { return (i * 73856093L) ^ (j * 19349663L) ^ (k * 83492791L); }

        /// <summary>
        /// Discrete Gaussian curvature at each vertex: angle defect (2 pi, or pi on a border,
        /// less the corner angles) over a third of the incident triangles' area.
        /// </summary>
        internal double[] GaussianCurvature()
        {
            int n = P.Count;
            var angle = new double[n];
            var area = new double[n];
            var edges = new Dictionary<long, int>();
            foreach (int[] t in T)
            {
                double a = Vector3d.CrossProduct(P[t[1]] - P[t[0]], P[t[2]] - P[t[0]]).Length / 6;
                for (int k = 0; k < 3; k++)
                {
                    int v = t[k], v1 = t[(k + 1) % 3], v2 = t[(k + 2) % 3];
                    Vector3d e1 = P[v1] - P[v], e2 = P[v2] - P[v];
                    angle[v] += Math.Acos(Math.Max(-1, Math.Min(1, e1 * e2 / (e1.Length * e2.Length))));
                    area[v] += a;
                    long key = (long)Math.Min(v, v1) * n + Math.Max(v, v1);
                    int c;
                    edges.TryGetValue(key, out c);
                    edges[key] = c + 1;
                }
            }
            var border = new bool[n];
            foreach (var e in edges)
                if (e.Value == 1) { border[e.Key / n] = true; border[e.Key % n] = true; }
            var k2 = new double[n];
            for (int v = 0; v < n; v++)
                k2[v] = area[v] > 0 ? ((border[v] ? Math.PI : 2 * Math.PI) - angle[v]) / area[v] : 0;
            return k2;
        }
    }

    /// <summary>
    /// Signed distance to a triangle mesh: the distance to the nearest point, positive in front
    /// of the normal there (angle-weighted pseudo-normals at vertices, summed ones at edges).
    /// Nearest triangles are found through a bounding-box tree; plain arrays keep it quick.
    /// </summary>
    internal class SignedDistance
    {
        readonly double[] x;     // 3 a vertex
        readonly int[] tri;      // 3 a triangle
        readonly double[] nrm;   // 21 a triangle: face, vertices a, b, c, edges ab, bc, ca
        readonly double[] box;   // 6 a node: min, max
        readonly List<int> kids = new List<int>(); // 2 a node: children, or (-start-1, count) for a leaf
        readonly int[] order;
        readonly List<double> boxes = new List<double>();
        /// <summary>The median edge length: the detail that clipping by this field resolves.</summary>
        internal readonly double Detail;

        internal SignedDistance(Brep cutter)
        {
            var m = WeldedMesh.Of(cutter.FaceList);
            List<Point3d> P = m.P;
            x = P.SelectMany(p => new[] { p.X, p.Y, p.Z }).ToArray();
            var vn = new Vector3d[P.Count];
            var en = new Dictionary<long, Vector3d>();
            var fn = new List<Vector3d>();
            var ts = new List<int[]>();
            Func<int, int, long> key = (a, b) => (long)Math.Min(a, b) * P.Count + Math.Max(a, b);
            foreach (int[] t in m.T)
            {
                Vector3d c = Vector3d.CrossProduct(P[t[1]] - P[t[0]], P[t[2]] - P[t[0]]);
                if (!c.Unitize()) continue;
                ts.Add(t);
                fn.Add(c);
                for (int k = 0; k < 3; k++)
                {
                    int v = t[k], v1 = t[(k + 1) % 3], v2 = t[(k + 2) % 3];
                    Vector3d e1 = P[v1] - P[v], e2 = P[v2] - P[v];
                    vn[v] += c * Math.Acos(Math.Max(-1, Math.Min(1, e1 * e2 / (e1.Length * e2.Length))));
                    Vector3d s;
                    en.TryGetValue(key(v, v1), out s);
                    en[key(v, v1)] = s + c;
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
                for (int k = 0; k < 7; k++) { nrm[21 * t + 3 * k] = ns[k].X; nrm[21 * t + 3 * k + 1] = ns[k].Y; nrm[21 * t + 3 * k + 2] = ns[k].Z; }
                for (int a = 0; a < 3; a++) centre[3 * t + a] = (x[3 * v[0] + a] + x[3 * v[1] + a] + x[3 * v[2] + a]) / 3;
            }
            var lengths = new List<double>();
            for (int i = 0; i < tri.Length; i++) lengths.Add(P[tri[i]].DistanceTo(P[tri[i % 3 == 2 ? i - 2 : i + 1]]));
            lengths.Sort();
            Detail = lengths.Count > 0 ? lengths[lengths.Count / 2] / 4 : 0;
            order = Enumerable.Range(0, n).ToArray();
            if (n > 0) Build(0, n, centre);
            box = boxes.ToArray();
        }

        int Build(int start, int count, double[] centre)
        {
            var b = new[] { double.MaxValue, double.MaxValue, double.MaxValue, double.MinValue, double.MinValue, double.MinValue };
            for (int i = start; i < start + count; i++)
                for (int k = 0; k < 3; k++)
                    for (int a = 0; a < 3; a++)
                    {
                        double c = x[3 * tri[3 * order[i] + k] + a];
                        if (c < b[a]) b[a] = c;
                        if (c > b[3 + a]) b[3 + a] = c;
                    }
            int id = boxes.Count / 6;
            boxes.AddRange(b);
            kids.Add(-start - 1);
            kids.Add(count);
            if (count <= 4) return id;
            int axis = b[3] - b[0] >= b[4] - b[1] && b[3] - b[0] >= b[5] - b[2] ? 0 : b[4] - b[1] >= b[5] - b[2] ? 1 : 2;
            var keys = new double[count];
            var run = new int[count];
            for (int i = 0; i < count; i++) { run[i] = order[start + i]; keys[i] = centre[3 * run[i] + axis]; }
            Array.Sort(keys, run);
            Array.Copy(run, 0, order, start, count);
            int left = Build(start, count / 2, centre), right = Build(start + count / 2, count - count / 2, centre);
            kids[2 * id] = left;
            kids[2 * id + 1] = right;
            return id;
        }

        double BoxDistance2(int id, double px, double py, double pz)
        {
            int o = 6 * id;
            double dx = Math.Max(0, Math.Max(box[o] - px, px - box[o + 3]));
            double dy = Math.Max(0, Math.Max(box[o + 1] - py, py - box[o + 4]));
            double dz = Math.Max(0, Math.Max(box[o + 2] - pz, pz - box[o + 5]));
            return dx * dx + dy * dy + dz * dz;
        }

        /// <summary>The signed distance of the point.</summary>
        internal double Eval(Point3d p)
        {
            if (order.Length == 0) return 1;
            double px = p.X, py = p.Y, pz = p.Z, best = double.MaxValue, sign = 1;
            var stack = new int[128];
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
        /// Nearest point q of triangle (ia, ib, ic) to p (Ericson); returns where it lies: 0
        /// inside, 1..3 at a, b, c, 4..6 on edges ab, bc, ca.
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
            double area = 0;
            var c = new Vector3d();
            foreach (Point3d[] t in tris)
            {
                double a = Vector3d.CrossProduct(t[1] - t[0], t[2] - t[0]).Length / 2;
                area += a;
                c += (new Vector3d(t[0]) + new Vector3d(t[1]) + new Vector3d(t[2])) * (a / 3);
            }
            if (area <= 0) return null;
            var centroid = new Point3d(c * (1 / area));
            var m = new double[3];
            foreach (Point3d[] t in tris)
            {
                double a = Vector3d.CrossProduct(t[1] - t[0], t[2] - t[0]).Length / 2;
                Vector3d f0 = t[0] - centroid, f1 = t[1] - centroid, f2 = t[2] - centroid;
                // ∫ f² over a triangle, f linear: area/6 (f0² + f1² + f2² + f0 f1 + f1 f2 + f2 f0).
                for (int k = 0; k < 3; k++)
                    m[k] += a / 6 * (f0[k] * f0[k] + f1[k] * f1[k] + f2[k] * f2[k] + f0[k] * f1[k] + f1[k] * f2[k] + f2[k] * f0[k]);
            }
            return new AreaMassProperties { Area = area, Centroid = centroid, CentroidCoordinatesSecondMoments = new Vector3d(m[0], m[1], m[2]) };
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
            if (area <= 0) return null;
            return new AreaMassProperties { Area = area, Centroid = new Point3d(c * (1 / area)) };
        }
    }
}

namespace Rhino.Geometry.Intersect
{
    public static class Intersection
    {
        /// <summary>
        /// The points where the lines through the points along the direction hit the breps'
        /// triangles: for each point in turn, its hits in order along the direction.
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
                    Vector3d e1 = t[1] - t[0], e2 = t[2] - t[0], q = Vector3d.CrossProduct(direction, e2);
                    double det = e1 * q;
                    if (Math.Abs(det) < 1e-14 * e1.Length * e2.Length) continue;
                    Vector3d s = p - t[0];
                    double u = s * q / det;
                    if (u < -1e-9 || u > 1 + 1e-9) continue;
                    Vector3d r = Vector3d.CrossProduct(s, e1);
                    double v = direction * r / det;
                    if (v < -1e-9 || u + v > 1 + 1e-9) continue;
                    hits.Add(e2 * r / det);
                }
                hits.Sort();
                for (int i = 0; i < hits.Count; i++)
                    if (i == 0 || hits[i] - hits[i - 1] > Math.Max(tolerance, 1e-9)) result.Add(p + direction * hits[i]);
            }
            return result.ToArray();
        }
    }
}
