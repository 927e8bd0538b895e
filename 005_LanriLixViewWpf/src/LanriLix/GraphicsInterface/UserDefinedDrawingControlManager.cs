/*
 * Keeps a dictionary of named overlay drawables and at most one grip overlay. Each overlay is
 * added to the view on first use and erased on delete. The public Add methods turn the caller's
 * geometry into point lists, which UserDefinedDrawingControl draws as connected world lines, or
 * into text records. That geometry may be point arrays, HmGeometry shapes, the curves of a drawing
 * file or an image frame. Each change to geometry or grips invalidates the device so the view
 * redraws. Shapes keep a layer name so they can later be removed by layer.
 */
using HmGeometry;
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;

namespace LanriLix.GraphicsInterface
{
    /// <summary>
    /// The overlay drawings of HmGraphics: named overlays of lines, polylines, circles, polygons, texts and images drawn over the drawing
    /// (not stored in it), and one grip overlay whose points the user edits.
    /// </summary>
    public class UserDefinedDrawingControlManager
    {
        private readonly Teigha.GraphicsSystem.View view;
        private readonly LayoutHelperDevice device;
        private readonly DravoTo document;
        /// <summary>
        /// Overlay names are compared with the default ordinal, case-sensitive string comparer.
        /// </summary>
        private readonly Dictionary<string, UserDefinedDrawingControl> controls = new Dictionary<string, UserDefinedDrawingControl>();

        public UserDefinedDrawingControlManager(Teigha.GraphicsSystem.View view, LayoutHelperDevice device, DravoTo document)
        {
            this.view = view;
            this.device = device;
            this.document = document;
        }

        /// <summary>The grip overlay, when one was added.</summary>
        public UserDefinedGripDrawingControl GripControl { get; private set; }

        #region grip overlay
        /// <summary>Adds the grip overlay (replacing the one there was) as a <paramref name="drawingControlType"/>, by default a UserDefinedGripDrawingControl.</summary>
        public void AddGripControl(DravoTo document, HmEditor editor, UserDefinedGripControlSettings settings, Type drawingControlType)
        {
            // Any earlier grip overlay is removed first, so only one exists at a time.
            DeleteGripControl();
            Type type = drawingControlType ?? typeof(UserDefinedGripDrawingControl);
            // CreateInstance needs a public or non-public constructor taking (device, database,
            // editor, settings); the cast throws if the type does not derive from
            // UserDefinedGripDrawingControl. A null document falls back to the manager's own.
            GripControl = (UserDefinedGripDrawingControl)Activator.CreateInstance(type,
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null,
                new object[] { device, (document ?? this.document).GetDatabase(), editor, settings }, null);
            view.Add(GripControl);
            device.Invalidate();
        }

        public void DeleteGripControl()
        {
            if (GripControl == null)
            {
                return;
            }

            // Mouse events are detached before the erase and dispose, so no handler runs on a
            // disposed grip overlay.
            GripControl.RemoveMouseEvents();
            view.Erase(GripControl);
            GripControl.Dispose();
            GripControl = null;
            device.Invalidate();
        }

        public void AddGripPoints(List<HmPoint3D> points)
        {
            // Each point becomes a grip with the OverlayGripPoint defaults: color 4, half size
            // 0.5, movable and selectable.
            AddGripPoints(points.Select(p => new OverlayGripPoint(view, p)).ToList());
        }

        public void AddGripPoints(List<OverlayGripPoint> points)
        {
            // Without a grip overlay the points are dropped.
            if (GripControl == null)
            {
                return;
            }

            GripControl.SetGrips(points);
            device.Invalidate();
        }
        #endregion

        #region named overlays
        public bool ContainsKey(string key) => controls.ContainsKey(key);

        /// <summary>Adds an empty overlay named <paramref name="key"/> (an existing one is kept).</summary>
        public void AddControl(string key, DravoTo document = null)
        {
            // An existing overlay is left as it is, and no redraw is requested.
            Get(key);
        }

