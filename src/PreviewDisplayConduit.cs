/*
 * Keeps a map from geometry to preview attributes and draws every entry in the viewport
 * foreground, with their bounding box included in view and zoom-extents calculations. Add,
 * AddRange, Remove, RemoveRange and Clear only change the map; the screen updates on RedrawViews
 * or Rhino's own redraw. The constructor enables the conduit and subscribes to the static
 * layer-table event to follow current-layer changes; Dispose disables it, unsubscribes, empties
 * the map and redraws.
 */
namespace paraCraft2
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Rhino;
    using Rhino.Display;
    using Rhino.Geometry;
    using Rhino.DocObjects;
    using System.Drawing;

    /// <summary>
    /// Handles drawing of preview objects in the Rhino Display.
    /// </summary>

    public class PreviewDisplayConduit : DisplayConduit, IDisposable
    {
        protected RhinoDoc _doc;
        /// <summary>
        /// One attribute object may be the value of many keys, since AddRange assigns the same
        /// instance to every item, so changing it affects them all.
        /// </summary>
        private readonly IDictionary<GeometryBase, PreviewAttributes> _dict = new Dictionary<GeometryBase, PreviewAttributes>();

        public PreviewDisplayConduit(RhinoDoc doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }
            _doc = doc;
            // A static event holds this handler, and through it the conduit, until Dispose removes
            // it.
            RhinoDoc.LayerTableEvent += this.OnLayerEvent;
            Enabled = true;
        }

        private void OnLayerEvent(object sender, Rhino.DocObjects.Tables.LayerTableEventArgs e)
        {
            // Only a current-layer change with both states present is handled: with OldState index
            // 2 and NewState index 5, every entry on 2 moves to 5, then the views redraw.
            if (e.EventType == Rhino.DocObjects.Tables.LayerTableEventType.Current && e.OldState != null && e.NewState != null)
            {
                int old_index = e.OldState.LayerIndex;
                int new_index = e.NewState.LayerIndex;
                foreach (PreviewAttributes attr in _dict.Values.Where(attr => attr.LayerIndex == old_index))
                {
                    attr.LayerIndex = new_index;
                }
                _doc.Views.Redraw();
            }
        }
        /// <summary>
        /// Redraws all the viewports in the Rhino document.
        /// </summary>
        public void RedrawViews()
        {
            this._doc.Views.Redraw();
        }

        /// <summary>
        /// Adds an IEnumerable of geometry with attributes to the preview
        /// </summary>
        public void AddRange(IEnumerable<GeometryBase> geos, PreviewAttributes attr)
        {
            if (geos == null)
            {
                throw new ArgumentNullException("geos");
            }
            if (attr == null)
            {
                throw new ArgumentNullException("attr");
            }
            // Null items are skipped silently, and a key already present gets the new attributes
            // instead of throwing.
            foreach (var g in geos.Where(g => g != null))
            {
                if (_dict.ContainsKey(g))
                {
                    _dict[g] = attr;
                }
                else
                {
                    _dict.Add(g, attr);
                }
            }
        }

        public void Add(GeometryBase geo, PreviewAttributes attr)
        {
            if (geo == null)
            {
                throw new ArgumentNullException("geo");
            }
            if (attr == null)
            {
                throw new ArgumentNullException("attr");
            }
            // Replaces the attributes of an existing key, where Dictionary.Add alone would throw
            // on the duplicate.
            if (_dict.ContainsKey(geo))
            {
                _dict[geo] = attr;
            }
            else
            {
                _dict.Add(geo, attr);
            }
        }
        /// <summary>
        /// tries to remove the given geometry from the preview
        /// </summary>
        public bool Remove(GeometryBase geo)
        {
            if (geo == null) throw new ArgumentNullException("geo");
            return _dict.Remove(geo);
        }

        /// <summary>
        /// tries to remove an IEnumerable of geometry from the preview
        /// </summary>
        public bool RemoveRange(IEnumerable<GeometryBase> geos)
        {
            if (geos == null) throw new ArgumentNullException("geos");
            // All stops at the first null or absent item: for [a, b, c] with b absent, a is
            // removed, c stays and the result is false; it is true only when every item was
            // removed.
            return geos.All(g => g != null && _dict.Remove(g));
        }

        /// <summary>
        /// Removes all stored geometry from the preview
        /// </summary>
        public void Clear()
        {
            if (_dict != null)
            {
                _dict.Clear();
            }
        }

        /// <summary>
        /// Calculate bounding box of objects in the dictionary of preview meshes.
        /// </summary>
        protected override void CalculateBoundingBox(CalculateBoundingBoxEventArgs e)
        {
            if (_dict != null)
            {
                // Adding the stored geometry's box makes the view's extents take the preview items
                // into account.
                e.IncludeBoundingBox(_dict.Keys.GetBoundingBox(false));                
            }
            base.CalculateBoundingBox(e);
        }

        /// <summary>
        /// Calculate bounding box of objects for ZoomBoundingBox.
        /// </summary>
        protected override void CalculateBoundingBoxZoomExtents(CalculateBoundingBoxEventArgs e)
        {
            if (_dict != null)
            {
                e.IncludeBoundingBox(_dict.Keys.GetBoundingBox(false));
            }
            base.CalculateBoundingBoxZoomExtents(e);
        }

        /// <summary>
        /// Draws all stored item with display attributes
        /// </summary>
        protected override void DrawForeground(Rhino.Display.DrawEventArgs e)
        {
            try
            {
                if (_dict != null)
                {
                    foreach (var kvp in _dict)
                    {
                        GeometryBase g = kvp.Key;
                        PreviewAttributes attr = kvp.Value;

                        // Red stays the colour when the source is neither layer nor object, or
                        // when the layer index is negative.
                        Color objectColor = Color.Red;
                        switch (attr.ColorSource)
                        {
                            case ObjectColorSource.ColorFromLayer:
                                if (attr.LayerIndex >= 0)
                                    objectColor = _doc.Layers[attr.LayerIndex].Color;
                                break;
                            case ObjectColorSource.ColorFromObject:
                                objectColor = attr.ObjectColor;
                                break;
                        }
                        if (g == null)
                            continue;
                        bool rc = false;
                        // rc lets only the first matching branch draw; BrepFace is tested before
                        // Surface because a BrepFace is also a Surface and would otherwise take
                        // the Surface branch.
                        if (g is Curve curve)
                        {
                            rc = true;
                            e.Display.DrawCurve(curve, objectColor, attr.CurveThickness);
                        }
                        if (!rc && g is BrepFace face)
                        {
                            rc = true;
                            // A face is drawn as the wires of a duplicated single-face Brep.
                            e.Display.DrawBrepWires(face.DuplicateFace(false), objectColor, attr.WireDensity);
                        }
                        if (!rc && g is Surface surface)
                        {
                            rc = true;
                            e.Display.DrawBrepWires(surface.ToBrep(), objectColor, attr.WireDensity);
                        }
                        if (!rc && g is Rhino.Geometry.Point geoPt)
                        {
                            rc = true;
                            e.Display.DrawPoint(geoPt.Location, attr.PointStyle, attr.PointPixels, objectColor);
                        }
                        if (!rc && g is Brep brep)
                        {
                            rc = true;
                            try
                            {
                                // Shaded Breps use ObjectColor and Transparency whatever the
                                // colour source, and a failure here skips only this Brep.
                                e.Display.DrawBrepShaded(brep, new DisplayMaterial(attr.ObjectColor, attr.Transparency));
                            }
                            catch { }
                        }
                        if (!rc && g is Mesh mesh)
                        {
                            try
                            {
                                // Meshes draw with their vertex colours rather than the resolved
                                // colour; a failure skips only this mesh.
                                e.Display.DrawMeshFalseColors(mesh);
                            }
                            catch { }
                        }
                        if (!rc && g is TextDot textdot)
                        {
                            // A text dot uses the resolved colour for its fill and TextColor for
                            // its text; geometry matching no branch draws nothing.
                            e.Display.DrawDot(textdot.Point, textdot.Text, objectColor, attr.TextColor);
                        }
                    }
                }
                // An exception outside the per-item guards skips the remaining items and this base
                // call for the frame without reaching Rhino.
                base.DrawForeground(e);
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            // Must run before the conduit is dropped, since it ends drawing and releases the
            // static event subscription; the redraw clears the last preview from the screen.
            Enabled = false;
            RhinoDoc.LayerTableEvent -= this.OnLayerEvent;
            _dict.Clear();
            _doc.Views.Redraw();
        }
    }
}
