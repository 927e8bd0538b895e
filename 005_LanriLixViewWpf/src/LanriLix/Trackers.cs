using HmGeometry;
using LanriLix.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

namespace LanriLix
{
    /// <summary>Common part of the trackers of HmEditor's LINE/PLINE/CIRCLE drawing: the points clicked, the rubber band to the cursor, and the layer new entities go on.</summary>
    public abstract class Tracker : DrawableImp
    {
        protected Teigha.GraphicsSystem.View view;
        protected readonly DravoTo document;
        protected readonly List<Point3d> points = new List<Point3d>();
        protected Point3d? cursor;

        protected Tracker(Teigha.GraphicsSystem.View i_view, DravoTo i_document)
        {
            view = i_view;
            document = i_document;
            // The tracker adds itself to the view on construction, so it draws from then until
            // Finish erases it.
            view.Add(this);
        }

        public virtual void AddPoint(Point3d i_point)
        {
            points.Add(i_point);
            // After Finish the view is null, so later calls change only the point list.
            view?.Invalidate();
        }

        protected void SetCursor(Point3d i_point)
        {
            cursor = i_point;
            view?.Invalidate();
        }

        /// <summary>Adds <paramref name="i_entity"/> to the document on the current layer.</summary>
        protected void AddToDocument(HmEntity i_entity)
        {
            // The current layer's name is read in its own read-only transaction, committed before
            // the entity is added outside it.
            Database db = document.GetDatabase();
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                i_entity.Layer = ((LayerTableRecord)tr.GetObject(db.Clayer, OpenMode.ForRead)).Name;
                tr.Commit();
            }

            document.Entities.Add(i_entity);
        }

        /// <summary>Takes the tracker out of the view.</summary>
        protected void Finish()
        {
            // Order: erase from the view, invalidate, drop the view, mark the drawing ended, then
            // dispose. Calls after this no longer redraw.
            if (view != null)
            {
                view.Erase(this);
                view.Invalidate();
            }

            view = null;
            IsDrawingEnd = true;
            Dispose();
        }

