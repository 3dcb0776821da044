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
            var e1 = new Vector3d[n + 1];
            var e2 = new Vector3d[n + 1];
            var sc = new double[n + 1];
            Vector3d a0 = Vector3d.XAxis, b0 = Vector3d.YAxis;
            for (int k = 0; k <= n; k++)
            {
                Vector3d a = r2[k] - r1[k];
                sc[k] = a.Length;
                if (!a.Unitize()) a = a0;
                int kp = Math.Max(0, k - 1), kn = Math.Min(n, k + 1);
                Vector3d t1 = r1[kn] - r1[kp], t2 = r2[kn] - r2[kp];
                t1.Unitize(); t2.Unitize();
                Vector3d t = t1 + t2;
                Vector3d b = t - a * (t * a);
                if (!b.Unitize()) { b = b0 - a * (b0 * a); b.Unitize(); }
                e1[k] = a0 = a; e2[k] = b0 = b;
            }
            // Each shape in the frame of its station: the first at the start, the last at the end.
            List<Curve> sh = shapes.Where(c => c != null).ToList();
            var at = new List<double>();
            var coords = new List<Vector3d[]>();
            for (int i = 0; i < sh.Count; i++)
            {
                double u = i == 0 ? 0 : i == sh.Count - 1 ? 1 : 0;
                if (i > 0 && i < sh.Count - 1) rail1.ClosestPoint(sh[i].PointAt(0.5), out u);
                int k = (int)Math.Round(u * n);
                if (sc[k] < 1e-12) continue;
                Vector3d f1 = e1[k], f2 = e2[k], f3 = Vector3d.CrossProduct(f1, f2);
                coords.Add(Resample(sh[i], m).Select(p => { Vector3d d = (p - r1[k]) * (1 / sc[k]); return new Vector3d(d * f1, d * f2, d * f3); }).ToArray());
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
                Vector3d[] ca = coords[s], cb = coords[Math.Min(s + 1, coords.Count - 1)];
                Vector3d f1 = e1[k], f2 = e2[k], f3 = Vector3d.CrossProduct(f1, f2);
                for (int j = 0; j <= m; j++)
                {
                    Vector3d c = ca[j] * (1 - w) + cb[j] * w;
                    // Shape points on the rails stay exactly on them.
                    if (c.Length < 1e-9) grid[k, j] = r1[k];
                    else if ((c - Vector3d.XAxis).Length < 1e-9) grid[k, j] = r2[k];
                    else grid[k, j] = r1[k] + (f1 * c.X + f2 * c.Y + f3 * c.Z) * sc[k];
                }
            }
            Brep brep = new NurbsSurface(Merged(Surface.FromGrid(grid))).ToBrep();
            var lines = new[] { new List<Point3d>(), new List<Point3d>(), new List<Point3d>(), new List<Point3d>() };
            for (int k = 0; k <= n; k++) { lines[0].Add(grid[k, m]); lines[2].Add(grid[k, 0]); }
            for (int j = 0; j <= m; j++) { lines[1].Add(grid[n, j]); lines[3].Add(grid[0, j]); }
            foreach (List<Point3d> l in lines) brep.EdgeList.Add(new BrepEdge(l));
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
            foreach (List<int[]> uses in EdgeUses(result.FaceList, ids).Values)
                for (int i = 0; i < uses.Count; i++)
                    for (int j = i + 1; j < uses.Count; j++)
                    {
                        int f = uses[i][0], g = uses[j][0];
                        if (f == g) continue;
                        long key = (long)Math.Min(f, g) << 32 | (uint)Math.Max(f, g);
                        int v;
                        votes.TryGetValue(key, out v);
                        votes[key] = v + (uses[i][1] != uses[j][1] ? 1 : -1);
                    }
            int nf = result.FaceList.Count;
            var nb = new List<int[]>[nf];
            for (int i = 0; i < nf; i++) nb[i] = new List<int[]>();
            foreach (KeyValuePair<long, int> kv in votes)
            {
                if (kv.Value == 0) continue;
                int f = (int)(kv.Key >> 32), g = (int)(kv.Key & 0xffffffff), flip = kv.Value < 0 ? 1 : 0;
                nb[f].Add(new[] { g, flip });
                nb[g].Add(new[] { f, flip });
            }
            var state = new int[nf];
            for (int s = 0; s < nf; s++)
            {
                if (state[s] != 0) continue;
                state[s] = 1;
                var queue = new Queue<int>();
                queue.Enqueue(s);
                while (queue.Count > 0)
                {
                    int f = queue.Dequeue();
                    foreach (int[] e in nb[f])
                        if (state[e[0]] == 0) { state[e[0]] = e[1] == 1 ? -state[f] : state[f]; queue.Enqueue(e[0]); }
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
            double tol = tolerance > 0 ? tolerance : 1e-9;
            var cells = new Dictionary<long, List<int>>(KeyMix.Instance);
            var reps = new List<Point3d>();
            var ids = new List<int[]>();
            foreach (BrepFace f in faces)
            {
                var local = new Dictionary<int, int>();
                var verts = new List<Point3d>();
                var gid = new List<int>();
                var map = new int[f.Vertices.Count];
                for (int i = 0; i < f.Vertices.Count; i++)
                {
                    Point3d p = f.Vertices[i];
                    long cx = (long)Math.Floor(p.X / tol), cy = (long)Math.Floor(p.Y / tol), cz = (long)Math.Floor(p.Z / tol);
                    int found = -1;
                    double best = tol;
                    List<int> list;
                    for (long dx = -1; dx <= 1; dx++)
                        for (long dy = -1; dy <= 1; dy++)
                            for (long dz = -1; dz <= 1; dz++)
                                if (cells.TryGetValue(Cell(cx + dx, cy + dy, cz + dz), out list))
                                    foreach (int r in list)
                                    {
                                        double d = reps[r].DistanceTo(p);
                                        if (d <= best) { best = d; found = r; }
                                    }
                    if (found < 0)
                    {
                        found = reps.Count;
                        reps.Add(p);
                        if (!cells.TryGetValue(Cell(cx, cy, cz), out list)) cells[Cell(cx, cy, cz)] = list = new List<int>();
                        list.Add(found);
                    }
                    int li;
                    if (!local.TryGetValue(found, out li)) { li = verts.Count; local[found] = li; verts.Add(reps[found]); gid.Add(found); }
                    map[i] = li;
                }
                var tris = new List<int[]>();
                foreach (int[] t in f.Triangles)
                {
                    int a = map[t[0]], b = map[t[1]], c = map[t[2]];
                    if (a != b && b != c && a != c) tris.Add(new[] { a, b, c });
                }
                f.Vertices = verts;
                f.Triangles = tris;
                ids.Add(gid.ToArray());
            }
            return ids;
        }

        static long Cell(long x, long y, long z) { return x * 73856093L ^ y * 19349663L ^ z * 83492791L; }

        /// <summary>For each undirected edge (by vertex ids): its uses as {face, 1 if it runs from the lower id}.</summary>
        static Dictionary<long, List<int[]>> EdgeUses(List<BrepFace> faces, List<int[]> ids)
        {
            var uses = new Dictionary<long, List<int[]>>(KeyMix.Instance);
            for (int f = 0; f < faces.Count; f++)
                foreach (int[] t in faces[f].Triangles)
                    for (int k = 0; k < 3; k++)
                    {
                        int a = ids[f][t[k]], b = ids[f][t[(k + 1) % 3]];
                        long key = (long)Math.Min(a, b) << 32 | (uint)Math.Max(a, b);
                        List<int[]> l;
                        if (!uses.TryGetValue(key, out l)) uses[key] = l = new List<int[]>();
                        l.Add(new[] { f, a < b ? 1 : 0 });
                    }
            return uses;
        }

        /// <summary>The loops of naked edges (used by one triangle), each running as its triangles do.</summary>
        static List<List<Point3d>> NakedLoops(List<BrepFace> faces, double tolerance)
        {
            List<int[]> ids = Weld(faces, tolerance);
            var pos = new Dictionary<int, Point3d>();
            for (int f = 0; f < faces.Count; f++)
                for (int i = 0; i < ids[f].Length; i++) pos[ids[f][i]] = faces[f].Vertices[i];
            var next = new Dictionary<int, List<int>>();
            foreach (KeyValuePair<long, List<int[]>> kv in EdgeUses(faces, ids))
            {
                if (kv.Value.Count != 1) continue;
                int lo = (int)(kv.Key >> 32), hi = (int)(kv.Key & 0xffffffff);
                int a = kv.Value[0][1] == 1 ? lo : hi, b = a == lo ? hi : lo;
                List<int> l;
                if (!next.TryGetValue(a, out l)) next[a] = l = new List<int>();
                l.Add(b);
            }
            var loops = new List<List<Point3d>>();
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
            List<List<Point3d>> loops = NakedLoops(b.FaceList, tol);
            var planes = new List<Plane>();
            var flat = new List<List<Point3d>>();
            foreach (List<Point3d> l in loops)
            {
                l.Reverse();
                Vector3d nrm = Surface.LoopNormal(l);
                var c = new Point3d(l.Average(p => p.X), l.Average(p => p.Y), l.Average(p => p.Z));
                if (nrm.Length == 0 || l.Any(p => Math.Abs((p - c) * nrm) > 10 * tol)) continue;
                flat.Add(l);
                planes.Add(new Plane(c, nrm));
            }
            var done = new bool[flat.Count];
            int capped = 0;
            for (int i = 0; i < flat.Count; i++)
            {
                if (done[i]) continue;
                var group = new List<List<Point3d>>();
                for (int j = i; j < flat.Count; j++)
                    if (!done[j] && Vector3d.CrossProduct(planes[i].ZAxis, planes[j].ZAxis).Length < 1e-3 && flat[j].All(p => Math.Abs(planes[i].DistanceTo(p)) <= 10 * tol))
                    {
                        done[j] = true;
                        group.Add(flat[j]);
                    }
                Vector3d normal = group.Select(Surface.LoopAreaVector).OrderByDescending(v => v.Length).First();
                Surface cap = Surface.TriangulatePlanarLoops(group, normal);
                if (cap.Triangles.Count == 0) continue;
                b.AddFace(cap);
                capped++;
            }
            bool isClosed = NakedLoops(b.FaceList, tol).Count == 0;
            if (isClosed && b.GetVolume() < 0) b.Flip();
            return capped > 0 || isClosed ? b : null;
        }

        /// <summary>An open tube of the radius round the rail's points, 24 around, normals out.</summary>
        public static Brep[] CreatePipe(Curve rail, double radius, bool localBlending, PipeCapMode cap, bool fitRail, double absoluteTolerance, double angleToleranceRadians)
        {
            const int around = 24;
            var r = new List<Point3d>();
            foreach (Point3d p in rail.Points) if (r.Count == 0 || r[r.Count - 1].DistanceTo(p) > 1e-12) r.Add(p);
            if (r.Count < 2) return new Brep[0];
            var grid = new Point3d[around + 1, r.Count];
            Vector3d x = new Plane(r[0], r[1] - r[0]).XAxis;
            for (int i = 0; i < r.Count; i++)
            {
                Vector3d t1 = r[Math.Min(i + 1, r.Count - 1)] - r[i], t0 = r[i] - r[Math.Max(i - 1, 0)];
                t1.Unitize(); t0.Unitize();
                Vector3d t = t0 + t1;
                t.Unitize();
                // The frame is carried along the rail without twisting.
                x = x - t * (x * t);
                x.Unitize();
                Vector3d y = Vector3d.CrossProduct(t, x);
                for (int j = 0; j <= around; j++)
                {
                    double a = 2 * Math.PI * (j % around) / around;
                    grid[j, i] = r[i] + (x * Math.Cos(a) + y * Math.Sin(a)) * radius;
                }
            }
            return new[] { new NurbsSurface(Merged(Surface.FromGrid(grid))).ToBrep() };
        }

        /// <summary>
        /// The slab of the face: the face moved by +d and by -d (or 0 without bothSides) along
        /// its vertex normals, joined by walls along its naked boundary, facing out.
        /// </summary>
        public static Brep CreateFromOffsetFace(BrepFace face, double offsetDistance, double offsetTolerance, bool bothSides, bool createSolid)
        {
            var f = new BrepFace(face);
            Weld(new List<BrepFace> { f }, 1e-9);
            var nrm = new Vector3d[f.Vertices.Count];
            var count = new Dictionary<long, int>(KeyMix.Instance);
            foreach (int[] t in f.Triangles)
            {
                Vector3d n = Vector3d.CrossProduct(f.Vertices[t[1]] - f.Vertices[t[0]], f.Vertices[t[2]] - f.Vertices[t[0]]);
                for (int k = 0; k < 3; k++)
                {
                    nrm[t[k]] = nrm[t[k]] + n;
                    int a = t[k], b = t[(k + 1) % 3], c;
                    long key = (long)Math.Min(a, b) << 32 | (uint)Math.Max(a, b);
                    count.TryGetValue(key, out c);
                    count[key] = c + 1;
                }
            }
            for (int i = 0; i < nrm.Length; i++) nrm[i].Unitize();
            double hi = offsetDistance, lo = bothSides ? -offsetDistance : 0;
            var top = new Surface(f.Vertices.Select((p, i) => p + nrm[i] * hi), f.Triangles);
            if (!createSolid) return top.ToBrep();
            var bottom = new Surface(f.Vertices.Select((p, i) => p + nrm[i] * lo), f.Triangles);
            bottom.Reverse();
            var wall = new Surface();
            var index = new Dictionary<int, int>();
            Func<int, int> wallVertex = v =>
            {
                int w;
                if (index.TryGetValue(v, out w)) return w;
                index[v] = w = wall.Vertices.Count;
                wall.Vertices.Add(top.Vertices[v]);
                wall.Vertices.Add(bottom.Vertices[v]);
                return w;
            };
            foreach (int[] t in f.Triangles)
                for (int k = 0; k < 3; k++)
                {
                    int a = t[k], b = t[(k + 1) % 3];
                    if (count[(long)Math.Min(a, b) << 32 | (uint)Math.Max(a, b)] != 1) continue;
                    int wa = wallVertex(a), wb = wallVertex(b);
                    wall.AddTriangle(wb, wa, wa + 1);
                    wall.AddTriangle(wb, wa + 1, wb + 1);
                }
            var brep = new Brep();
            brep.AddFace(top);
            brep.AddFace(bottom);
            brep.AddFace(wall);
            if (brep.GetVolume() < 0) brep.Flip();
            return brep;
        }

        /// <summary>
        /// The tube of the base circle along its plane's normal by the height (48 around, 12
        /// along), normals out, with flat caps where asked.
        /// </summary>
        internal static Brep CreateFromCylinder(Cylinder cylinder, bool capBottom, bool capTop)
        {
            const int around = 48, along = Curve.PiecesPerSpan;
            Circle c = cylinder.BaseCircle;
            double h = cylinder.TotalHeight;
            Vector3d z = c.Plane.ZAxis;
            var grid = new Point3d[around + 1, along + 1];
            for (int j = 0; j <= around; j++)
                for (int i = 0; i <= along; i++)
                    grid[j, i] = c.PointAt(2 * Math.PI * (j % around) / around) + z * (h * i / along);
            Surface tube = Merged(Surface.FromGrid(grid));
            if (h < 0) tube.Reverse();
            var brep = new Brep();
            brep.AddFace(tube);
            for (int end = 0; end < 2; end++)
            {
                if (!(end == 0 ? capBottom : capTop) || h == 0) continue;
                var ring = new List<Point3d>();
                for (int j = 0; j < around; j++) ring.Add(grid[j, end * along]);
                brep.AddFace(Surface.TriangulatePlanarLoops(new List<List<Point3d>> { ring }, z * ((end == 0 ? -1 : 1) * Math.Sign(h))));
            }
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
            List<Point3d> bottom = Brep.Resample(loop[0], n), top, left, right;
            if (loop.Count == 4)
            {
                right = Brep.Resample(loop[1], m);
                loop[2].Reverse(); top = Brep.Resample(loop[2], n);
                loop[3].Reverse(); left = Brep.Resample(loop[3], m);
            }
            else if (loop[1].GetLength() >= loop[2].GetLength())
            {
                right = Enumerable.Repeat(bottom[n], m + 1).ToList();
                loop[1].Reverse(); top = Brep.Resample(loop[1], n);
                loop[2].Reverse(); left = Brep.Resample(loop[2], m);
            }
            else
            {
                left = Enumerable.Repeat(bottom[0], m + 1).ToList();
                right = Brep.Resample(loop[1], m);
                loop[2].Reverse(); top = Brep.Resample(loop[2], n);
            }
            var grid = new Point3d[n + 1, m + 1];
            for (int i = 0; i <= n; i++)
                for (int j = 0; j <= m; j++)
                {
                    double u = (double)i / n, v = (double)j / m;
                    if (j == 0) grid[i, j] = bottom[i];
                    else if (j == m) grid[i, j] = top[i];
                    else if (i == 0) grid[i, j] = left[j];
                    else if (i == n) grid[i, j] = right[j];
                    else
                    {
                        Vector3d p = new Vector3d(bottom[i]) * (1 - v) + new Vector3d(top[i]) * v + new Vector3d(left[j]) * (1 - u) + new Vector3d(right[j]) * u
                            - (new Vector3d(bottom[0]) * ((1 - u) * (1 - v)) + new Vector3d(bottom[n]) * (u * (1 - v)) + new Vector3d(top[0]) * ((1 - u) * v) + new Vector3d(top[n]) * (u * v));
                        grid[i, j] = new Point3d(p);
                    }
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
