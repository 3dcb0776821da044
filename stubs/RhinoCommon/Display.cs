// STAND-IN for RhinoCommon's display (Rhino.Display): conduits, the display pipeline and a view
// that draws a plain projected picture. See README.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace Rhino.Display
{
    public enum PointStyle { Simple, ControlPoint, ActivePoint, X, RoundSimple, RoundControlPoint, RoundActivePoint }

    public class DisplayMaterial
    {
        public DisplayMaterial(Color diffuse, double transparency)
        {
            Diffuse = diffuse;
            Transparency = transparency;
        }

        public Color Diffuse { get; set; }
        public double Transparency { get; set; }
    }

    public class CalculateBoundingBoxEventArgs : EventArgs
    {
        internal BoundingBox Box = BoundingBox.Empty;

        public void IncludeBoundingBox(BoundingBox box) { Box.Union(box); }
    }

    public class DrawEventArgs : EventArgs
    {
        internal DrawEventArgs(DisplayPipeline display) { Display = display; }
        public DisplayPipeline Display { get; private set; }
    }

    public abstract class DisplayConduit
    {
        internal static readonly List<DisplayConduit> All = new List<DisplayConduit>();
        bool enabled;

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                lock (All)
                {
                    All.Remove(this);
                    if (value) All.Add(this);
                }
            }
        }

        protected virtual void CalculateBoundingBox(CalculateBoundingBoxEventArgs e) { }
        protected virtual void CalculateBoundingBoxZoomExtents(CalculateBoundingBoxEventArgs e) { }
        protected virtual void DrawForeground(DrawEventArgs e) { }

        internal void OnCalculateBoundingBox(CalculateBoundingBoxEventArgs e) { CalculateBoundingBox(e); }
        internal void OnCalculateBoundingBoxZoomExtents(CalculateBoundingBoxEventArgs e) { CalculateBoundingBoxZoomExtents(e); }
        internal void OnDrawForeground(DrawEventArgs e) { DrawForeground(e); }
    }

    /// <summary>
    /// Draws geometry into the view's picture through a fixed orthographic projection. Filled
    /// triangles are gathered and painted far to near when the frame ends; lines, points and dots
    /// are then drawn over them in the order they were asked for.
    /// </summary>
    public class DisplayPipeline
    {
        readonly Graphics g;
        readonly Projection proj;
        readonly List<Tuple<double, PointF[], Color>> fills = new List<Tuple<double, PointF[], Color>>();
        readonly List<Action> strokes = new List<Action>();

        internal DisplayPipeline(Graphics g, Projection proj) { this.g = g; this.proj = proj; }

        public void DrawCurve(Curve curve, Color color, int thickness)
        {
            if (curve == null || curve.Points.Count < 2) return;
            PointF[] pts = curve.Points.Select(proj.ToScreen).ToArray();
            strokes.Add(() => { using (var pen = new Pen(color, Math.Max(1, thickness))) g.DrawLines(pen, pts); });
        }

        /// <summary>The edges of the faces' triangles (each drawn once); wireDensity is not used.</summary>
        public void DrawBrepWires(Brep brep, Color color, int wireDensity)
        {
            if (brep == null) return;
            var segs = new List<PointF[]>();
            foreach (BrepFace f in brep.FaceList)
            {
                var seen = new HashSet<long>();
                foreach (int[] t in f.Triangles)
                    for (int k = 0; k < 3; k++)
                    {
                        int a = Math.Min(t[k], t[(k + 1) % 3]), b = Math.Max(t[k], t[(k + 1) % 3]);
                        if (seen.Add(((long)a << 32) | (uint)b))
                            segs.Add(new[] { proj.ToScreen(f.Vertices[a]), proj.ToScreen(f.Vertices[b]) });
                    }
            }
            strokes.Add(() => { using (var pen = new Pen(color, 1)) foreach (PointF[] s in segs) g.DrawLine(pen, s[0], s[1]); });
        }

        public void DrawPoint(Point3d point, PointStyle style, int radius, Color color)
        {
            PointF p = proj.ToScreen(point);
            float r = Math.Max(1, radius);
            var box = new RectangleF(p.X - r, p.Y - r, 2 * r, 2 * r);
            strokes.Add(() =>
            {
                using (var pen = new Pen(color, 1))
                using (var brush = new SolidBrush(color))
                {
                    if (style == PointStyle.X) { g.DrawLine(pen, box.Left, box.Top, box.Right, box.Bottom); g.DrawLine(pen, box.Left, box.Bottom, box.Right, box.Top); }
                    else if (style == PointStyle.ControlPoint) g.DrawRectangle(pen, box.X, box.Y, box.Width, box.Height);
                    else if (style >= PointStyle.RoundSimple) g.FillEllipse(brush, box);
                    else g.FillRectangle(brush, box);
                }
            });
        }

        /// <summary>
        /// Filled triangles in the material's colour, lit by the triangle's normal (both sides),
        /// Transparency 0 opaque .. 1 invisible.
        /// </summary>
        public void DrawBrepShaded(Brep brep, DisplayMaterial material)
        {
            if (brep == null || material == null) return;
            int alpha = (int)Math.Round(255 * (1 - Math.Max(0, Math.Min(1, material.Transparency))));
            if (alpha == 0) return;
            Color c = material.Diffuse;
            foreach (Point3d[] t in brep.AllTriangles())
            {
                Vector3d n = Vector3d.CrossProduct(t[1] - t[0], t[2] - t[0]);
                if (!n.Unitize()) continue;
                double light = 0.35 + 0.65 * Math.Abs(n * proj.Light);
                AddFill(t, Color.FromArgb(alpha, (int)(c.R * light), (int)(c.G * light), (int)(c.B * light)));
            }
        }

        /// <summary>Each triangle filled with the mean of its vertex colours (grey without colours).</summary>
        public void DrawMeshFalseColors(Mesh mesh)
        {
            if (mesh == null) return;
            bool colored = mesh.VertexColors.Count == mesh.Vertices.Count;
            foreach (int[] t in mesh.Triangles)
            {
                Color c = Color.Gray;
                if (colored)
                {
                    Color a = mesh.VertexColors[t[0]], b = mesh.VertexColors[t[1]], d = mesh.VertexColors[t[2]];
                    c = Color.FromArgb((a.A + b.A + d.A) / 3, (a.R + b.R + d.R) / 3, (a.G + b.G + d.G) / 3, (a.B + b.B + d.B) / 3);
                }
                AddFill(new[] { mesh.Vertices[t[0]], mesh.Vertices[t[1]], mesh.Vertices[t[2]] }, c);
            }
        }

        /// <summary>A filled round rectangle with the text, centred on the point.</summary>
        public void DrawDot(Point3d worldPosition, string text, Color dotColor, Color textColor)
        {
            PointF p = proj.ToScreen(worldPosition);
            text = text ?? "";
            strokes.Add(() =>
            {
                using (var font = new Font(FontFamily.GenericSansSerif, 8f))
                using (var back = new SolidBrush(dotColor))
                using (var fore = new SolidBrush(textColor))
                using (var path = new System.Drawing.Drawing2D.GraphicsPath())
                {
                    SizeF s = g.MeasureString(text, font);
                    float w = Math.Max(s.Width + 6, s.Height + 2), h = s.Height + 2, d = h;
                    float x = p.X - w / 2, y = p.Y - h / 2;
                    path.AddArc(x, y, d, d, 90, 180);
                    path.AddArc(x + w - d, y, d, d, 270, 180);
                    path.CloseFigure();
                    g.FillPath(back, path);
                    g.DrawString(text, font, fore, p.X - s.Width / 2, p.Y - s.Height / 2);
                }
            });
        }

        void AddFill(Point3d[] t, Color c)
        {
            if (c.A == 0) return;
            fills.Add(Tuple.Create(proj.Depth(t[0]) + proj.Depth(t[1]) + proj.Depth(t[2]), t.Select(proj.ToScreen).ToArray(), c));
        }

        /// <summary>Paints the gathered triangles far to near, then the lines, points and dots.</summary>
        internal void Flush()
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            foreach (var f in fills.OrderByDescending(f => f.Item1))
                using (var brush = new SolidBrush(f.Item3)) g.FillPolygon(brush, f.Item2);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            foreach (Action a in strokes) a();
            fills.Clear();
            strokes.Clear();
        }
    }

    /// <summary>
    /// Orthographic projection looking from aft, starboard and above (the bow on +X, port on +Y),
    /// fitted to a box with a margin.
    /// </summary>
    internal class Projection
    {
        static readonly Vector3d dir = Unit(new Vector3d(1, 1.4, -0.8));      // from the eye into the scene
        static readonly Vector3d right = Unit(Vector3d.CrossProduct(dir, Vector3d.ZAxis));
        static readonly Vector3d up = Unit(Vector3d.CrossProduct(right, dir));
        internal readonly Vector3d Light = Unit(dir + right * -0.3 - up * 0.5);
        readonly double scale, cx, cy, width, height;

        internal Projection(BoundingBox box, Size size, int margin)
        {
            width = size.Width; height = size.Height;
            if (!box.IsValid) box = new BoundingBox(new Point3d(-1, -1, -1), new Point3d(1, 1, 1));
            double u0 = double.MaxValue, u1 = double.MinValue, v0 = double.MaxValue, v1 = double.MinValue;
            foreach (Point3d p in box.GetCorners())
            {
                Vector3d q = new Vector3d(p);
                u0 = Math.Min(u0, q * right); u1 = Math.Max(u1, q * right);
                v0 = Math.Min(v0, q * up); v1 = Math.Max(v1, q * up);
            }
            double span = Math.Max(Math.Max(u1 - u0, v1 - v0), 1e-9);
            scale = Math.Min((width - 2 * margin) / Math.Max(u1 - u0, span * 1e-3), (height - 2 * margin) / Math.Max(v1 - v0, span * 1e-3));
            if (scale <= 0 || double.IsNaN(scale) || double.IsInfinity(scale)) scale = 1;
            cx = (u0 + u1) / 2; cy = (v0 + v1) / 2;
        }

        static Vector3d Unit(Vector3d v) { v.Unitize(); return v; }

        internal PointF ToScreen(Point3d p)
        {
            Vector3d q = new Vector3d(p);
            return new PointF((float)(width / 2 + (q * right - cx) * scale), (float)(height / 2 - (q * up - cy) * scale));
        }

        /// <summary>Distance along the view direction: larger is farther.</summary>
        internal double Depth(Point3d p) { return new Vector3d(p) * dir; }
    }

    /// <summary>The view: a picture redrawn from the enabled conduits and the document's objects.</summary>
    public class RhinoView
    {
        readonly RhinoDoc doc;
        Bitmap picture;

        internal RhinoView(RhinoDoc doc) { this.doc = doc; }

        /// <summary>Raised after each redraw, so a window can show the new picture.</summary>
        public event EventHandler Redrawn;

        public Size Size { get; set; } = new Size(800, 600);

        /// <summary>A copy of the last picture; the view is drawn first if it never was.</summary>
        public Bitmap CaptureToBitmap()
        {
            if (picture == null) Redraw();
            return new Bitmap(picture);
        }

        /// <summary>
        /// Draws the picture at once: the enabled conduits' boxes and the document's objects frame
        /// it, then the document's objects and each conduit's foreground are drawn. UI thread only.
        /// </summary>
        internal void Redraw()
        {
            DisplayConduit[] conduits;
            lock (DisplayConduit.All) conduits = DisplayConduit.All.ToArray();
            var e = new CalculateBoundingBoxEventArgs();
            foreach (DisplayConduit c in conduits)
            {
                c.OnCalculateBoundingBox(e);
                c.OnCalculateBoundingBoxZoomExtents(e);
            }
            foreach (RhinoObject o in doc.Objects)
                if (o.Geometry != null) e.IncludeBoundingBox(o.Geometry.GetBoundingBox(false));

            Size size = new Size(Math.Max(1, Size.Width), Math.Max(1, Size.Height));
            if (picture == null || picture.Size != size)
            {
                picture?.Dispose();
                picture = new Bitmap(size.Width, size.Height);
            }
            using (Graphics g = Graphics.FromImage(picture))
            {
                g.Clear(Color.FromArgb(230, 230, 230));
                var display = new DisplayPipeline(g, new Projection(e.Box, size, 20));
                foreach (RhinoObject o in doc.Objects) DrawObject(display, o.Geometry);
                var args = new DrawEventArgs(display);
                foreach (DisplayConduit c in conduits) c.OnDrawForeground(args);
                display.Flush();
            }
            Redrawn?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>A document object: curves black, breps and surfaces shaded grey.</summary>
        static void DrawObject(DisplayPipeline display, GeometryBase geometry)
        {
            switch (geometry)
            {
                case Curve c: display.DrawCurve(c, Color.Black, 1); break;
                case Surface s: display.DrawBrepShaded(s.ToBrep(), new DisplayMaterial(Color.Gray, 0)); break;
                case Brep b: display.DrawBrepShaded(b, new DisplayMaterial(Color.Gray, 0)); break;
                case Mesh m: display.DrawMeshFalseColors(m); break;
                case Rhino.Geometry.Point p: display.DrawPoint(p.Location, PointStyle.Simple, 3, Color.Black); break;
                case TextDot d: display.DrawDot(d.Point, d.Text, Color.White, Color.Black); break;
            }
        }
    }
}