        protected static HmPoint3D ToHm(Point3d p) => new HmPoint3D(p.X, p.Y, p.Z);
    }

    /// <summary>LINE by clicks: the start point, then the end point; <see cref="LineEnd"/> adds the line when both were given.</summary>
    public class LineTracker : Tracker
    {
        public LineTracker(Teigha.GraphicsSystem.View i_view, DravoTo i_document) : base(i_view, i_document) { }

        public void DrawLastLine(Point3d i_point) => SetCursor(i_point);

        public void LineEnd()
        {
            // With fewer than two points nothing is added, but the tracker still ends. Points past
            // the second are ignored.
            if (points.Count >= 2)
            {
                AddToDocument(new HmLine(ToHm(points[0]), ToHm(points[1])));
            }

            Finish();
        }

        protected override void SubViewportDraw(ViewportDraw vd)
        {
            // The rubber band shows only between the first and second click.
            if (points.Count == 1 && cursor.HasValue)
            {
                vd.SubEntityTraits.Color = 2;
                vd.Geometry.WorldLine(points[0], cursor.Value);
            }
        }
    }

    /// <summary>PLINE by clicks: each click adds a vertex (undo/redo take the last one back and again); <see cref="PolylineEnd"/> adds the polyline.</summary>
    public class PolylineTracker : Tracker
    {
        private readonly Stack<Point3d> undone = new Stack<Point3d>();

        public PolylineTracker(Teigha.GraphicsSystem.View i_view, DravoTo i_document) : base(i_view, i_document) { }

        public List<Point3d> GetPoints() => points.ToList();

        public override void AddPoint(Point3d i_point)
        {
            // A new click drops the undone points, so Redo never restores a vertex after a
            // different one.
            undone.Clear();
            base.AddPoint(i_point);
        }

        public void DrawLastLine(Point3d i_point) => SetCursor(i_point);

        public void Undo()
        {
            if (points.Count > 0)
            {
                undone.Push(points[points.Count - 1]);
                points.RemoveAt(points.Count - 1);
                view?.Invalidate();
            }
        }

        public void Redo()
        {
            if (undone.Count > 0)
            {
                points.Add(undone.Pop());
                view?.Invalidate();
            }
        }

        public void PolylineEnd()
        {
            if (points.Count >= 2)
            {
                HmPolyline polyline = new HmPolyline();
                // Only X and Y of each point are kept.
                polyline.SetVertices(points.Select(p => new HmVertex2D(p.X, p.Y, 0.0)).ToList());
                AddToDocument(polyline);
            }

            Finish();
        }

        protected override void SubViewportDraw(ViewportDraw vd)
        {
            vd.SubEntityTraits.Color = 2;
            for (int i = 1; i < points.Count; i++)
            {
                vd.Geometry.WorldLine(points[i - 1], points[i]);
            }

            if (points.Count > 0 && cursor.HasValue)
            {
                vd.Geometry.WorldLine(points[points.Count - 1], cursor.Value);
            }
        }
    }

    /// <summary>CIRCLE by clicks: the center, then a point on the circle; <see cref="CircleEnd"/> adds the circle.</summary>
    public class CircleTracker : Tracker
    {
        public CircleTracker(Teigha.GraphicsSystem.View i_view, DravoTo i_document) : base(i_view, i_document) { }

        public void DrawCircle(Point3d i_point) => SetCursor(i_point);

        public void CircleEnd()
        {
            // A zero radius, with the second click on the center, adds nothing.
            if (points.Count >= 2 && points[0].DistanceTo(points[1]) > 0)
            {
                AddToDocument(new HmCircle(ToHm(points[0]), points[0].DistanceTo(points[1])));
            }

            Finish();
        }

        protected override void SubViewportDraw(ViewportDraw vd)
        {
            if (points.Count == 1 && cursor.HasValue && points[0].DistanceTo(cursor.Value) > 0)
            {
                vd.SubEntityTraits.Color = 2;
                vd.Geometry.Circle(points[0], points[0].DistanceTo(cursor.Value), Vector3d.ZAxis);
            }
        }
    }

    /// <summary>
    /// ORBIT by dragging: from the view and point of <see cref="init"/>, each <see cref="setValue"/> turns the camera about the target by angles
    /// proportional to the drag across the field (a full field width is half a turn); <see cref="reset"/> ends the drag.
    /// </summary>
    public class OrbitTracker
    {
        private Teigha.GraphicsSystem.View view;
        private Point3d startPoint;
        private Point3d position, target;
        private Vector3d upVector;
        private double fieldWidth, fieldHeight;

        /// <summary>The glyph shown in the view while orbiting.</summary>
        public Drawable Orbit { get; set; }

        public void init(Teigha.GraphicsSystem.View i_view, Point3d i_point)
        {
            view = i_view;
            startPoint = i_point;
            // The camera is captured at the drag start. Every setValue rotates from this state,
            // not from the last one, so the angles are measured from the start point.
            position = view.Position;
            target = view.Target;
            upVector = view.UpVector;
            fieldWidth = view.FieldWidth;
            fieldHeight = view.FieldHeight;
            // The glyph is made once, at the first init, with radius 0.4 of the smaller field
            // extent, and is reused after that.
            if (Orbit == null)
            {
                Orbit = new OrbitGlyph(Math.Min(fieldWidth, fieldHeight) * 0.4);
                view.Add(Orbit);
            }
        }

        public void setValue(Point3d i_point)
        {
            if (view == null)
            {
                return;
            }

            Vector3d eyeZ = (position - target).GetNormal();
            Vector3d eyeY = upVector.GetNormal();
            Vector3d eyeX = eyeY.CrossProduct(eyeZ);
            Vector3d delta = i_point - startPoint;
            // Half the field height dragged along eyeY gives xAngle = -π/2. A full field width
            // along eyeX gives yAngle = π.
            double xAngle = -delta.DotProduct(eyeY) / fieldHeight * Math.PI;
            double yAngle = delta.DotProduct(eyeX) / fieldWidth * Math.PI;
            // Both rotations pass through the target, so the target and the camera's distance to
            // it stay fixed.
            Matrix3d rotation = Matrix3d.Rotation(yAngle, eyeY, target) * Matrix3d.Rotation(xAngle, eyeX, target);
            // The field size is kept, so the zoom does not change while orbiting.
            view.SetView(rotation * position, target, rotation * upVector, fieldWidth, fieldHeight);
            view.Invalidate();
        }

        public void reset()
        {
            // setValue does nothing until the next init.
            view = null;
        }

        /// <summary>The circle about the view's target that marks the orbit.</summary>
        private class OrbitGlyph : DrawableImp
        {
            private readonly double radius;

            internal OrbitGlyph(double i_radius)
            {
                radius = i_radius;
            }

            protected override void SubViewportDraw(ViewportDraw vd)
            {
                using (Teigha.GraphicsInterface.Viewport viewport = vd.Viewport)
                {
                    // The eye-space origin is mapped back to world. The circle's normal is the eye
                    // Z, so the glyph faces the viewer.
                    Point3d center = Point3d.Origin.TransformBy(viewport.EyeToWorldTransform);
                    vd.SubEntityTraits.Color = 3;
                    vd.Geometry.Circle(center, radius, viewport.EyeToWorldTransform * Vector3d.ZAxis);
                }
            }
        }
    }
}
