namespace paraCraft2
{
    using System.Collections.Generic;
    using System.Drawing;
    using Rhino.Display;
    using Rhino.DocObjects;
    using Rhino.Geometry;

    /// <summary>
    /// Display attributes of one preview item, taken from document object attributes. The
    /// conduit reads the colour source, layer and colour, and the drawing settings below.
    /// </summary>
    public class PreviewAttributes
    {
        public PreviewAttributes(ObjectAttributes attributes)
        {
            ColorSource = attributes.ColorSource;
            ObjectColor = attributes.ObjectColor;
            LayerIndex = attributes.LayerIndex;
        }

        public ObjectColorSource ColorSource { get; set; }
        public Color ObjectColor { get; set; }
        public int LayerIndex { get; set; }
        public double Transparency { get; set; }
        public int CurveThickness { get; set; } = 1;
        public int WireDensity { get; set; } = 1;
        public PointStyle PointStyle { get; set; } = PointStyle.Simple;
        public int PointPixels { get; set; } = 3;
        public Color TextColor { get; set; } = Color.Black;
    }

    public static class GeometryExtensions
    {
        /// <summary>
        /// The box around every item; an empty collection gives an invalid (empty) box.
        /// </summary>
        public static BoundingBox GetBoundingBox(this IEnumerable<GeometryBase> geometry, bool accurate)
        {
            BoundingBox box = BoundingBox.Empty;
            foreach (GeometryBase g in geometry)
                if (g != null)
                    box.Union(g.GetBoundingBox(accurate));
            return box;
        }
    }
}
