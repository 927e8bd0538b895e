/*
 * Rubber-band preview for a zoom window. After the first click it outlines, in the viewport, the
 * axis-aligned rectangle between that point and the cursor. No zoom is applied in this class.
 */
using HmGeometry;
using Teigha.Colors;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;

namespace LanriLix.View.Wpf.Controls.ViewingControls
{
    public class ZoomWindowControl : BaseControl
    {

        public ZoomWindowControl(Teigha.GraphicsSystem.View view, DravoTo doc) : base(view, doc)
        {

        }

        protected override void SubViewportDraw(ViewportDraw i_viewportDraw)
        {
            // Skipped once ViewEnd has set IsDrawingEnd, and before any point exists.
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
                    // Uses the palette index that the colour built from RGB 255,255,0 reports.
                    i_viewportDraw.SubEntityTraits.Color = Color.FromRgb(255, 255, 0).ColorIndex;

                    var p1 = new Point3d(MovePoint.X, wFirstPoint.Y, 0);
                    var p2 = new Point3d(wFirstPoint.X, MovePoint.Y, 0);

                    // The edges run from the first point to (cursor X, first Y), to the cursor, to
                    // (first X, cursor Y), and back, closing the outline.
                    vdGeometry.WorldLine(wFirstPoint, p1);
                    vdGeometry.WorldLine(p1, MovePoint);
                    vdGeometry.WorldLine(MovePoint, p2);
                    vdGeometry.WorldLine(p2, wFirstPoint);
                }
            }


        }
    }
}
