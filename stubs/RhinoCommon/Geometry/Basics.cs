// STAND-IN for RhinoCommon (Rhino.Geometry), which no registry serves: points, vectors, planes,
// intervals, boxes, lines, circles, cylinders and transforms with real maths. Only the members
// that src/ calls, and what they need, exist. See README.
using System;
using System.Collections.Generic;

namespace Rhino.Geometry
{
    public struct Point3d
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public Point3d(Vector3d v) { X = v.X; Y = v.Y; Z = v.Z; }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public static Vector3d Subtract(Point3d a, Point3d b) { return a - b; }
        public static Point3d operator +(Point3d p, Vector3d v) { return new Point3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z); }
        public static Point3d operator -(Point3d p, Vector3d v) { return new Point3d(p.X - v.X, p.Y - v.Y, p.Z - v.Z); }
        public static Vector3d operator -(Point3d a, Point3d b) { return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static Point3d operator *(Point3d p, double s) { return new Point3d(p.X * s, p.Y * s, p.Z * s); }
        public static Point3d operator +(Point3d a, Point3d b) { return new Point3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }

        public double DistanceTo(Point3d other) { return (this - other).Length; }

        public void Transform(Transform xform) { this = xform * this; }

        /// <summary>Point between a and b at t (0 at a, 1 at b).</summary>
        internal static Point3d Lerp(Point3d a, Point3d b, double t)
        {
            return new Point3d(a.X + (b.X - a.X) * t, a.Y + (b.Y - a.Y) * t, a.Z + (b.Z - a.Z) * t);
        }
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public Vector3d(Point3d p) { X = p.X; Y = p.Y; Z = p.Z; }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public static Vector3d XAxis { get { return new Vector3d(1, 0, 0); } }
        public static Vector3d YAxis { get { return new Vector3d(0, 1, 0); } }
        public static Vector3d ZAxis { get { return new Vector3d(0, 0, 1); } }

        public double Length { get { return Math.Sqrt(X * X + Y * Y + Z * Z); } }

        public double this[int index]
        {
            // Any index other than 0 or 1 reads Z here, and there is no setter; RhinoCommon's
            // indexer throws IndexOutOfRangeException outside 0 to 2 and can also be written.
            get { return index == 0 ? X : index == 1 ? Y : Z; }
        }

        public static Vector3d Subtract(Vector3d a, Vector3d b) { return a - b; }
        public static Vector3d operator +(Vector3d a, Vector3d b) { return new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Vector3d operator -(Vector3d a, Vector3d b) { return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static Vector3d operator -(Vector3d a) { return new Vector3d(-a.X, -a.Y, -a.Z); }
        public static Vector3d operator *(Vector3d a, double s) { return new Vector3d(a.X * s, a.Y * s, a.Z * s); }
        public static double operator *(Vector3d a, Vector3d b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }

        public static Vector3d CrossProduct(Vector3d a, Vector3d b)
        {
            return new Vector3d(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        public bool Unitize()
        {
            double l = Length;
            if (l <= 0) return false;
            X /= l; Y /= l; Z /= l;
            return true;
        }

        /// <summary>Turns the vector by the angle in radians about the axis (right hand rule).</summary>
        public bool Rotate(double angleRadians, Vector3d rotationAxis)
        {
            if (rotationAxis.Length <= 0) return false;
            this = Geometry.Transform.Rotation(angleRadians, rotationAxis, new Point3d(0, 0, 0)) * this;
            return true;
        }
    }

    public struct Interval
    {
        public Interval(double t0, double t1) { T0 = t0; T1 = t1; }
        public double T0 { get; set; }
        public double T1 { get; set; }
        public double Min { get { return Math.Min(T0, T1); } }
        public double Max { get { return Math.Max(T0, T1); } }
    }

    public struct BoundingBox
    {
        public BoundingBox(Point3d min, Point3d max) { Min = min; Max = max; }

        public Point3d Min { get; set; }
        public Point3d Max { get; set; }

        public static BoundingBox Empty
        {
            get
            {
                return new BoundingBox(new Point3d(double.MaxValue, double.MaxValue, double.MaxValue),
                    new Point3d(double.MinValue, double.MinValue, double.MinValue));
            }
        }

        public bool IsValid { get { return Min.X <= Max.X && Min.Y <= Max.Y && Min.Z <= Max.Z; } }

        public Vector3d Diagonal { get { return Max - Min; } }

        /// <summary>Point at the normalised box coordinates, 0 at Min and 1 at Max.</summary>
        public Point3d PointAt(double tx, double ty, double tz)
        {
            return new Point3d(Min.X + tx * (Max.X - Min.X), Min.Y + ty * (Max.Y - Min.Y), Min.Z + tz * (Max.Z - Min.Z));
        }

        /// <summary>
        /// Rhino's order: 0 (min,min,min), 1 max x, 2 max x and y, 3 max y, then 4..7 the same at
        /// max z.
        /// </summary>
        public Point3d[] GetCorners()
        {
            double x0 = Min.X, y0 = Min.Y, z0 = Min.Z, x1 = Max.X, y1 = Max.Y, z1 = Max.Z;
            return new Point3d[]
            {
                new Point3d(x0, y0, z0), new Point3d(x1, y0, z0), new Point3d(x1, y1, z0), new Point3d(x0, y1, z0),
                new Point3d(x0, y0, z1), new Point3d(x1, y0, z1), new Point3d(x1, y1, z1), new Point3d(x0, y1, z1)
            };
        }

        public Brep ToBrep() { return Brep.CreateFromBox(this); }

        public void Union(Point3d p)
        {
            Min = new Point3d(Math.Min(Min.X, p.X), Math.Min(Min.Y, p.Y), Math.Min(Min.Z, p.Z));
            Max = new Point3d(Math.Max(Max.X, p.X), Math.Max(Max.Y, p.Y), Math.Max(Max.Z, p.Z));
        }

        public void Union(BoundingBox other)
        {
            if (!other.IsValid) return;
            Union(other.Min);
            Union(other.Max);
        }

        internal static BoundingBox FromPoints(IEnumerable<Point3d> points)
        {
            BoundingBox b = Empty;
            foreach (Point3d p in points) b.Union(p);
            return b;
        }
    }

    public struct Plane
    {
        public Plane(Point3d origin, Vector3d xDirection, Vector3d yDirection)
        {
            Origin = origin;
            xDirection.Unitize();
            Vector3d z = Vector3d.CrossProduct(xDirection, yDirection);
            z.Unitize();
            Vector3d y = Vector3d.CrossProduct(z, xDirection);
            XAxis = xDirection; YAxis = y; ZAxis = z;
        }

        /// <summary>A plane through the origin with the given normal.</summary>
        public Plane(Point3d origin, Vector3d normal)
        {
            normal.Unitize();
            Vector3d x = Math.Abs(normal.Z) < 0.9 ? Vector3d.CrossProduct(Vector3d.ZAxis, normal) : Vector3d.CrossProduct(normal, Vector3d.YAxis);
            x.Unitize();
            Origin = origin; XAxis = x; ZAxis = normal; YAxis = Vector3d.CrossProduct(normal, x);
        }

        /// <summary>Plane through three points: origin, a point on the X axis, a point in the plane.</summary>
        public Plane(Point3d origin, Point3d xPoint, Point3d yPoint) : this(origin, xPoint - origin, yPoint - origin) { }

        public Point3d Origin { get; set; }
        public Vector3d XAxis { get; set; }
        public Vector3d YAxis { get; set; }
        public Vector3d ZAxis { get; set; }
        public Vector3d Normal { get { return ZAxis; } }

        public static Plane WorldXY { get { return new Plane(new Point3d(0, 0, 0), Vector3d.XAxis, Vector3d.YAxis); } }
        public static Plane WorldYZ { get { return new Plane(new Point3d(0, 0, 0), Vector3d.YAxis, Vector3d.ZAxis); } }
        public static Plane WorldZX { get { return new Plane(new Point3d(0, 0, 0), Vector3d.ZAxis, Vector3d.XAxis); } }

        public Point3d PointAt(double u, double v) { return Origin + XAxis * u + YAxis * v; }

        /// <summary>Signed distance of a point from the plane, positive on the normal's side.</summary>
        public double DistanceTo(Point3d p) { return (p - Origin) * ZAxis; }

        /// <summary>Turns the plane about an axis through its origin.</summary>
        public bool Rotate(double angleRadians, Vector3d axis)
        {
            Vector3d x = XAxis, y = YAxis, z = ZAxis;
            if (!x.Rotate(angleRadians, axis) || !y.Rotate(angleRadians, axis) || !z.Rotate(angleRadians, axis)) return false;
            XAxis = x; YAxis = y; ZAxis = z;
            return true;
        }
    }

    public struct Line
    {
        public Line(Point3d from, Point3d to) { From = from; To = to; }
        public Line(Point3d start, Vector3d span) { From = start; To = start + span; }

        public Line(Point3d start, Vector3d direction, double length)
        {
            direction.Unitize();
            From = start;
            To = start + direction * length;
        }

        public Point3d From { get; set; }
        public Point3d To { get; set; }
        public Vector3d Direction { get { return To - From; } }

        /// <summary>Lengthens the line by the given distances at its start and at its end.</summary>
        public bool Extend(double startLength, double endLength)
        {
            Vector3d d = Direction;
            if (!d.Unitize()) return false;
            Point3d from = From - d * startLength;
            To = To + d * endLength;
            From = from;
            return true;
        }

        public NurbsCurve ToNurbsCurve() { return NurbsCurve.Create(false, 1, new Point3d[] { From, To }); }
    }

    public struct Circle
    {
        public Circle(Plane plane, double radius) { Plane = plane; Radius = radius; }

        public Circle(Plane plane, Point3d center, double radius)
        {
            plane.Origin = center;
            Plane = plane;
            Radius = radius;
        }

        public Plane Plane { get; set; }
        public double Radius { get; set; }
        public Point3d Center { get { return Plane.Origin; } }

        public bool Translate(Vector3d delta)
        {
            Plane p = Plane;
            p.Origin = p.Origin + delta;
            Plane = p;
            return true;
        }

        /// <summary>Point at the angle in radians from the plane's X axis.</summary>
        public Point3d PointAt(double angle)
        {
            return Plane.PointAt(Radius * Math.Cos(angle), Radius * Math.Sin(angle));
        }

        /// <summary>A closed polyline of 48 equal pieces, starting on the plane's X axis.</summary>
        public NurbsCurve ToNurbsCurve()
        {
            // RhinoCommon gives an exact rational degree-2 circle. This stub gives 49 sampled
            // points, the last set equal to the first, which is only a chord approximation, so
            // lengths and enclosed areas come out slightly short.
            var points = new List<Point3d>();
            for (int i = 0; i <= 48; i++) points.Add(PointAt(2 * Math.PI * i / 48.0));
            points[48] = points[0];
            return new NurbsCurve(points);
        }
    }

    public struct Cylinder
    {
        public Cylinder(Circle baseCircle, double height) { BaseCircle = baseCircle; TotalHeight = height; }

        public Circle BaseCircle { get; set; }
        public double TotalHeight { get; set; }

        public Brep ToBrep(bool capBottom, bool capTop) { return Brep.CreateFromCylinder(this, capBottom, capTop); }
    }

    /// <summary>A 4x4 transformation matrix acting on column vectors.</summary>
    public struct Transform
    {
        /// <summary>
        /// A default Transform here has a null matrix, so multiplying it throws. RhinoCommon's
        /// default Transform is an all-zero matrix that multiplies normally.
        /// </summary>
        internal double[,] M;

        internal static Transform Identity
        {
            get
            {
                var t = new Transform { M = new double[4, 4] };
                for (int i = 0; i < 4; i++) t.M[i, i] = 1;
                return t;
            }
        }

        public static Transform Translation(Vector3d motion)
        {
            Transform t = Identity;
            t.M[0, 3] = motion.X; t.M[1, 3] = motion.Y; t.M[2, 3] = motion.Z;
            return t;
        }

        /// <summary>Mirror about the plane through the point with the given normal.</summary>
        public static Transform Mirror(Point3d pointOnMirrorPlane, Vector3d normalToMirrorPlane)
        {
            Vector3d n = normalToMirrorPlane;
            n.Unitize();
            double[] nv = { n.X, n.Y, n.Z };
            double d = new Vector3d(pointOnMirrorPlane) * n;
            Transform t = Identity;
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++) t.M[i, j] -= 2 * nv[i] * nv[j];
                t.M[i, 3] = 2 * d * nv[i];
            }
            return t;
        }

        /// <summary>Rotation by the angle in radians about the axis through the centre.</summary>
        public static Transform Rotation(double angleRadians, Vector3d axis, Point3d center)
        {
            axis.Unitize();
            double c = Math.Cos(angleRadians), s = Math.Sin(angleRadians), C = 1 - c;
            double x = axis.X, y = axis.Y, z = axis.Z;
            Transform r = Identity;
            r.M[0, 0] = c + x * x * C; r.M[0, 1] = x * y * C - z * s; r.M[0, 2] = x * z * C + y * s;
            r.M[1, 0] = y * x * C + z * s; r.M[1, 1] = c + y * y * C; r.M[1, 2] = y * z * C - x * s;
            r.M[2, 0] = z * x * C - y * s; r.M[2, 1] = z * y * C + x * s; r.M[2, 2] = c + z * z * C;
            return Translation(new Vector3d(center)) * r * Translation(-new Vector3d(center));
        }

        /// <summary>Determinant of the 3x3 part: negative for a mirror.</summary>
        internal double Determinant3
        {
            get
            {
                return M[0, 0] * (M[1, 1] * M[2, 2] - M[1, 2] * M[2, 1])
                    - M[0, 1] * (M[1, 0] * M[2, 2] - M[1, 2] * M[2, 0])
                    + M[0, 2] * (M[1, 0] * M[2, 1] - M[1, 1] * M[2, 0]);
            }
        }

        public static Transform operator *(Transform a, Transform b)
        {
            var t = new Transform { M = new double[4, 4] };
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        t.M[i, j] += a.M[i, k] * b.M[k, j];
            return t;
        }

        public static Point3d operator *(Transform t, Point3d p)
        {
            // The bottom row is ignored, so there is no division by the homogeneous w as
            // RhinoCommon does. Only affine transforms give RhinoCommon's result here.
            double[,] m = t.M;
            return new Point3d(m[0, 0] * p.X + m[0, 1] * p.Y + m[0, 2] * p.Z + m[0, 3],
                m[1, 0] * p.X + m[1, 1] * p.Y + m[1, 2] * p.Z + m[1, 3],
                m[2, 0] * p.X + m[2, 1] * p.Y + m[2, 2] * p.Z + m[2, 3]);
        }

        public static Vector3d operator *(Transform t, Vector3d v)
        {
            double[,] m = t.M;
            return new Vector3d(m[0, 0] * v.X + m[0, 1] * v.Y + m[0, 2] * v.Z,
                m[1, 0] * v.X + m[1, 1] * v.Y + m[1, 2] * v.Z,
                m[2, 0] * v.X + m[2, 1] * v.Y + m[2, 2] * v.Z);
        }
    }

    /// <summary>
    /// RhinoCommon's enum also has periodic variants of these three styles, which this stub leaves
    /// out.
    /// </summary>
    public enum CurveKnotStyle { Uniform, Chord, ChordSquareRoot }

    public enum PipeCapMode { None, Flat, Round }
}

// src/ names Rhino.Input and Rhino.Input.Custom in using lines only; one internal marker makes both exist.
namespace Rhino.Input.Custom { internal static class NamespaceMarker { } }
namespace Rhino.Collections { internal static class NamespaceMarker { } }
namespace Rhino.UI { internal static class NamespaceMarker { } }