        private UserDefinedDrawingControl Get(string key)
        {
            // Every add goes through here, so adding geometry under an unknown name creates that
            // overlay.
            if (!controls.TryGetValue(key, out UserDefinedDrawingControl control))
            {
                control = new UserDefinedDrawingControl(device);
                controls.Add(key, control);
                view.Add(control);
            }

            return control;
        }

        public void DeleteControl(string key)
        {
            if (controls.TryGetValue(key, out UserDefinedDrawingControl control))
            {
                // The overlay is erased from the view before it is disposed; an unknown name is
                // ignored.
                view.Erase(control);
                control.Dispose();
                controls.Remove(key);
                device.Invalidate();
            }
        }

        public void DeleteControl(List<string> keys)
        {
            foreach (string key in keys)
            {
                DeleteControl(key);
            }
        }

        public void DeleteAllControl()
        {
            // The keys are copied because DeleteControl removes entries, and changing a Dictionary
            // while enumerating it throws.
            DeleteControl(controls.Keys.ToList());
            DeleteGripControl();
        }

        private void AddShape(string key, Point3dCollection points, bool closed, short colorIndex, string layer, LineWeight lineWeight)
        {
            // A null layer is stored as "", so it is matched later by RemoveEntityLayer with "".
            Get(key).Shapes.Add(new UserDefinedDrawingControl.Shape { Points = points, Closed = closed, ColorIndex = colorIndex, Layer = layer ?? "", LineWeight = lineWeight });
            device.Invalidate();
        }

        private static Point3dCollection ToPoints(IEnumerable<double[]> points)
        {
            Point3dCollection result = new Point3dCollection();
            foreach (double[] p in points)
            {
                // Arrays with two values get Z = 0; arrays with fewer than two throw.
                result.Add(new Point3d(p[0], p[1], p.Length > 2 ? p[2] : 0));
            }

            return result;
        }

        public void AddControlLine(string key, List<double[]> points, short colorIndex)
        {
            // Lines from arrays are open, on layer "" and at width00.
            AddShape(key, ToPoints(points), false, colorIndex, "", LineWeight.width00);
        }

        public void AddControlLines(string key, List<List<double[]>> lines, short colorIndex)
        {
            foreach (List<double[]> points in lines)
            {
                // Each inner list becomes its own open shape, so no line joins one list to the
                // next.
                AddControlLine(key, points, colorIndex);
            }
        }

        public void AddControlLine3D(string key, HmLine3D line, short colorIndex, string layer, LineWeight lineWeight)
        {
            AddShape(key, new Point3dCollection(new[] { ToPoint(line.StartPoint), ToPoint(line.EndPoint) }), false, colorIndex, layer, lineWeight);
        }

        public void AddControlPolyline(string key, HmPolyline2D polyline, short colorIndex, string layer, LineWeight lineWeight)
        {
            Point3dCollection points = new Point3dCollection();
            for (int i = 0; i < polyline.SegmentCount; i++)
            {
                // A straight segment (bulge 0) adds only its start point; an arc adds 16 points,
                // e.g. segment 2 at parameters 2, 2.0625 … 2.9375.
                int steps = polyline.GetBulge(i) == 0 ? 1 : 16;
                for (int k = 0; k < steps; k++)
                {
                    HmPoint2D p = polyline.Point2DByParameter(i + (double)k / steps, 0);
                    points.Add(new Point3d(p.X, p.Y, polyline.Elevation));
                }
            }

            // The loop adds only segment starts, so an open polyline needs its end point added. A
            // closed one gets its last edge from the Closed flag.
            if (!polyline.Closed && polyline.VertexCount > 0)
            {
                points.Add(new Point3d(polyline.EndPoint.X, polyline.EndPoint.Y, polyline.Elevation));
            }

            AddShape(key, points, polyline.Closed, colorIndex, layer, lineWeight);
        }

