/*
 * Draws a circle from a picked center and the cursor. The preview takes the distance from the last
 * point to the cursor as the radius, stores it, and draws a yellow circle. SetDatabase builds an
 * HmCircle at the first point with that stored radius, on the current layer.
 */
namespace LanriLix.View.Wpf.Controls.DrawingControls {
    public class DrawingCircleControl : BaseDrawingCurveControl {
        /// <summary>
        /// Radius from the latest preview. It stays 0 until a preview has run with the cursor away
        /// from the center.
        /// </summary>
        private double Radius { get; set; }
        public DrawingCircleControl(Teigha.GraphicsSystem.View view, DravoTo doc) : base(view, doc) {
        }
        protected override void SubViewportDraw(Teigha.GraphicsInterface.ViewportDraw i_viewportDraw) {
            if (IsDrawingEnd) {
                return;
            }
            if (Points.Count == 0) {
                return;
            }
            using (i_viewportDraw.Viewport) {
                using (Teigha.GraphicsInterface.ViewportGeometry geom = i_viewportDraw.Geometry) {
                    i_viewportDraw.SubEntityTraits.Color = Teigha.Colors.Color.FromRgb(255, 255, 0).ColorIndex;

                    // The preview uses the last picked point as the center, and SetDatabase uses
                    // Points[0]; the two are the same point when one point is picked.
                    Teigha.Geometry.Point3d centerPoint = Points[Points.Count - 1];

                    if (centerPoint == MovePoint) {
                        return;
                    }
                    double radius = GetRadius(centerPoint, MovePoint);
                    // Saved here because SetDatabase takes its radius from this value rather than
                    // from a point.
                    Radius = radius;
                    geom.Circle(centerPoint, radius, Teigha.Geometry.Vector3d.ZAxis);
                }
            }
        }
        protected override void SetDatabase() {
            //원 만들기
            LanriLix.Entities.HmCircle circle = new LanriLix.Entities.HmCircle(new HmGeometry.HmPoint3D(Points[0].X, Points[0].Y, 0), Radius);
            string layer;
            using (var trans = dravoTo.GetDatabase().TransactionManager.StartTransaction()) {
                layer = (trans.GetObject(dravoTo.GetDatabase().Clayer, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.LayerTableRecord).Name;
                trans.Commit();
            }

            circle.Layer = layer;
            dravoTo.Entities.Add(circle);
        }

    }
}
