// STAND-IN for RhinoCommon curves: every curve is a polyline whose domain is 0..1 by arc length,
// so PointAt(t) and PointAtNormalizedLength(t) agree. A line, or each span of a curve, is 12 equal
// arc-length pieces. Only the members that src/ calls, and what they need, exist. See README.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
    public abstract class GeometryBase
    {
        public abstract BoundingBox GetBoundingBox(bool accurate);
        public abstract bool Transform(Transform xform);
        public abstract GeometryBase Duplicate();

        public bool Translate(Vector3d translationVector) { return Transform(Geometry.Transform.Translation(translationVector)); }
    }

    public class Point : GeometryBase
    {
        public Point(Point3d location) { Location = location; }
        public Point3d Location { get; set; }
        public override BoundingBox GetBoundingBox(bool accurate) { return new BoundingBox(Location, Location); }
        public override bool Transform(Transform xform) { Location = xform * Location; return true; }
        public override GeometryBase Duplicate() { return new Point(Location); }
    }

    public class TextDot : GeometryBase
    {
        public TextDot(string text, Point3d location) { Text = text; Point = location; }
        public string Text { get; set; }
        public Point3d Point { get; set; }
        public override BoundingBox GetBoundingBox(bool accurate) { return new BoundingBox(Point, Point); }
        public override bool Transform(Transform xform) { Point = xform * Point; return true; }
        public override GeometryBase Duplicate() { return new TextDot(Text, Point); }
    }

    public class Curve : GeometryBase
    {
        /// <summary>Pieces a line or a span is divided into.</summary>
        internal const int PiecesPerSpan = 12;

        internal List<Point3d> Points;

        internal Curve(IEnumerable<Point3d> points) { Points = points.ToList(); }

        public Point3d PointAtStart { get { return Points[0]; } }
        public Point3d PointAtEnd { get { return Points[Points.Count - 1]; } }
        public bool IsClosed { get { return Points.Count > 2 && PointAtStart.DistanceTo(PointAtEnd) < 1e-9; } }

        public double GetLength()
        {
            double l = 0;
            for (int i = 1; i < Points.Count; i++) l += Points[i - 1].DistanceTo(Points[i]);
            return l;
        }

        /// <summary>Arc length from the start to each point, divided by the whole length.</summary>
        internal double[] Parameters()
        {
            var t = new double[Points.Count];
            for (int i = 1; i < Points.Count; i++) t[i] = t[i - 1] + Points[i - 1].DistanceTo(Points[i]);
            double l = t[Points.Count - 1];
            for (int i = 1; i < Points.Count; i++) t[i] = l > 0 ? t[i] / l : (double)i / (Points.Count - 1);
            return t;
        }

        public Point3d PointAt(double t)
        {
            double[] ts = Parameters();
            if (t <= 0) return Points[0];
            if (t >= 1) return PointAtEnd;
            int i = 1;
            while (i < ts.Length - 1 && ts[i] < t) i++;
            double span = ts[i] - ts[i - 1];
            return Point3d.Lerp(Points[i - 1], Points[i], span > 0 ? (t - ts[i - 1]) / span : 0);
        }

        public Point3d PointAtNormalizedLength(double length) { return PointAt(length); }

        public bool ClosestPoint(Point3d testPoint, out double t)
        {
            double[] ts = Parameters();
            double best = double.MaxValue;
            t = 0;
            for (int i = 1; i < Points.Count; i++)
            {
                Vector3d d = Points[i] - Points[i - 1];
                double len2 = d * d;
                double s = len2 > 0 ? Math.Max(0, Math.Min(1, ((testPoint - Points[i - 1]) * d) / len2)) : 0;
                double dist = Point3d.Lerp(Points[i - 1], Points[i], s).DistanceTo(testPoint);
                if (dist < best)
                {
                    best = dist;
                    t = ts[i - 1] + s * (ts[i] - ts[i - 1]);
                }
            }
            return true;
        }

        /// <summary>Splits at t into the parts before and after it; null where t is at an end.</summary>
        public Curve[] Split(double t)
        {
            // An end parameter gives an empty array here, and never null; RhinoCommon's Split
            // returns null when it cannot split.
            if (t <= 1e-12 || t >= 1 - 1e-12) return new Curve[0];
            double[] ts = Parameters();
            Point3d p = PointAt(t);
            var a = new List<Point3d>();
            var b = new List<Point3d> { p };
            for (int i = 0; i < Points.Count; i++)
            {
                if (ts[i] < t) a.Add(Points[i]);
                else if (ts[i] > t) b.Add(Points[i]);
            }
            a.Add(p);
            return new Curve[] { new NurbsCurve(a), new NurbsCurve(b) };
        }

        public bool Reverse()
        {
            Points.Reverse();
            return true;
        }

        public override BoundingBox GetBoundingBox(bool accurate) { return BoundingBox.FromPoints(Points); }

        public override bool Transform(Transform xform)
        {
            for (int i = 0; i < Points.Count; i++) Points[i] = xform * Points[i];
            return true;
        }

        public override GeometryBase Duplicate() { return new NurbsCurve(Points); }

        public Curve DuplicateCurve() { return new NurbsCurve(Points); }

        public static Curve[] JoinCurves(IEnumerable<Curve> inputCurves)
        {
            return JoinCurves(inputCurves, 2.0 * RhinoDoc.ActiveDoc.ModelAbsoluteTolerance);
        }

        /// <summary>Chains curves whose ends meet within the tolerance, turning them as needed.</summary>
        public static Curve[] JoinCurves(IEnumerable<Curve> inputCurves, double joinTolerance)
        {
            var rest = inputCurves.Where(c => c != null).Select(c => new List<Point3d>(c.Points)).ToList();
            var joined = new List<Curve>();
            while (rest.Count > 0)
            {
                List<Point3d> chain = rest[0];
                rest.RemoveAt(0);
                bool grew = true;
                while (grew && !(chain.Count > 2 && chain[0].DistanceTo(chain[chain.Count - 1]) <= joinTolerance))
                {
                    grew = false;
                    for (int i = 0; i < rest.Count && !grew; i++)
                    {
                        List<Point3d> c = rest[i];
                        Point3d cs = c[0], ce = c[c.Count - 1], s = chain[0], e = chain[chain.Count - 1];
                        if (e.DistanceTo(cs) <= joinTolerance) { chain.AddRange(c.Skip(1)); grew = true; }
                        else if (e.DistanceTo(ce) <= joinTolerance) { c.Reverse(); chain.AddRange(c.Skip(1)); grew = true; }
                        else if (s.DistanceTo(ce) <= joinTolerance) { chain.InsertRange(0, c.Take(c.Count - 1)); grew = true; }
                        else if (s.DistanceTo(cs) <= joinTolerance) { c.Reverse(); chain.InsertRange(0, c.Take(c.Count - 1)); grew = true; }
                        if (grew) rest.RemoveAt(i);
                    }
                }
                joined.Add(new NurbsCurve(chain));
            }
            return joined.ToArray();
        }

        /// <summary>
        /// A smooth curve through the points (cubic Hermite spans) with the given end tangents;
        /// inner tangents follow the neighbouring chords.
        /// </summary>
        public static Curve CreateInterpolatedCurve(IEnumerable<Point3d> points, int degree, CurveKnotStyle knots, Vector3d startTangent, Vector3d endTangent)
        {
            // The degree and knot style are ignored: every result is cubic Hermite spans sampled
            // into a polyline, while RhinoCommon builds a NURBS curve of the requested degree and
            // knot spacing.
            Point3d[] p = points.ToArray();
            int n = p.Length;
            var tangents = new Vector3d[n];
            for (int i = 0; i < n; i++)
            {
                Vector3d d;
                if (i == 0) d = startTangent;
                else if (i == n - 1) d = endTangent;
                else
                {
                    Vector3d a = p[i] - p[i - 1], b = p[i + 1] - p[i];
                    a.Unitize(); b.Unitize();
                    d = a + b;
                }
                d.Unitize();
                tangents[i] = d;
            }
            var result = new List<Point3d> { p[0] };
            for (int i = 1; i < n; i++)
            {
                double chord = p[i - 1].DistanceTo(p[i]);
                Vector3d m0 = tangents[i - 1] * chord, m1 = tangents[i] * chord;
                Point3d a = p[i - 1], b = p[i];
                Func<double, Point3d> span = s =>
                {
                    double h00 = 2 * s * s * s - 3 * s * s + 1, h10 = s * s * s - 2 * s * s + s;
                    double h01 = -2 * s * s * s + 3 * s * s, h11 = s * s * s - s * s;
                    return new Point3d(h00 * a.X + h10 * m0.X + h01 * b.X + h11 * m1.X,
                        h00 * a.Y + h10 * m0.Y + h01 * b.Y + h11 * m1.Y,
                        h00 * a.Z + h10 * m0.Z + h01 * b.Z + h11 * m1.Z);
                };
                result.AddRange(SampleSpan(span).Skip(1));
            }
            return new NurbsCurve(result);
        }

        /// <summary>
        /// Trims the two curves back from the corner where they meet and joins them with a
        /// circular arc of the radius, tangent to both. With join the result is one curve.
        /// </summary>
        public static Curve[] CreateFilletCurves(Curve curve0, Point3d point0, Curve curve1, Point3d point1, double radius, bool join, bool trim, bool arcExtension, double tolerance, double angleToleranceRadians)
        {
            // The corner is the pair of ends, one on each curve, that lie closest together.
            List<Point3d> a = new List<Point3d>(curve0.Points), b = new List<Point3d>(curve1.Points);
            // The pick points point0 and point1 play no part here, and neither do trim,
            // arcExtension and angleToleranceRadians. The corner is taken from whichever curve
            // ends lie nearest each other, whereas RhinoCommon uses the pick points to choose
            // where to fillet. The curves are always trimmed.
            bool aEnd = Math.Min(a[a.Count - 1].DistanceTo(b[0]), a[a.Count - 1].DistanceTo(b[b.Count - 1]))
                < Math.Min(a[0].DistanceTo(b[0]), a[0].DistanceTo(b[b.Count - 1]));
            if (!aEnd) a.Reverse();
            if (b[b.Count - 1].DistanceTo(a[a.Count - 1]) < b[0].DistanceTo(a[a.Count - 1])) b.Reverse();
            // Now a ends at the corner and b starts there.
            Point3d corner = a[a.Count - 1];
            Vector3d da = a[a.Count - 2] - corner, db = b[1] - b[0];
            da.Unitize(); db.Unitize();
            double angle = Math.Acos(Math.Max(-1, Math.Min(1, da * db)));
            double back = radius / Math.Tan(angle / 2);
            var ca = new NurbsCurve(a);
            var cb = new NurbsCurve(b);
            double la = ca.GetLength(), lb = cb.GetLength();
            if (back >= la || back >= lb || angle < 1e-9) return new Curve[0];
            Curve keptA = ca.Split(1 - back / la)[0];
            Curve keptB = cb.Split(back / lb)[1];
            Point3d ta = keptA.PointAtEnd, tb = keptB.PointAtStart;
            Vector3d bisector = da + db;
            bisector.Unitize();
            Point3d center = corner + bisector * (radius / Math.Sin(angle / 2));
            Vector3d ua = ta - center, ub = tb - center;
            double sweep = Math.Acos(Math.Max(-1, Math.Min(1, (ua * ub) / (ua.Length * ub.Length))));
            Vector3d axis = Vector3d.CrossProduct(ua, ub);
            var arc = new List<Point3d>();
            for (int i = 0; i <= PiecesPerSpan; i++)
                arc.Add(center + Geometry.Transform.Rotation(sweep * i / PiecesPerSpan, axis, new Point3d(0, 0, 0)) * ua);
            var arcCurve = new NurbsCurve(arc);
            if (!join) return new Curve[] { keptA, arcCurve, keptB };
            return JoinCurves(new Curve[] { keptA, arcCurve, keptB }, tolerance);
        }

        /// <summary>Samples a span finely and returns 12 equal arc-length pieces of it.</summary>
        internal static List<Point3d> SampleSpan(Func<double, Point3d> span)
        {
            const int fine = 240;
            var p = new Point3d[fine + 1];
            var len = new double[fine + 1];
            for (int i = 0; i <= fine; i++)
            {
                p[i] = span((double)i / fine);
                if (i > 0) len[i] = len[i - 1] + p[i - 1].DistanceTo(p[i]);
            }
            var result = new List<Point3d> { p[0] };
            int j = 1;
            for (int k = 1; k < PiecesPerSpan; k++)
            {
                double target = len[fine] * k / PiecesPerSpan;
                while (j < fine && len[j] < target) j++;
                double seg = len[j] - len[j - 1];
                result.Add(Point3d.Lerp(p[j - 1], p[j], seg > 0 ? (target - len[j - 1]) / seg : 0));
            }
            result.Add(p[fine]);
            return result;
        }

        /// <summary>
        /// The section of the breps by the plane through the curve that holds the direction.
        /// </summary>
        public static Curve[] ProjectToBrep(Curve curve, IEnumerable<Brep> breps, Vector3d direction, double tolerance)
        {
            // This does not project along the direction as RhinoCommon does. It sections each brep
            // with the single plane through the curve's start that contains its start-to-end chord
            // and the direction, so only the curve's end points matter. A chord parallel to the
            // direction gives a zero normal.
            Vector3d along = curve.PointAtEnd - curve.PointAtStart;
            Vector3d normal = Vector3d.CrossProduct(along, direction);
            var plane = new Plane(curve.PointAtStart, normal);
            var result = new List<Curve>();
            foreach (Brep b in breps) result.AddRange(b.SectionCurves(plane, tolerance));
            return result.ToArray();
        }
    }

    public class NurbsCurve : Curve
    {
        internal NurbsCurve(IEnumerable<Point3d> points) : base(points) { }

        public NurbsCurve(NurbsCurve other) : base(other.Points) { }

        /// <summary>
        /// Degree 1 runs through the points; degree 2 and up is the clamped uniform B-spline of
        /// those control points.
        /// </summary>
        public static NurbsCurve Create(bool periodic, int degree, IEnumerable<Point3d> points)
        {
            // The periodic flag is ignored, so the result is always clamped and open, unlike
            // RhinoCommon, which builds a periodic curve when asked.
            Point3d[] cv = points.ToArray();
            if (cv.Length < 2) return null;
            var result = new List<Point3d> { cv[0] };
            if (degree <= 1)
            {
                for (int i = 1; i < cv.Length; i++)
                {
                    Point3d a = cv[i - 1], b = cv[i];
                    for (int k = 1; k <= PiecesPerSpan; k++) result.Add(Point3d.Lerp(a, b, (double)k / PiecesPerSpan));
                }
                return new NurbsCurve(result);
            }
            int p = Math.Min(degree, cv.Length - 1);
            int spans = cv.Length - p;
            var knots = new double[cv.Length + p + 1];
            for (int i = 0; i < knots.Length; i++)
                knots[i] = i <= p ? 0 : i >= cv.Length ? spans : i - p;
            for (int s = 0; s < spans; s++)
            {
                int span = s;
                result.AddRange(SampleSpan(u => DeBoor(cv, knots, p, span + p, span + u)).Skip(1));
            }
            return new NurbsCurve(result);
        }

        /// <summary>The B-spline point at u, which lies in knot span k.</summary>
        static Point3d DeBoor(Point3d[] cv, double[] knots, int p, int k, double u)
        {
            var d = new Point3d[p + 1];
            for (int j = 0; j <= p; j++) d[j] = cv[j + k - p];
            for (int r = 1; r <= p; r++)
                for (int j = p; j >= r; j--)
                {
                    double den = knots[j + 1 + k - r] - knots[j + k - p];
                    double alpha = den > 0 ? (u - knots[j + k - p]) / den : 0;
                    d[j] = Point3d.Lerp(d[j - 1], d[j], alpha);
                }
            return d[p];
        }
    }
}
