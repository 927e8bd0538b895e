/*
 * Gives curve-drawing controls shared point helpers and one commit path. CreateModel calls the
 * overridable SetDatabase, which each subclass fills in to turn its collected Points into a stored
 * entity. The base SetDatabase does nothing.
 */
namespace LanriLix.View.Wpf.Controls.DrawingControls {
    public class BaseDrawingCurveControl : BaseControl {
        protected BaseDrawingCurveControl(Teigha.GraphicsSystem.View view, DravoTo doc) : base(view, doc) {

        }
        //점 사이의 거리를 구하는 메서드
        protected double GetRadius(Teigha.Geometry.Point3d centerPoint, Teigha.Geometry.Point3d lastPoint) {
            // Straight-line distance between the two points. Subclasses use it as a radius, e.g.
            // (0,0,0) to (3,4,0) gives 5.
            return centerPoint.DistanceTo(lastPoint);
        }
        //중심 점를 구하는 메서드
        protected Teigha.Geometry.Point3d GetCenterPoint(Teigha.Geometry.Point3d firstPoint, Teigha.Geometry.Point3d secondPoint) {
            // Averages each axis separately, so (0,0,0) and (4,2,6) give (2,1,3).
            double x = (firstPoint.X + secondPoint.X) / 2;
            double y = (firstPoint.Y + secondPoint.Y) / 2;
            double z = (firstPoint.Z + secondPoint.Z) / 2;

            return new Teigha.Geometry.Point3d(x, y, z);
        }
        public void CreateModel() {
            SetDatabase();
        }
        protected virtual void SetDatabase() {

        }
    }
}
