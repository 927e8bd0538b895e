/*
 * Holds the picked points and the current cursor point for a dimension drawable. It starts with an
 * empty point list and the cursor at the origin.
 */
namespace LanriLix.View.Wpf.Controls.DrawingControls {
    public class BaseDrawingDimensionControl : DrawableImp {
        public Teigha.Geometry.Point3dCollection Points { get; set; }
        public Teigha.Geometry.Point3d MovePoint { get; set; }
        public BaseDrawingDimensionControl() {
            MovePoint = Teigha.Geometry.Point3d.Origin;
            Points = new Teigha.Geometry.Point3dCollection();
        }
    }
}