        public void AddControlCircle(string key, HmCircle3D circle, short colorIndex, string layer, LineWeight lineWeight)
        {
            Point3dCollection points = new Point3dCollection();
            // 64 points 5.625° apart, all at the center's Z, closed into a ring.
            for (int k = 0; k < 64; k++)
            {
                double angle = 2 * Math.PI * k / 64;
                points.Add(new Point3d(circle.Center.X + circle.Radius * Math.Cos(angle), circle.Center.Y + circle.Radius * Math.Sin(angle), circle.Center.Z));
            }

            AddShape(key, points, true, colorIndex, layer, lineWeight);
        }

        public void AddPolygon(string key, HmPolyline3D polyline, short colorIndex, string layer, LineWeight lineWeight)
        {
            AddShape(key, new Point3dCollection(polyline.Vertices.Select(ToPoint).ToArray()), true, colorIndex, layer, lineWeight);
        }

        public void AddPolygon(string key, HmPolygon3D polygon, short colorIndex, string layer, LineWeight lineWeight)
        {
            AddShape(key, new Point3dCollection(polygon.Vertices.Select(ToPoint).ToArray()), true, colorIndex, layer, lineWeight);
        }

        /// <summary>Adds the lines, polylines and circles of the model space of the drawing file <paramref name="dwgName"/>.</summary>
        public void AddControlLinesFromDwg(string key, string dwgName)
        {
            // The file is read into a separate database that is disposed afterwards, so the
            // overlay keeps only the sampled points.
            using (Database database = new Database(false, true))
            {
                database.ReadDwgFile(dwgName, Teigha.DatabaseServices.FileOpenMode.OpenForReadAndAllShare, true, "");
                using (Transaction tr = database.TransactionManager.StartTransaction())
                {
                    BlockTable blocks = (BlockTable)tr.GetObject(database.BlockTableId, OpenMode.ForRead);
                    BlockTableRecord model = (BlockTableRecord)tr.GetObject(blocks[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                    foreach (ObjectId id in model)
                    {
                        // Rays and xlines are skipped because they have no finite end.
                        if (tr.GetObject(id, OpenMode.ForRead) is Curve curve && !(curve is Ray) && !(curve is Xline))
                        {
                            Point3dCollection points = new Point3dCollection();
                            double start = curve.StartParam, end = curve.EndParam;
                            // A line gives 2 points; other curves give 33 points across their
                            // parameter range, e.g. range 0..10 in steps of 0.3125. The range
                            // includes both ends, so a closed curve repeats its first point.
                            int steps = curve is Line ? 1 : 32;
                            for (int k = 0; k <= steps; k++)
                            {
                                points.Add(curve.GetGeCurve().EvaluatePoint(start + (end - start) * k / steps));
                            }

                            // The entity's color index and layer name are kept, so
                            // RemoveEntityLayer can drop one layer of the file.
                            AddShape(key, points, false, (short)curve.ColorIndex, curve.Layer, LineWeight.width00);
                        }
                    }

                    tr.Commit();
                }
            }
        }

        /// <summary>Removes the geometry of overlay <paramref name="key"/> that was added on <paramref name="layer"/>.</summary>
        public void RemoveEntityLayer(string key, string layer)
        {
            if (controls.TryGetValue(key, out UserDefinedDrawingControl control))
            {
                // Layer names must match exactly; texts are not touched.
                control.Shapes.RemoveAll(s => s.Layer == layer);
                device.Invalidate();
            }
        }

        /// <summary>Adds a text at (<paramref name="left"/>, <paramref name="top"/>): world coordinates, or window pixels for a HUD text that stays in place on screen.</summary>
        public void AddControlText(string key, string text, double left, double top, short colorIndex, double fontSize, bool isHUD, double angle)
        {
            Get(key).Texts.Add(new UserDefinedTextData { Text = text, Left = left, Top = top, ColorIndex = colorIndex, FontSize = fontSize, IsHUD = isHUD, Angle = angle });
            device.Invalidate();
        }

        /// <summary>Adds the frame of the image file <paramref name="path"/> placed at (x, y) and scaled, in overlay <paramref name="key"/> (the path when null).</summary>
        public void AddControlImage(string path, string key, double imageX, double imageY, double scaleX, double scaleY)
        {
            int width, height;
            // The image is opened only to read its size and is released at once.
            using (System.Drawing.Image image = System.Drawing.Image.FromFile(path))
            {
                width = image.Width;
                height = image.Height;
            }

            // For example, a 200×100 pixel image scaled 0.5 gives a 100×50 frame, drawn in color 7
            // from (x, y) counterclockwise.
            double w = width * scaleX, h = height * scaleY;
            AddShape(key ?? path, new Point3dCollection(new[] { new Point3d(imageX, imageY, 0), new Point3d(imageX + w, imageY, 0), new Point3d(imageX + w, imageY + h, 0), new Point3d(imageX, imageY + h, 0) }),
                true, 7, "", LineWeight.width00);
        }

        public void RemoveAllGeometry(string key)
        {
            if (controls.TryGetValue(key, out UserDefinedDrawingControl control))
            {
                // The overlay stays registered and in the view, only emptied.
                control.Shapes.Clear();
                control.Texts.Clear();
                device.Invalidate();
            }
        }

        public void RemoveTextGeomentry(string key)
        {
            if (controls.TryGetValue(key, out UserDefinedDrawingControl control))
            {
                // Only texts are cleared; shapes stay.
                control.Texts.Clear();
                device.Invalidate();
            }
        }
        #endregion

        private static Point3d ToPoint(HmPoint3D p) => new Point3d(p.X, p.Y, p.Z);
    }

    /// <summary>One named overlay: its shapes and texts, drawn in the view.</summary>
    public class UserDefinedDrawingControl : DrawableImp
    {
        internal class Shape
        {
            internal Point3dCollection Points;
            internal bool Closed;
            internal short ColorIndex;
            internal string Layer;
            internal LineWeight LineWeight;
        }

        private readonly LayoutHelperDevice device;

        internal UserDefinedDrawingControl(LayoutHelperDevice device)
        {
            this.device = device;
        }

        internal List<Shape> Shapes { get; } = new List<Shape>();

        internal List<UserDefinedTextData> Texts { get; } = new List<UserDefinedTextData>();

        protected override void SubViewportDraw(ViewportDraw vd)
        {
            foreach (Shape shape in Shapes)
            {
                vd.SubEntityTraits.Color = shape.ColorIndex;
                vd.SubEntityTraits.LineWeight = (Teigha.DatabaseServices.LineWeight)(int)shape.LineWeight;
                Point3dCollection points = shape.Points;
                for (int i = 1; i < points.Count; i++)
                {
                    vd.Geometry.WorldLine(points[i - 1], points[i]);
                }

                // The closing edge is added only with more than 2 points, so a closed two-point
                // shape is not drawn twice.
                if (shape.Closed && points.Count > 2)
                {
                    vd.Geometry.WorldLine(points[points.Count - 1], points[0]);
                }
            }

            foreach (UserDefinedTextData text in Texts)
            {
                vd.SubEntityTraits.Color = text.ColorIndex;
                // A HUD text converts its pixel position to world on every draw, so it stays fixed
                // on screen while the view pans or zooms.
                Point3d position = text.IsHUD ? Aux.EyeToWorld(device, text.Left, text.Top, true) : new Point3d(text.Left, text.Top, 0);
                // The HUD height is the world length of FontSize pixels upward from the position,
                // e.g. 12 pixels at 0.5 world units per pixel is 6.
                double height = text.IsHUD ? Aux.EyeToWorld(device, text.Left, text.Top - text.FontSize, true).DistanceTo(position) : text.FontSize;
                // Angle is stored in degrees and converted to radians for the direction.
                Vector3d direction = new Vector3d(Math.Cos(text.Angle.DegToRad()), Math.Sin(text.Angle.DegToRad()), 0);
                vd.Geometry.Text(position, Vector3d.ZAxis, direction, height, 1.0, 0.0, text.Text);
            }
        }
    }
}
