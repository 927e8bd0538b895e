using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

namespace LanriLix.GraphicsInterface
{
    /// <summary>
    /// The rubber band a text command shows while it asks for points: the points given so far and the cursor position
    /// (<see cref="MovePoint"/>), drawn in the active view until the command disposes it.
    /// </summary>
    public abstract class CommandPreviewControl : DrawableImp
    {
        private Teigha.GraphicsSystem.View view;
        private Point3d movePoint;

        /// <summary>
        /// Registers the preview in the active view as soon as it is built, so it is drawn from
        /// then on until Dispose erases it.
        /// </summary>
        protected CommandPreviewControl(HmGraphics graphics)
        {
            view = graphics.GetActiveView();
            view.Add(this);
        }

        public Point3dCollection Points { get; } = new Point3dCollection();

        /// <summary>The cursor position; setting it redraws the view.</summary>
        public Point3d MovePoint
        {
            get { return movePoint; }
            set
            {
                movePoint = value;
                view?.Invalidate();
            }
        }

        public void AddPoint(Point3d point)
        {
            Points.Add(point);
            view?.Invalidate();
        }

        /// <summary>
        /// Throws on an empty list; Draw runs only from SubViewportDraw, which returns before
        /// drawing while no point is given.
        /// </summary>
        protected Point3d LastPoint => Points[Points.Count - 1];

        protected override void SubViewportDraw(ViewportDraw vd)
        {
            // Every Draw override reads Points[0] or LastPoint, so nothing may be drawn before the
            // first point.
            if (Points.Count == 0)
            {
                return;
            }

            // All previews draw in color index 2, the index the dimension preview also sets on its
            // lines and text.
            vd.SubEntityTraits.Color = 2;
            Draw(vd.Geometry);
        }

        /// <summary>Draws the preview of the points given so far and the cursor position.</summary>
        protected abstract void Draw(ViewportGeometry geometry);

        protected override void Dispose(bool disposing)
        {
            // Erasing and then dropping the view makes a second Dispose do nothing and stops later
            // MovePoint or AddPoint calls from invalidating the view.
            if (view != null)
            {
                view.Erase(this);
                view.Invalidate();
            }

            view = null;
            base.Dispose(disposing);
        }
    }

    /// <summary>LINE and DIST: the segments picked so far and the segment to the cursor.</summary>
    public class DrawingLineControl : CommandPreviewControl
    {
        public DrawingLineControl(HmGraphics graphics) : base(graphics) { }

        protected override void Draw(ViewportGeometry geometry)
        {
            // Joins consecutive points; with one point only the segment to the cursor is drawn.
            for (int i = 1; i < Points.Count; i++)
            {
                geometry.WorldLine(Points[i - 1], Points[i]);
            }

            geometry.WorldLine(LastPoint, MovePoint);
        }
    }

    /// <summary>PLINE: the polyline picked so far and its segment to the cursor.</summary>
    public class DrawingPLineControl : DrawingLineControl
    {
        public DrawingPLineControl(HmGraphics graphics) : base(graphics) { }
    }

    /// <summary>CIRCLE: the circle about the picked center through the cursor.</summary>
    public class DrawingCircleControl : CommandPreviewControl
    {
        public DrawingCircleControl(HmGraphics graphics) : base(graphics) { }

        protected override void Draw(ViewportGeometry geometry)
        {
            double radius = Points[0].DistanceTo(MovePoint);
            // With the cursor on the center the radius is 0 and the circle is skipped, but the
            // radius line is still drawn.
            if (radius > 0)
            {
                geometry.Circle(Points[0], radius, Vector3d.ZAxis);
            }

            geometry.WorldLine(Points[0], MovePoint);
        }
    }

    /// <summary>TEXT: the line from the text's start point to the cursor (the height and rotation being asked for).</summary>
    public class DrawingTextControl : CommandPreviewControl
    {
        public DrawingTextControl(HmGraphics graphics) : base(graphics) { }

        protected override void Draw(ViewportGeometry geometry)
        {
            geometry.WorldLine(Points[0], MovePoint);
        }
    }

    /// <summary>DIMALIGNED: the extension line picked so far, then the aligned dimension with its line through the cursor.</summary>
    public class DrawingAlignDimControl : CommandPreviewControl
    {
        protected readonly HmEditor editor;

        public DrawingAlignDimControl(HmEditor editor) : base(editor.GetViewPanel().Graphics)
        {
            this.editor = editor;
        }

        protected override void Draw(ViewportGeometry geometry)
        {
            // With one point there is no dimension yet, only the first extension line to the
            // cursor.
            if (Points.Count < 2)
            {
                geometry.WorldLine(Points[0], MovePoint);
                return;
            }

            // A new dimension is built on each redraw and disposed after drawing; it never goes
            // into the database.
            using (Dimension dimension = CreateDimension())
            {
                dimension.SetDatabaseDefaults(editor.GetViewPanel().Document.GetDatabase());
                // The colors are set after SetDatabaseDefaults so the defaults do not replace
                // them.
                dimension.Dimclrd = Color.FromColorIndex(ColorMethod.ByAci, 2);
                dimension.Dimclre = Color.FromColorIndex(ColorMethod.ByAci, 2);
                dimension.Dimclrt = Color.FromColorIndex(ColorMethod.ByAci, 2);
                geometry.Draw(dimension);
            }
        }

        /// <summary>
        /// Subclasses override this to build another kind of dimension from the same two points and
        /// the cursor.
        /// </summary>
        protected virtual Dimension CreateDimension()
        {
            return new AlignedDimension { XLine1Point = Points[0], XLine2Point = Points[1], DimLinePoint = MovePoint };
        }
    }

    /// <summary>DIMROTATED: as DIMALIGNED, the dimension line turned by <see cref="Rotation"/> (radians).</summary>
    public class DrawingDimControl : DrawingAlignDimControl
    {
        public DrawingDimControl(HmEditor editor) : base(editor) { }

        public double Rotation { get; set; }

        protected override Dimension CreateDimension()
        {
            return new RotatedDimension { Rotation = Rotation, XLine1Point = Points[0], XLine2Point = Points[1], DimLinePoint = MovePoint };
        }
    }
}
