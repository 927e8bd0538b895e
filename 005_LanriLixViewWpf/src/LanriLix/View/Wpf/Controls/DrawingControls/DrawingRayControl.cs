/*
 * Draws rays that all start from the first clicked point. Each later click commits a ray from that
 * origin through the click, then drops the click, so the origin stays as the only kept point. The
 * preview draws a yellow ray from the last point toward the cursor; after each commit that point
 * is the origin again.
 */
namespace LanriLix.View.Wpf.Controls.DrawingControls {
    public class DrawingRayControl : BaseDrawingCurveControl {
        public DrawingRayControl(Teigha.GraphicsSystem.View view, DravoTo doc) : base(view, doc) {
        }
        protected override void SubViewportDraw(Teigha.GraphicsInterface.ViewportDraw vd) {
            if (IsDrawingEnd) {
                return;
            }
            if (Points.Count == 0) {
                return;
            }
            using (vd.Viewport) {
                using (Teigha.GraphicsInterface.ViewportGeometry geom = vd.Geometry) {
                    Teigha.Geometry.Point3d refPnt = Points[Points.Count - 1]; // last point
                    if (refPnt == MovePoint) {
                        return;
                    }
                    vd.SubEntityTraits.Color = Teigha.Colors.Color.FromRgb(255, 255, 0).ColorIndex;
                    geom.Ray(refPnt, MovePoint);
                }
            }
        }
        /// <summary>
        /// The first click only sets the origin and moves the cursor there with z = 0. Each later
        /// click commits a ray right away.
        /// </summary>
        public override void AddPoint(Teigha.Geometry.Point3d point) {
            if (Points.Count == 0) {
                MovePoint = new Teigha.Geometry.Point3d(point.X, point.Y, 0);
                Points.Add(point);
            }
            else {
                Points.Add(point);
                // Points holds exactly the origin and the new click here.
                RayContinue();
            }
        }
        public void RayContinue() {
            this.View.Invalidate();

            // After the ray is stored, index 1 is removed, so Points goes back to the origin
            // alone. Clicks A, B, C give rays A→B and A→C.
            SetDatabase();

            //재설정 (시작 지점 초기화)

            Points.RemoveAt(1);
        }

        /// <summary>
        /// The second point only gives the direction of the ray from the first. Both are flattened
        /// to z = 0.
        /// </summary>
        protected override void SetDatabase() {
            //시작 지점
            HmGeometry.HmPoint3D tmpStartPoint = new HmGeometry.HmPoint3D(Points[0].X, Points[0].Y, 0);
            //끝 지점
            HmGeometry.HmPoint3D tmpEndPoint = new HmGeometry.HmPoint3D(Points[1].X, Points[1].Y, 0);

            //선 만들기
            LanriLix.Entities.HmRay ray = new LanriLix.Entities.HmRay(tmpStartPoint, tmpEndPoint);
            string layer;
            using (var trans = dravoTo.GetDatabase().TransactionManager.StartTransaction()) {
                layer = (trans.GetObject(dravoTo.GetDatabase().Clayer, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.LayerTableRecord).Name;
                trans.Commit();
            }

            ray.Layer = layer;
            dravoTo.Entities.Add(ray);
        }
    }
}
