/*
 * Draws arcs in one of two modes, chosen by ConvertDrawingType: through three points, or from
 * start, center and end. After the first point the preview shows a rubber-band line; after the
 * second it shows an arc to the cursor. In start-center-end mode the preview also records the
 * start angle and sweep it computed. SetDatabase reuses those values when the arc is committed, so
 * a preview with the final cursor must run before CreateModel.
 */
namespace LanriLix.View.Wpf.Controls.DrawingControls {
    public class DrawingArcControl : BaseDrawingCurveControl {
        /// <summary>
        /// Decides both the preview shape and how SetDatabase builds the arc.
        /// </summary>
        private DrawingArcTypes DrawingArcType;

        /// <summary>
        /// Start angle and counterclockwise sweep, in radians, from the latest start-center-end
        /// preview. SetDatabase reads them instead of recomputing them from the picked points.
        /// </summary>
        private double tmpFirstAngle;
        private double tmpSecondAngle;

        public DrawingArcControl(Teigha.GraphicsSystem.View view, DravoTo doc) : base(view, doc) {
        }
        //3P, StartCenterEnd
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
                    // When the cursor still sits on the last point, nothing is drawn; the line or
                    // arc would have zero size.
                    if (refPnt == MovePoint) {
                        return;
                    }
                    i_viewportDraw.SubEntityTraits.Color = Teigha.Colors.Color.FromRgb(255, 255, 0).ColorIndex;

                    if (Points.Count == 1) {
                        geom.WorldLine(refPnt, MovePoint);
                    }
                    else {
                        // Three-point mode: the arc runs from the first point through the last
                        // picked point to the cursor.
                        if (DrawingArcType == DrawingArcTypes.ThreePoints) {
                            geom.CircularArc(Points[0], refPnt, MovePoint, Teigha.GraphicsInterface.ArcType.ArcSimple);
                        }
                        else if (DrawingArcType == DrawingArcTypes.StartCenterEndPoint) {
                            // In this mode Points[0] is the arc start and the last point is the
                            // center, so the radius is the distance between them.
                            double radius = GetRadius(Points[0], refPnt);

                            // Both vectors point out of the center: vector1 toward the start,
                            // vector2 toward the cursor.
                            Teigha.Geometry.Vector3d vector1 = Points[0] - refPnt;
                            Teigha.Geometry.Vector3d vector2 = MovePoint - refPnt;

                            // The start angle is measured from the X axis, and the sweep runs from
                            // the start direction to the cursor direction.
                            double angleOne = GetAngle(Teigha.Geometry.Vector3d.XAxis, vector1);
                            double angleSecond = GetAngle(vector1, vector2);

                            tmpFirstAngle = angleOne;
                            tmpSecondAngle = angleSecond;
                            // The arc starts along vector1 and sweeps angleSecond about +Z. For
                            // example, center (0,0), start (1,0) and cursor (0,1) give a quarter
                            // arc of π/2.
                            geom.CircularArc(refPnt, radius, Teigha.Geometry.Vector3d.ZAxis, vector1, angleSecond, Teigha.GraphicsInterface.ArcType.ArcSimple);
                        }
                    }
                }
            }
        }

        public void ConvertDrawingType(DrawingArcTypes arcType) {
            DrawingArcType = arcType;
        }
        protected override void SetDatabase() {
            HmGeometry.HmPoint3D startPoint = new HmGeometry.HmPoint3D(Points[0].X, Points[0].Y);
            HmGeometry.HmPoint3D middlePoint = new HmGeometry.HmPoint3D(Points[1].X, Points[1].Y);
            HmGeometry.HmPoint3D endPoint = new HmGeometry.HmPoint3D(Points[2].X, Points[2].Y);

            // If any two points coincide, the method returns without adding an arc. In
            // start-center-end mode the third point takes part only in this check; the end comes
            // from tmpSecondAngle.
            if (startPoint == middlePoint || startPoint == endPoint || middlePoint == endPoint) {
                return;
            }
            LanriLix.Entities.HmArc arc = new LanriLix.Entities.HmArc(startPoint, middlePoint, endPoint);

            // Replaces the three-point arc with one built from center Points[1], the
            // start-to-center radius, and the angles saved by the last preview.
            if (DrawingArcType == DrawingArcTypes.StartCenterEndPoint) {
                double radius = GetRadius(new Teigha.Geometry.Point3d(startPoint.ToArray()), new Teigha.Geometry.Point3d(middlePoint.ToArray()));
                arc = new LanriLix.Entities.HmArc(middlePoint, radius, tmpFirstAngle, tmpFirstAngle + tmpSecondAngle);
            }

            string layer;
            using (var trans = dravoTo.GetDatabase().TransactionManager.StartTransaction()) {
                layer = (trans.GetObject(dravoTo.GetDatabase().Clayer, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.LayerTableRecord).Name;
                trans.Commit();
            }

            arc.Layer = layer;

            dravoTo.Entities.Add(arc);
        }
        /// <summary>
        /// Counterclockwise angle from firstVec to secondVec, in [0, 2π). For example, the X axis
        /// to (0,-1) gives -π/2, which becomes 3π/2.
        /// </summary>
        private double GetAngle(Teigha.Geometry.Vector3d firstVec, Teigha.Geometry.Vector3d secondVec) {
            var a1 = System.Math.Atan2(secondVec.Y, secondVec.X);
            var a2 = System.Math.Atan2(firstVec.Y, firstVec.X);
            var angle = a1 - a2;
            // Atan2 values lie in (-π, π], so their difference is above -2π. A single wrap brings
            // it into range.
            if (angle < 0) {
                angle += 2 * System.Math.PI;
            }
            return angle;
        }
    }
}
