/*
 * Draws an ellipse from the two ends of one axis and a third point that sets the other radius.
 * After one pick the preview is a rubber-band line. After two picks the center is the midpoint of
 * the picks; the preview draws a blue guide from the center to the cursor and a yellow full
 * ellipse. SetDatabase repeats that geometry with the third stored point and adds an HmEllipse on
 * the current layer.
 */
namespace LanriLix.View.Wpf.Controls.DrawingControls {
    public class DrawingEllipseControl : BaseDrawingCurveControl {
        /// <summary>
        /// The fixed +Z normal keeps the preview ellipse in the XY plane.
        /// </summary>
        private Teigha.Geometry.Vector3d Normal { get; } = new Teigha.Geometry.Vector3d(0, 0, 1); // = Z AXIS

        public DrawingEllipseControl(Teigha.GraphicsSystem.View view, DravoTo doc) : base(view, doc) {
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
                    vd.SubEntityTraits.Color = Teigha.Colors.Color.FromRgb(255, 255, 0).ColorIndex;
                    Teigha.Geometry.Point3d refPnt = Points[Points.Count - 1]; // last point
                    if (refPnt == MovePoint) {
                        return;
                    }
                    // With only one point there is no axis yet, so only the line to the cursor is
                    // shown.
                    if (Points.Count == 1) {
                        geom.WorldLine(refPnt, MovePoint);
                        return;
                    }
                    // For example, picks (0,0) and (10,0) give center (5,0) and radiusX 5; a
                    // cursor at (5,3) gives radiusY 3.
                    Teigha.Geometry.Point3d center = GetCenterPoint(Points[0], refPnt);
                    double radiusX = GetRadius(center, refPnt);
                    double radiusY = GetRadius(center, MovePoint);

                    // The blue guide marks the second radius. The color is then reset to yellow
                    // for the ellipse.
                    vd.SubEntityTraits.Color = Teigha.Colors.Color.FromRgb(50, 50, 200).ColorIndex;
                    geom.WorldLine(center, MovePoint);
                    vd.SubEntityTraits.Color = Teigha.Colors.Color.FromRgb(255, 255, 0).ColorIndex;

                    // Sweeps the full 0 to 2π range, so the preview is a closed ellipse, not an
                    // arc.
                    geom.EllipticalArc(center, Normal, radiusX, radiusY, 0, System.Math.PI * 2, 0, Teigha.GraphicsInterface.ArcType.ArcSimple);
                }
            }
        }

        protected override void SetDatabase() {
            // Needs three points. The first two span the first axis; the third sets the second
            // radius by its distance from their midpoint.
            Teigha.Geometry.Point3d Center = GetCenterPoint(Points[0], Points[1]);
            double radiusX = GetRadius(Center, Points[1]);
            double radiusY = GetRadius(Center, Points[2]);

            HmGeometry.HmPoint3D center = new HmGeometry.HmPoint3D(Center.X, Center.Y);
            // Built on a default HmPlane3D; only the X and Y of the center are passed.
            LanriLix.Entities.HmEllipse ellipse = new LanriLix.Entities.HmEllipse(new HmGeometry.HmPlane3D(), center, radiusX, radiusY);

            string layer;
            using (var trans = dravoTo.GetDatabase().TransactionManager.StartTransaction()) {
                layer = (trans.GetObject(dravoTo.GetDatabase().Clayer, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.LayerTableRecord).Name;
                trans.Commit();
            }

            ellipse.Layer = layer;

            dravoTo.Entities.Add(ellipse);
        }
    }
}
