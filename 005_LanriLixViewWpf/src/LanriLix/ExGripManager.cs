/*
 * Keeps grips for the selected entities and turns a grip drag into an edit of the entity. Init
 * stores the device and database and adds a GripsDrawable to the active view, and UpdateSelection
 * fills GripDataDict from GetGrips. OnMouseMove hit-tests the grips in window pixels and sets
 * SnapData. OnMouseDown creates an ExGripDrag and adds it to the view, SetValue moves its
 * DragPoint, and DragFinal removes it and, when applying, edits the entity in a transaction and
 * rebuilds its grips. MoveGrip and the geometry helpers are static, so the drag preview runs the
 * same edit on a clone that DragFinal later applies to the stored entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;

namespace LanriLix
{
    /// <summary>
    /// Grips of the selected entities: shows them, finds the grip under the cursor, and drags a grip to edit its entity (moving a point,
    /// or with <see cref="EditMode"/> adding or removing a polyline vertex or turning a segment between line and arc).
    /// </summary>
    public class ExGripManager
    {
        /// <summary>
        /// Null until Init; HitGrip then finds no grip.
        /// </summary>
        private LayoutHelperDevice device;
        private Database database;
        private GripsDrawable gripsDrawable;
        /// <summary>
        /// The drag in progress, or null; while it is set, OnMouseMove reports a hit without
        /// hit-testing.
        /// </summary>
        private ExGripDrag drag;

        /// <summary>Grip size in window pixels (half the side of the grip box).</summary>
        public int GripSize { get; set; } = 5;

        /// <summary>The grips of each selected entity.</summary>
        public Dictionary<ObjectId, List<ExGripData>> GripDataDict { get; } = new Dictionary<ObjectId, List<ExGripData>>();

        /// <summary>The grip under the cursor (or being dragged).</summary>
        public ExGripData SnapData { get; private set; }

        /// <summary>Set while the PEdit menu of the hovered grip is open.</summary>
        public bool IsHoverMode { get; set; }

        /// <summary>What the next drag of a polyline grip does.</summary>
        public EditMode EditMode { get; set; }

        /// <summary>
        /// Must run before the mouse and drag methods, which use device and database. All grip,
        /// hover and drag state is reset, and a new GripsDrawable is added to the active view so
        /// the grips get painted.
        /// </summary>
        public void Init(LayoutHelperDevice i_device, Model i_model, Database i_database)
        {
            device = i_device;
            database = i_database;
            GripDataDict.Clear();
            SnapData = null;
            drag = null;
            IsHoverMode = false;
            EditMode = EditMode.Default;
            gripsDrawable = new GripsDrawable(this);
            using (Teigha.GraphicsSystem.View view = device.ActiveView)
            {
                view.Add(gripsDrawable);
            }
        }

        /// <summary>Shows the grips of the entities of <paramref name="i_selected"/> and drops those of entities no longer selected; with <paramref name="i_isOnlyHighlight"/> no grips are shown.</summary>
        public void UpdateSelection(ObjectIdCollection i_selected, bool i_isOnlyHighlight = false)
        {
            // A set makes the membership test constant time. Entities that left the selection lose
            // their grips first, without invalidating the device.
            HashSet<ObjectId> selected = new HashSet<ObjectId>(i_selected.Cast<ObjectId>());
            // ToList copies the keys so the dictionary can be changed inside the loop.
            foreach (ObjectId id in GripDataDict.Keys.Where(id => !selected.Contains(id)).ToList())
            {
                RemoveEntityGrips(id, false);
            }

            // Removal above still happens in highlight-only mode or before Init; only the adding
            // of new grips is skipped.
            if (i_isOnlyHighlight || database == null)
            {
                return;
            }

            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in selected)
                {
                    // An entity already in the dictionary keeps its grip list, so its grips are
                    // not rebuilt here; erased ids and objects that are not entities are skipped.
                    if (!id.IsErased && !GripDataDict.ContainsKey(id) && tr.GetObject(id, OpenMode.ForRead) is Entity entity)
                    {
                        GripDataDict.Add(id, GetGrips(entity, id));
                    }
                }

                tr.Commit();
            }
        }

        public void RemoveEntityGrips(ObjectId i_id, bool i_isFireDone)
        {
            GripDataDict.Remove(i_id);
            // SnapData is cleared when it belongs to the removed entity, so the red highlight does
            // not refer to a grip that is no longer listed.
            if (SnapData != null && SnapData.EntityId == i_id)
            {
                SnapData = null;
            }

            if (i_isFireDone)
            {
                device?.Invalidate();
            }
        }

        /// <summary>Drops all grips and the hover state (after the selection was cleared).</summary>
        public void InitilaizeShowGrip()
        {
            GripDataDict.Clear();
            SnapData = null;
            IsHoverMode = false;
            device?.Invalidate();
        }

        /// <summary>
        /// Returns the first grip, in dictionary order, whose window position lies within GripSize
        /// pixels of the point on both axes. With GripSize 5, a grip drawn at (100, 200) is hit by
        /// (104, 196) but not by (106, 200).
        /// </summary>
        private ExGripData HitGrip(int i_x, int i_y)
        {
            if (device == null)
            {
                return null;
            }

            foreach (ExGripData data in GripDataDict.Values.SelectMany(g => g))
            {
                Point3d eye = Aux.WorldToEye(device, data.Point.X, data.Point.Y);
                if (Math.Abs(eye.X - i_x) <= GripSize && Math.Abs(eye.Y - i_y) <= GripSize)
                {
                    return data;
                }
            }

            return null;
        }

        /// <summary>Whether a grip is under the cursor; it becomes <see cref="SnapData"/>.</summary>
        public bool OnMouseMove(int i_x, int i_y)
        {
            // During a drag the grip stays captured, so callers keep treating the cursor as over a
            // grip.
            if (drag != null)
            {
                return true;
            }

            ExGripData hit = HitGrip(i_x, i_y);
            // The device is invalidated only when the hovered grip changes, so the red box moves.
            // Leaving every grip also ends hover mode.
            if (hit != SnapData)
            {
                SnapData = hit;
                if (hit == null)
                {
                    IsHoverMode = false;
                }

                device?.Invalidate();
            }

            return hit != null;
        }

        /// <summary>Starts dragging the grip under the cursor, if there is one.</summary>
        public bool OnMouseDown(int i_x, int i_y)
        {
            ExGripData hit = HitGrip(i_x, i_y);
            if (hit == null)
            {
                return false;
            }

            SnapData = hit;
            // The current EditMode is copied into the drag so the preview matches what DragFinal
            // applies.
            drag = new ExGripDrag(hit) { EditMode = EditMode };
            // Adding the drag to the view makes its SubWorldDraw paint the preview on each redraw.
            using (Teigha.GraphicsSystem.View view = device.ActiveView)
            {
                view.Add(drag);
            }

            return true;
        }

        /// <summary>Moves the dragged grip to <paramref name="i_point"/>.</summary>
        public void SetValue(Point3d i_point)
        {
            if (drag == null)
            {
                return;
            }

            drag.DragPoint = i_point;
            // EditMode is copied again so that a mode chosen during the drag shows up in the
            // preview.
            drag.EditMode = EditMode;
            device.Invalidate();
        }

        /// <summary>Ends the drag; with <paramref name="i_isApply"/> the entity is edited with its grip at <paramref name="i_point"/>.</summary>
        public void DragFinal(Point3d i_point, bool i_isApply)
        {
            if (drag == null)
            {
                return;
            }

            ExGripData data = drag.Data;
            // The preview is erased and disposed before any edit, so it stops drawing whether or
            // not the edit is applied.
            using (Teigha.GraphicsSystem.View view = device.ActiveView)
            {
                view.Erase(drag);
            }

            drag.Dispose();
            drag = null;
            // An applied drag edits the stored entity in a write transaction. Its grips are then
            // rebuilt, because adding or removing vertices changes their count and indices.
            if (i_isApply && !data.EntityId.IsErased)
            {
                using (Transaction tr = database.TransactionManager.StartTransaction())
                {
                    Entity entity = (Entity)tr.GetObject(data.EntityId, OpenMode.ForWrite);
                    MoveGrip(entity, data, i_point, EditMode);
                    GripDataDict[data.EntityId] = GetGrips(entity, data.EntityId);
                    tr.Commit();
                }
            }

            // The edit mode lasts for one drag only; it and the hover state go back to their
            // defaults afterwards.
            EditMode = EditMode.Default;
            IsHoverMode = false;
            SnapData = null;
            device.Invalidate();
        }

        /// <summary>The grips of an entity: polyline vertices and segment midpoints (arc segments: their midpoint on the arc), line ends and middle, circle center and quadrants, arc ends, middle and center, else its position or bounds corner.</summary>
        public static List<ExGripData> GetGrips(Entity i_entity, ObjectId i_id)
        {
            // Index is what MoveGrip switches on: one index per vertex for polylines (each segment
            // grip reuses the index of its first vertex), 0 to 2 for lines, 0 to 3 for arcs and 0
            // to 4 for circles.
            List<ExGripData> grips = new List<ExGripData>();
            switch (i_entity)
            {
                case Polyline polyline:
                    for (int i = 0; i < polyline.NumberOfVertices; i++)
                    {
                        grips.Add(new ExGripData(i_id, i, polyline.GetPoint3dAt(i), GripPointType.VertexPoint));
                    }

                    // A closed polyline has one more segment, from the last vertex back to the
                    // first, hence the modulo below. For example, 4 vertices give 4 segments when
                    // closed and 3 when open.
                    int segments = polyline.Closed ? polyline.NumberOfVertices : polyline.NumberOfVertices - 1;
                    for (int i = 0; i < segments; i++)
                    {
                        double bulge = polyline.GetBulgeAt(i);
                        // Example: a = (0,0), b = (10,0) and bulge 1 give a middle of (5,0) +
                        // (0,-10) · 0.5 = (5,-5), the low point of the half circle; bulge 0 gives
                        // the chord midpoint (5,0).
                        Point3d a = polyline.GetPoint3dAt(i), b = polyline.GetPoint3dAt((i + 1) % polyline.NumberOfVertices);
                        // the middle of the segment: of the chord, moved onto the arc by half the bulge times the chord turned right
                        Point3d middle = a + (b - a) / 2 + new Vector3d(b.Y - a.Y, a.X - b.X, 0) * (bulge / 2);
                        // A nonzero bulge marks the grip as an arc point, which MovePolylineGrip
                        // handles as a change of bulge rather than a shift.
                        grips.Add(new ExGripData(i_id, i, middle, bulge != 0 ? GripPointType.ArcPoint : GripPointType.MidPoint));
                    }
                    break;
                case Line line:
                    grips.Add(new ExGripData(i_id, 0, line.StartPoint, GripPointType.VertexPoint));
                    grips.Add(new ExGripData(i_id, 1, line.EndPoint, GripPointType.VertexPoint));
                    grips.Add(new ExGripData(i_id, 2, line.StartPoint + (line.EndPoint - line.StartPoint) / 2, GripPointType.MidPoint));
                    break;
                case Arc arc:
                    grips.Add(new ExGripData(i_id, 0, arc.StartPoint, GripPointType.VertexPoint));
                    grips.Add(new ExGripData(i_id, 1, arc.EndPoint, GripPointType.VertexPoint));
                    grips.Add(new ExGripData(i_id, 2, arc.GetGeCurve().EvaluatePoint((arc.StartParam + arc.EndParam) / 2), GripPointType.ArcPoint));
                    grips.Add(new ExGripData(i_id, 3, arc.Center, GripPointType.ControlPoint));
                    break;
                case Circle circle:
                    grips.Add(new ExGripData(i_id, 0, circle.Center, GripPointType.ControlPoint));
                    for (int q = 0; q < 4; q++)
                    {
                        double angle = q * Math.PI / 2;
                        // Quadrant grips lie at 0, 90, 180 and 270 degrees. Center (0,0) and
                        // radius 10 give (10,0), (0,10), (-10,0) and (0,-10) as indices 1 to 4.
                        grips.Add(new ExGripData(i_id, q + 1, circle.Center + new Vector3d(Math.Cos(angle), Math.Sin(angle), 0) * circle.Radius, GripPointType.ArcPoint));
                    }
                    break;
                default:
                    // Other entities get one grip at the lower corner of their bounds, or none
                    // when Bounds has no value. MoveGrip moves them whole.
                    Extents3d? bounds = i_entity.Bounds;
                    if (bounds.HasValue)
                    {
                        grips.Add(new ExGripData(i_id, 0, bounds.Value.MinPoint, GripPointType.ControlPoint));
                    }
                    break;
            }

            return grips;
        }

        /// <summary>Edits <paramref name="i_entity"/> as if its grip <paramref name="i_data"/> were moved to <paramref name="i_point"/>.</summary>
        public static void MoveGrip(Entity i_entity, ExGripData i_data, Point3d i_point, EditMode i_mode)
        {
            // The offset from the grip's old place is used by the edits that shift a whole entity
            // or segment.
            Vector3d offset = i_point - i_data.Point;
            switch (i_entity)
            {
                case Polyline polyline:
                    MovePolylineGrip(polyline, i_data, i_point, offset, i_mode);
                    break;
                case Line line:
                    // Indices 0 and 1 move an end; any other index, the middle grip, shifts the
                    // whole line.
                    if (i_data.Index == 0) line.StartPoint = i_point;
                    else if (i_data.Index == 1) line.EndPoint = i_point;
                    else line.TransformBy(Matrix3d.Displacement(offset));
                    break;
                case Arc arc:
                    // Index 3 is the center grip and moves the arc without reshaping it. The other
                    // grips rebuild the arc through three points.
                    if (i_data.Index == 3)
                    {
                        arc.TransformBy(Matrix3d.Displacement(offset));
                    }
                    else
                    {
                        // the arc through the two ends and the middle, with the moved grip in its new place
                        Point3d start = i_data.Index == 0 ? i_point : arc.StartPoint;
                        Point3d end = i_data.Index == 1 ? i_point : arc.EndPoint;
                        Point3d middle = i_data.Index == 2 ? i_point : arc.GetGeCurve().EvaluatePoint((arc.StartParam + arc.EndParam) / 2);
                        // When the three points lie on a line, the arc is left as it was.
                        if (CircleThrough(start, middle, end, out Point3d center))
                        {
                            arc.Center = center;
                            arc.Radius = center.DistanceTo(start);
                            double a1 = Math.Atan2(start.Y - center.Y, start.X - center.X), a2 = Math.Atan2(end.Y - center.Y, end.X - center.X);
                            // The cross product's sign tells whether start, middle and end turn
                            // left. For a clockwise run the angles are swapped, because the arc
                            // goes counterclockwise from StartAngle to EndAngle.
                            bool counterClockwise = (middle - start).CrossProduct(end - middle).Z > 0;
                            arc.StartAngle = counterClockwise ? a1 : a2;
                            arc.EndAngle = counterClockwise ? a2 : a1;
                        }
                    }
                    break;
                case Circle circle:
                    // Index 0 moves the center. A quadrant grip sets the radius to its distance
                    // from the center, and a zero distance is ignored, so the radius never becomes
                    // zero.
                    if (i_data.Index == 0) circle.Center = i_point;
                    else if (circle.Center.DistanceTo(i_point) > 0) circle.Radius = circle.Center.DistanceTo(i_point);
                    break;
                default:
                    i_entity.TransformBy(Matrix3d.Displacement(offset));
                    break;
            }
        }

        /// <summary>
        /// Only X and Y of the dragged point are used. For a vertex grip, AddVertex inserts the
        /// point after the vertex, RemoveVertex deletes the vertex, and any other mode moves it.
        /// </summary>
        private static void MovePolylineGrip(Polyline i_polyline, ExGripData i_data, Point3d i_point, Vector3d i_offset, EditMode i_mode)
        {
            int index = i_data.Index;
            int count = i_polyline.NumberOfVertices;
            Point2d point = new Point2d(i_point.X, i_point.Y);
            if (i_data.pointType == GripPointType.VertexPoint)
            {
                if (i_mode == EditMode.AddVertex)
                {
                    i_polyline.AddVertexAt(index + 1, point, 0, 0, 0);
                }
                else if (i_mode == EditMode.RemoveVertex)
                {
                    // The vertex is removed only when more than two exist, so the polyline keeps
                    // at least two.
                    if (count > 2)
                    {
                        i_polyline.RemoveVertexAt(index);
                    }
                }
                else
                {
                    i_polyline.SetPointAt(index, point);
                }

                return;
            }

            // For a segment grip, the segment runs from vertex index to the next one, wrapping to
            // vertex 0 for the closing segment of a closed polyline.
            int next = (index + 1) % count;
            Point2d start = i_polyline.GetPoint2dAt(index), end = i_polyline.GetPoint2dAt(next);
            // ChangeType decides by the grip's type as recorded when the grips were built, not by
            // the bulge stored now.
            if (i_mode == EditMode.ChangeType)
            {
                // a line segment becomes the arc through the grip's new place; an arc segment becomes a line
                i_polyline.SetBulgeAt(index, i_data.pointType == GripPointType.MidPoint ? BulgeThrough(start, point, end) : 0);
            }
            else if (i_data.pointType == GripPointType.ArcPoint)
            {
                // Dragging an arc grip keeps both ends and makes the arc pass through the new
                // point.
                i_polyline.SetBulgeAt(index, BulgeThrough(start, point, end));
            }
            else
            {
                // A straight segment's midpoint grip shifts both of its vertices by the drag
                // offset, so the neighbouring segments stretch.
                Vector2d offset = new Vector2d(i_offset.X, i_offset.Y);
                i_polyline.SetPointAt(index, start + offset);
                i_polyline.SetPointAt(next, end + offset);
            }
        }

        /// <summary>The bulge of the arc from <paramref name="i_start"/> through <paramref name="i_through"/> to <paramref name="i_end"/> (0 when the three lie on a line).</summary>
        public static double BulgeThrough(Point2d i_start, Point2d i_through, Point2d i_end)
        {
            Point3d s = new Point3d(i_start.X, i_start.Y, 0), t = new Point3d(i_through.X, i_through.Y, 0), e = new Point3d(i_end.X, i_end.Y, 0);
            if (!CircleThrough(s, t, e, out Point3d center))
            {
                return 0;
            }

            // Bulge is the tangent of a quarter of the sweep, positive for counterclockwise.
            // Example: start (0,0), through (5,-5), end (10,0) give center (5,0), a1 = π and a2 =
            // 0. The turn is counterclockwise, so sweep = 0 − π = −π, raised to π, and the bulge
            // is tan(π/4) = 1.
            double a1 = Math.Atan2(s.Y - center.Y, s.X - center.X), a2 = Math.Atan2(e.Y - center.Y, e.X - center.X);
            bool counterClockwise = (t - s).CrossProduct(e - t).Z > 0;
            double sweep = counterClockwise ? a2 - a1 : a1 - a2;
            // The loop brings the sweep into the range (0, 2π].
            while (sweep <= 0)
            {
                sweep += 2 * Math.PI;
            }

            return (counterClockwise ? 1 : -1) * Math.Tan(sweep / 4);
        }

        private static bool CircleThrough(Point3d a, Point3d b, Point3d c, out Point3d center)
        {
            // d is proportional to the signed area of the triangle, so below 1e-12 the points
            // count as collinear and false is returned. Example: (0,0), (5,-5), (10,0) give d = 2
            // · (10 · 5) = 100 and center (500/100, (−500 + 500)/100) = (5,0). The center takes
            // a's Z.
            double d = 2 * (a.X * (b.Y - c.Y) + b.X * (c.Y - a.Y) + c.X * (a.Y - b.Y));
            center = Point3d.Origin;
            if (Math.Abs(d) < 1e-12)
            {
                return false;
            }

            double a2 = a.X * a.X + a.Y * a.Y, b2 = b.X * b.X + b.Y * b.Y, c2 = c.X * c.X + c.Y * c.Y;
            center = new Point3d((a2 * (b.Y - c.Y) + b2 * (c.Y - a.Y) + c2 * (a.Y - b.Y)) / d, (a2 * (c.X - b.X) + b2 * (a.X - c.X) + c2 * (b.X - a.X)) / d, a.Z);
            return true;
        }

        /// <summary>Draws the grip boxes: the grip under the cursor red, the others blue.</summary>
        private class GripsDrawable : DrawableImp
        {
            private readonly ExGripManager manager;

            internal GripsDrawable(ExGripManager i_manager)
            {
                manager = i_manager;
            }

            /// <summary>
            /// Each grip is a filled square with sides of 2 · GripSize pixels. The grip's window
            /// position is found, and the corners are offset in pixels and mapped back to world XY,
            /// so the box keeps its screen size at any zoom.
            /// </summary>
            protected override void SubViewportDraw(ViewportDraw vd)
            {
                // Nothing is drawn once the device is gone or disposed.
                if (manager.device == null || manager.device.IsDisposed)
                {
                    return;
                }

                vd.SubEntityTraits.FillType = FillType.FillAlways;
                foreach (ExGripData data in manager.GripDataDict.Values.SelectMany(g => g))
                {
                    Point3d eye = Aux.WorldToEye(manager.device, data.Point.X, data.Point.Y);
                    int size = manager.GripSize;
                    Point3dCollection box = new Point3dCollection(new[]
                    {
                        Aux.EyeToWorld(manager.device, eye.X - size, eye.Y - size, true), Aux.EyeToWorld(manager.device, eye.X + size, eye.Y - size, true),
                        Aux.EyeToWorld(manager.device, eye.X + size, eye.Y + size, true), Aux.EyeToWorld(manager.device, eye.X - size, eye.Y + size, true),
                    });
                    // The comparison is by reference, so only the very ExGripData object held in
                    // SnapData is drawn red.
                    vd.SubEntityTraits.Color = (short)(data == manager.SnapData ? 1 : 5);
                    vd.Geometry.Polygon(box);
                }
            }
        }
    }
}
