/*
 * Rubber-band rectangle for picking a drawing area to export to the clipboard as an image.
 * SubViewportDraw outlines the rectangle between the first point and the cursor. Confirm sorts the
 * two clicked corners into bounds and exports that area with a white background.
 */
using HmGeometry;
using Teigha.Colors;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;

namespace LanriLix.View.Wpf.Controls.SystemControls
{
    public class ImageClipboardControl : BaseControl
    {

        public ImageClipboardControl(Teigha.GraphicsSystem.View view, DravoTo doc) : base(view, doc)
        {

        }

        protected override void SubViewportDraw(ViewportDraw i_viewportDraw)
        {
            // Draws nothing after ViewEnd, before the first click, or while the cursor sits on the
            // first point.
            if (IsDrawingEnd)
            {
                return;
            }
            if (Points.Count == 0)
            {
                return;
            }

            using (i_viewportDraw.Viewport)
            {
                using (var vdGeometry = i_viewportDraw.Geometry)
                {
                    var wFirstPoint = Points[0];
                    if (wFirstPoint == MovePoint)
                    {
                        return;
                    }
                    i_viewportDraw.SubEntityTraits.Color = Color.FromRgb(255, 255, 0).ColorIndex;

                    // p1 and p2 are the other two corners of the axis-aligned rectangle whose
                    // diagonal runs from the first point to the cursor. For example, (0,0) to
                    // (4,3) gives (4,0) and (0,3).
                    var p1 = new Point3d(MovePoint.X, wFirstPoint.Y, 0);
                    var p2 = new Point3d(wFirstPoint.X, MovePoint.Y, 0);

                    vdGeometry.WorldLine(wFirstPoint, p1);
                    vdGeometry.WorldLine(p1, MovePoint);
                    vdGeometry.WorldLine(MovePoint, p2);
                    vdGeometry.WorldLine(p2, wFirstPoint);
                }
            }


        }

        /// <summary>
        /// Needs at least two entries in Points. Each axis is swapped as needed so min is not above
        /// max: corners (5,1) and (2,7) give X from 2 to 5 and Y from 1 to 7.
        /// </summary>
        public void Confirm()
        {
            var wMinX = Points[0].X;
            var wMinY = Points[0].Y;
            var wMaxX = Points[1].X;
            var wMaxY = Points[1].Y;

            if (wMinX > wMaxX)
            {
                wMinX = Points[1].X;
                wMaxX = Points[0].X;
            }

            if (wMinY > wMaxY)
            {
                wMinY = Points[1].Y;
                wMaxY = Points[0].Y;
            }

            var wBounds = new HmBounds2D(wMinX,wMaxX,wMinY,wMaxY);
            dravoTo.ExportToClipboard(3840, 3840, System.Drawing.Color.White,true,wBounds);
        }

    }
}
