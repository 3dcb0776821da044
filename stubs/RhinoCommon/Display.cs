// STAND-IN for RhinoCommon's display (Rhino.Display): conduits, the display pipeline and a view
// that draws a plain projected picture. See README.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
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
        public bool Enabled
        {
            set
            {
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
    /// Draws geometry into the view's picture through a fixed orthographic projection. What is
    /// asked for is gathered and painted when the frame ends: triangles into a depth buffer (the
    /// opaque ones first, then the transparent ones far to near), then lines, points and dots
    /// over them in the order they were asked for.
    /// </summary>
    public class DisplayPipeline
    {
        class Fill { public PointF[] P; public double[] Z; public Color C; }

        readonly Projection proj;
        readonly List<Fill> fills = new List<Fill>();
        readonly List<Action<Graphics>> strokes = new List<Action<Graphics>>();

        internal DisplayPipeline(Projection proj) { this.proj = proj; }

        public void DrawCurve(Curve curve, Color color, int thickness)
        {
            if (curve == null || curve.Points.Count < 2) return;
            PointF[] pts = curve.Points.Select(proj.ToScreen).ToArray();
            strokes.Add(g => { using (var pen = new Pen(color, Math.Max(1, thickness))) g.DrawLines(pen, pts); });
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
            strokes.Add(g => { using (var pen = new Pen(color, 1)) foreach (PointF[] s in segs) g.DrawLine(pen, s[0], s[1]); });
        }

        public void DrawPoint(Point3d point, PointStyle style, int radius, Color color)
        {
            PointF p = proj.ToScreen(point);
            float r = Math.Max(1, radius);
            var box = new RectangleF(p.X - r, p.Y - r, 2 * r, 2 * r);
            strokes.Add(g =>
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
                int M(Func<Color, int> k) => colored ? t.Sum(i => k(mesh.VertexColors[i])) / 3 : k(Color.Gray);
                AddFill(t.Select(i => mesh.Vertices[i]).ToArray(), Color.FromArgb(M(c => c.A), M(c => c.R), M(c => c.G), M(c => c.B)));
            }
        }

        /// <summary>A filled round rectangle with the text, centred on the point.</summary>
        public void DrawDot(Point3d worldPosition, string text, Color dotColor, Color textColor)
        {
            PointF p = proj.ToScreen(worldPosition);
            text = text ?? "";
            strokes.Add(g =>
            {
                using (var font = new Font(FontFamily.GenericSansSerif, 8f))
                using (var back = new SolidBrush(dotColor))
                using (var fore = new SolidBrush(textColor))
                using (var path = new GraphicsPath())
                {
                    SizeF s = g.MeasureString(text, font);
                    float w = Math.Max(s.Width + 6, s.Height + 2), h = s.Height + 2;
                    float x = p.X - w / 2, y = p.Y - h / 2;
                    path.AddArc(x, y, h, h, 90, 180);
                    path.AddArc(x + w - h, y, h, h, 270, 180);
                    path.CloseFigure();
                    g.FillPath(back, path);
                    g.DrawString(text, font, fore, p.X - s.Width / 2, p.Y - s.Height / 2);
                }
            });
        }

        void AddFill(Point3d[] t, Color c)
        {
            if (c.A > 0) fills.Add(new Fill { P = t.Select(proj.ToScreen).ToArray(), Z = t.Select(proj.Depth).ToArray(), C = c });
        }

        /// <summary>Paints the background and what was gathered onto the picture.</summary>
        internal void Flush(Bitmap picture, Color background)
        {
            int w = picture.Width, h = picture.Height;
            var px = Enumerable.Repeat(background.ToArgb(), w * h).ToArray();
            var depth = Enumerable.Repeat(double.PositiveInfinity, w * h).ToArray();
            foreach (Fill f in fills.Where(f => f.C.A == 255)) Raster(f, px, depth, w, h);
            foreach (Fill f in fills.Where(f => f.C.A < 255).OrderByDescending(f => f.Z.Sum())) Raster(f, px, depth, w, h);
            BitmapData data = picture.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            System.Runtime.InteropServices.Marshal.Copy(px, 0, data.Scan0, px.Length);
            picture.UnlockBits(data);
            using (Graphics g = Graphics.FromImage(picture))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                foreach (var a in strokes) a(g);
            }
            fills.Clear();
            strokes.Clear();
        }

        /// <summary>
        /// Fills the pixels whose centres lie in the triangle (edges included, so neighbours leave
        /// no holes) and are not behind what is there; an opaque triangle writes its depth, a
        /// transparent one blends. On a tie the later triangle wins.
        /// </summary>
        static void Raster(Fill f, int[] px, double[] depth, int w, int h)
        {
            double ax = f.P[0].X, ay = f.P[0].Y, bx = f.P[1].X, by = f.P[1].Y, cx = f.P[2].X, cy = f.P[2].Y;
            double area = (bx - ax) * (cy - ay) - (by - ay) * (cx - ax);
            if (Math.Abs(area) < 1e-9) return;
            int x0 = Math.Max(0, (int)Math.Min(ax, Math.Min(bx, cx))), x1 = Math.Min(w - 1, (int)Math.Max(ax, Math.Max(bx, cx)));
            int y0 = Math.Max(0, (int)Math.Min(ay, Math.Min(by, cy))), y1 = Math.Min(h - 1, (int)Math.Max(ay, Math.Max(by, cy)));
            // Barycentric weights of a and b are linear in the pixel centre: w = w(x0) + x * step.
            double dax = (by - cy) / area, dbx = (cy - ay) / area;
            double za = f.Z[0], zb = f.Z[1], zc = f.Z[2], e = -1e-6;
            int argb = f.C.ToArgb(), cr = f.C.R, cg = f.C.G, cb = f.C.B;
            bool opaque = f.C.A == 255;
            double al = f.C.A / 255.0;
            for (int y = y0; y <= y1; y++)
            {
                double X = x0 + 0.5, Y = y + 0.5;
                double wa = ((bx - X) * (cy - Y) - (by - Y) * (cx - X)) / area;
                double wb = ((cx - X) * (ay - Y) - (cy - Y) * (ax - X)) / area;
                bool inside = false;
                for (int x = x0, i = y * w + x0; x <= x1; x++, i++, wa += dax, wb += dbx)
                {
                    double wc = 1 - wa - wb;
                    if (wa < e || wb < e || wc < e) { if (inside) break; continue; }
                    inside = true;
                    double z = wa * za + wb * zb + wc * zc;
                    if (z > depth[i]) continue;
                    if (opaque) { depth[i] = z; px[i] = argb; continue; }
                    int o = px[i], r = (o >> 16) & 255, g = (o >> 8) & 255, b = o & 255;
                    px[i] = (255 << 24) | ((int)(r + (cr - r) * al) << 16) | ((int)(g + (cg - g) * al) << 8) | (int)(b + (cb - b) * al);
                }
            }
        }
    }

    /// <summary>
    /// Orthographic projection looking from aft, port and above (the bow on +X, port on +Y, the
    /// side the plug-in models), fitted to a box with a margin.
    /// </summary>
    internal class Projection
    {
        static readonly Vector3d dir = Unit(new Vector3d(1, -1.4, -0.8));      // from the eye into the scene
        static readonly Vector3d right = Unit(Vector3d.CrossProduct(dir, Vector3d.ZAxis));
        static readonly Vector3d up = Unit(Vector3d.CrossProduct(right, dir));
        internal readonly Vector3d Light = Unit(dir - right * 0.3 - up * 0.5);
        readonly double scale = 1, cx, cy, width, height;

        internal Projection(BoundingBox box, Size size, int margin)
        {
            width = size.Width; height = size.Height;
            if (!box.IsValid) return;
            double u0 = double.MaxValue, u1 = double.MinValue, v0 = double.MaxValue, v1 = double.MinValue;
            foreach (Point3d p in box.GetCorners())
            {
                Vector3d q = new Vector3d(p);
                u0 = Math.Min(u0, q * right); u1 = Math.Max(u1, q * right);
                v0 = Math.Min(v0, q * up); v1 = Math.Max(v1, q * up);
            }
            cx = (u0 + u1) / 2; cy = (v0 + v1) / 2;
            double s = Math.Min((width - 2 * margin) / (u1 - u0), (height - 2 * margin) / (v1 - v0));
            if (s > 0 && !double.IsInfinity(s)) scale = s;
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
            var display = new DisplayPipeline(new Projection(e.Box, size, 20));
            foreach (RhinoObject o in doc.Objects) DrawObject(display, o.Geometry);
            var args = new DrawEventArgs(display);
            foreach (DisplayConduit c in conduits) c.OnDrawForeground(args);
            display.Flush(picture, Color.FromArgb(230, 230, 230));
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
