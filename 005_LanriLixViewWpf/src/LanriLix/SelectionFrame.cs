/*
 * Draws a filled, translucent selection rectangle between a fixed base point and a moving corner.
 * Both constructors set the two corners to one point. SetValue moves only the second corner.
 * SubViewportDraw rebuilds the rectangle in eye space on every draw and colours it by drag
 * direction.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

namespace LanriLix
{
    public class SelectionFrame : DrawableImp
    {
        readonly Point3dCollection points;

        public SelectionFrame()
        {
            points = new Point3dCollection();
            points.Add(Point3d.Origin);
            points.Add(Point3d.Origin);
        }
        public SelectionFrame(Point3d i_point)
        {
            Point3dCollection tmp = new Point3dCollection();
            tmp.Add(i_point);
            tmp.Add(i_point);
            points = tmp;
        }

        protected override void SubViewportDraw(ViewportDraw i_viewportDraw)
        {
            using (var v = i_viewportDraw.Viewport)
            {
                // Both corners are mapped to eye space so that the other two corners line up with
                // the screen axes.
                var t = v.WorldToEyeTransform;
                var start = t * points[0];
                var end = t * points[1];

                // For example, eye corners (0,0) and (10,5) give mid1 (0,5) and mid2 (10,0). Z is
                // set to zero.
                var mid1 = new Point3d(start.X, end.Y, 0);
                var mid2 = new Point3d(end.X, start.Y, 0);

                t = v.EyeToWorldTransform;
                mid1 = mid1.TransformBy(t);
                mid2 = mid2.TransformBy(t);

                // In a view where world X follows eye X, a corner dragged left of the base point
                // puts mid2 left of mid1 and gives colour 3. Otherwise the colour is 5.
                if (mid2.X < mid1.X)
                {
                    i_viewportDraw.SubEntityTraits.Color = 3;
                }
                else
                {
                    i_viewportDraw.SubEntityTraits.Color = 5;
                }
                i_viewportDraw.SubEntityTraits.FillType = FillType.FillAlways;
                i_viewportDraw.SubEntityTraits.Transparency = new Teigha.Colors.Transparency(179);
                // The corners alternate base, mid, moving, mid, so the polygon's edges do not
                // cross.
                var polygon = new Point3dCollection(new[] { points[0], mid1, points[1], mid2 });
                i_viewportDraw.Geometry.Polygon(polygon);
                // The colour is reset to 7 after the polygon, so any later geometry in this draw
                // is not tinted.
                i_viewportDraw.SubEntityTraits.Color = 7;
            }
        }

        public void SetValue(Point3d i_point)
        {
            points[1] = i_point;
        }

        public Point3d BasePoint => points[0];
    }
}
