/*
 * Places an aligned dimension from two picked points. While one point is picked, the viewport
 * preview draws a yellow rubber-band line to the cursor. Once two are picked, the world draw
 * renders a temporary AlignedDimension whose dimension line follows the cursor. SetDatabase then
 * copies the points into an HmAlignedDimension on the current layer and adds it to the document's
 * entities.
 */
using Teigha.DatabaseServices;
using Teigha.GraphicsInterface;

namespace LanriLix.View.Wpf.Controls.DrawingControls {
    public class DrawingAlignedDimensionControl : BaseDrawingCurveControl {
        public DrawingAlignedDimensionControl(Teigha.GraphicsSystem.View view, DravoTo doc) : base(view, doc) {
        }
        // for Viewportdraw, geometric dimension
        protected override void SubViewportDraw(Teigha.GraphicsInterface.ViewportDraw i_viewportDraw) {
            if (IsDrawingEnd) {
                return;
            }
            // The rubber band shows only between the first and second pick. From two points on,
            // SubWorldDraw shows the dimension itself.
            if (Points.Count == 1) {
                using (i_viewportDraw.Viewport) {
                    using (Teigha.GraphicsInterface.ViewportGeometry geom = i_viewportDraw.Geometry) {
                        i_viewportDraw.SubEntityTraits.Color = Teigha.Colors.Color.FromRgb(255, 255, 0).ColorIndex;
                        geom.WorldLine(Points[0], MovePoint);
                    }
                }
            }
        }
        // for WorldDraw, entity
        protected override bool SubWorldDraw(WorldDraw worldDraw) {
            // Needs both extension-line points. With fewer, nothing is drawn here, but the base
            // draw still runs.
            if (Points.Count >= 2) {
                // The dimension is only rendered and then disposed; it is never added to the
                // database. It picks up the database's dimension defaults first, then gets ACI
                // color 2 for the dimension line, the text and the extension lines.
                using (AlignedDimension dim = new AlignedDimension()) {
                    dim.SetDatabaseDefaults(dravoTo.GetDatabase());
                    dim.XLine1Point = Points[0];
                    dim.XLine2Point = Points[1];
                    dim.Dimclrd = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, 2);
                    dim.Dimclrt = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, 2);
                    dim.Dimclre = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, 2);
                    // The cursor sets where the dimension line passes, so the preview moves as the
                    // mouse moves.
                    dim.DimLinePoint = MovePoint;
                    dim.WorldDraw(worldDraw);
                }
            }
            return base.SubWorldDraw(worldDraw);
        }

        protected override void SetDatabase() {
            //시작 지점
            HmGeometry.HmPoint3D tmpStartPoint = new HmGeometry.HmPoint3D(Points[0].X, Points[0].Y);
            //끝 지점
            HmGeometry.HmPoint3D tmpEndPoint = new HmGeometry.HmPoint3D(Points[1].X, Points[1].Y);
            // The last picked point sets the dimension line position. With exactly two points this
            // is the second extension point itself. Expects at least two picked points.
            HmGeometry.HmPoint3D tmpMovePoint = new HmGeometry.HmPoint3D(Points[Points.Count - 1].X, Points[Points.Count - 1].Y);
            //치수선 만들기
            LanriLix.Entities.HmAlignedDimension dim = new LanriLix.Entities.HmAlignedDimension();
            dim.XLine1Point = tmpStartPoint;
            dim.XLine2Point = tmpEndPoint;
            dim.DimLinePoint = tmpMovePoint;
            string layer;
            // Opens a read-only transaction to read the name of the database's current layer, so
            // the new dimension lands on that layer.
            using (var trans = dravoTo.GetDatabase().TransactionManager.StartTransaction()) {
                layer = (trans.GetObject(dravoTo.GetDatabase().Clayer, OpenMode.ForRead) as LayerTableRecord).Name;
                trans.Commit();
            }

            dim.Layer = layer;

            // Adding to dravoTo.Entities is the only step that stores the dimension; every step
            // before it only builds the object.
            dravoTo.Entities.Add(dim);
        }
    }
}
