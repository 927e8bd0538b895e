/*
 * Draws chained line segments. The first click starts the chain. Each later click commits a
 * segment from the previous point to the new one, then drops the old start so the new point starts
 * the next segment. The preview draws a yellow rubber-band line from the last point to the cursor.
 */
namespace LanriLix.View.Wpf.Controls.DrawingControls {
    public class DrawingLineControl : BaseDrawingCurveControl {
        public DrawingLineControl(Teigha.GraphicsSystem.View view, DravoTo doc) : base(view, doc) {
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
                    Teigha.Geometry.Point3d refPnt = Points[Points.Count - 1];  // last point
                    if (refPnt == MovePoint) {
                        return;
                    }
                    i_viewportDraw.SubEntityTraits.Color = Teigha.Colors.Color.FromRgb(255, 255, 0).ColorIndex;
                    geom.WorldLine(refPnt, MovePoint);
                }
            }
        }

        /// <summary>
        /// AddPoint is overridden so that every click after the first commits a segment at once,
        /// instead of waiting for CreateModel.
        /// </summary>
        public override void AddPoint(Teigha.Geometry.Point3d point) {
            if (Points.Count == 0) {
                // The cursor starts at the click with z set to 0. The preview's equal-point check
                // then skips drawing until the mouse moves.
                MovePoint = new Teigha.Geometry.Point3d(point.X, point.Y, 0);
                Points.Add(point);
            }
            else {
                // Points now holds two entries, the current start and the new end, which is what
                // SetDatabase reads.
                Points.Add(point);
                LineContinue();
            }
        }
        //이어 그리기
        public void LineContinue() {
            // Asks the view to redraw before the segment is stored.
            this.View.Invalidate();

            // SetDatabase reads Points[0] and Points[1]. Removing index 0 afterwards makes the end
            // the next segment's start, so clicks A, B, C store A–B and then B–C.
            SetDatabase();

            //재설정 (시작 지점 초기화)
            Points.RemoveAt(0);
        }

        /// <summary>
        /// Both ends are flattened to z = 0 before the HmLine is built, then the line goes onto the
        /// current layer.
        /// </summary>
        protected override void SetDatabase() {
            //시작 지점
            HmGeometry.HmPoint3D tmpStartPoint = new HmGeometry.HmPoint3D(Points[0].X, Points[0].Y, 0);
            //끝 지점
            HmGeometry.HmPoint3D tmpEndPoint = new HmGeometry.HmPoint3D(Points[1].X, Points[1].Y, 0);

            //선 만들기
            LanriLix.Entities.HmLine line = new LanriLix.Entities.HmLine(tmpStartPoint, tmpEndPoint);
            string layer;
            using (var trans = dravoTo.GetDatabase().TransactionManager.StartTransaction()) {
                layer = (trans.GetObject(dravoTo.GetDatabase().Clayer, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.LayerTableRecord).Name;
                trans.Commit();
            }

            line.Layer = layer;
            dravoTo.Entities.Add(line);
        }
    }
}
