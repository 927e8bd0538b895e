/*
 * Base class for interactive overlay drawables. The constructor registers the control with the
 * given Teigha view. Clicked points build up in Points, and MovePoint follows the cursor.
 * ChangingLastPoint feeds cursor moves and repaints the view. OverlayEnd finishes the session: it
 * removes the overlay, disposes the view and marks drawing as ended.
 */
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using LanriLix;

namespace LanriLix.View.Wpf.Controls
{
    public class BaseControl : DrawableImp
    {
        #region Protected Field
        protected Teigha.GraphicsSystem.View View;
        protected readonly DravoTo dravoTo;
        #endregion

        public Point3dCollection Points { get; set; }
        public Point3d MovePoint { get; set; }

        #region Constructor
        protected BaseControl(Teigha.GraphicsSystem.View view, DravoTo doc)
        {
            IsDrawingEnd = false;
            View = view;
            dravoTo = doc;

            View.Add(this);
            MovePoint = Point3d.Origin;
            Points = new();
        }
        #endregion
        
        #region Override Methods
        public virtual void AddPoint(Point3d point)
        {
            // The first point also seeds MovePoint, with its Z flattened to 0.
            if (Points.Count == 0)
            {
                MovePoint = new Point3d(point.X, point.Y, 0);
            }

            Points.Add(point);

        }
        #endregion
        #region Public Methods
        public void ChangingLastPoint(Point3d point)
        {
            MovePoint = point;
            View.Invalidate();
        }
        /// <summary>
        /// After this call View is null, so it must come last. IsDrawingEnd lets draw overrides
        /// skip their work.
        /// </summary>
        protected void ViewEnd()
        {
            View.Erase(this);
            View.Dispose();
            View = null;
            IsDrawingEnd = true;
        }
        public virtual void OverlayEnd()
        {
            View.Invalidate();
            Points.Clear();
            ViewEnd();
            Dispose();
        }
        #endregion
    }
}
