/*
 * Places a radius dimension on an existing circle. SelectCircle stores the center and radius of a
 * circle under the cursor. Each preview frame, SubWorldDraw then projects the cursor onto the
 * circle to get the chord point and draws a yellow RadialDimension with its text at the cursor.
 * SetDatabase turns the last computed chord point and the cursor position into an
 * HmRadiusDimension on the current layer and adds it to the document's entities.
 */
using LanriLix.Entities;
using System;
using System.Linq;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using HmGeometry;
using Point3d = Teigha.Geometry.Point3d;

namespace LanriLix.View.Wpf.Controls.DrawingControls
{
    public class DrawingDimRadiusControl : BaseDrawingCurveControl
    {
        /// <summary>
        /// Stays false until SelectCircle has found a circle; the preview is suppressed until then.
        /// </summary>
        public bool IsCircleSelected { get; set; }

        private Point3d SelectedCenterPoint { get; set; }
        private Double SelectedRadius { get; set; }
        /// <summary>
        /// Recomputed on every preview frame, so SetDatabase uses the value from the last drawn
        /// frame.
        /// </summary>
        private Point3d SelectedChordPoint { get; set; }
        public DrawingDimRadiusControl(Teigha.GraphicsSystem.View view, DravoTo doc) : base(view, doc)
        {

        }

        protected override void SubViewportDraw(ViewportDraw i_viewportDraw)
        {
        }

        protected override bool SubWorldDraw(WorldDraw worldDraw)
        {
            if (!IsCircleSelected)
            {
                return false;
            }

            // The chord point must be refreshed before the dimension is built, because it depends
            // on the current cursor.
            CalculateChordPoint();

            // A leader length of 10.0 is used only for this preview; the stored dimension uses 0.
            using (var dim = new RadialDimension(SelectedCenterPoint, SelectedChordPoint, 10.0, null, ObjectId.Null))
            {
                dim.SetDatabaseDefaults(dravoTo.GetDatabase());
                dim.Dimclrd = Teigha.Colors.Color.FromColorIndex(ColorMethod.ByAci, 2);
                dim.Dimclrt = Teigha.Colors.Color.FromColorIndex(ColorMethod.ByAci, 2);
                dim.Dimclre = Teigha.Colors.Color.FromColorIndex(ColorMethod.ByAci, 2);
                // The text follows the cursor, which also sets which side of the center the
                // dimension is drawn on.
                dim.TextPosition = MovePoint;
                dim.WorldDraw(worldDraw);
            }
            return base.SubWorldDraw(worldDraw);
        }

        /// <summary>
        /// Moves out from the center along the direction of the cursor by one radius. For example,
        /// with center (0,0), radius 5 and cursor (6,8), the distance is 10 and the chord point is
        /// (3,4), whether the cursor is inside or outside the circle.
        /// </summary>
        private void CalculateChordPoint()
        {
            Point3d circelCenter = SelectedCenterPoint;
            double circleRadius = SelectedRadius;

            Point3d pointOutCircle = MovePoint;

            double deltaX = pointOutCircle.X - circelCenter.X;
            double deltaY = pointOutCircle.Y - circelCenter.Y;
            double distance = Math.Sqrt(Math.Pow(deltaX, 2) + Math.Pow(deltaY, 2));

            double edgeX = circelCenter.X + (deltaX / distance) * circleRadius;
            double edgeY = circelCenter.Y + (deltaY / distance) * circleRadius;

            // Z is forced to 0, so the point lies in the XY plane even if the circle is raised.
            SelectedChordPoint = new Point3d(edgeX, edgeY, 0);
        }

        /// <summary>
        /// Uses the same crossing pick square as the arc tool; only a Circle as the first hit
        /// updates the selection.
        /// </summary>
        public void SelectCircle(Int32 pointX, Int32 pointY, Int32 pixelRange)
        {
            ObjectIdCollection ssetIds = new ObjectIdCollection();
            View.Select(new Point2dCollection(new[] { new Point2d(pointX - pixelRange, pointY - pixelRange), new Point2d(pointX + pixelRange, pointY + pixelRange) })
                       , new SR(ssetIds, dravoTo.GetDatabase().CurrentSpaceId), SelectionMode.Crossing);

            //포인터가 걸린 엔터티 객체를 검사
            if (ssetIds.Count > 0)
            {
                using (Transaction transaction = dravoTo.GetDatabase().TransactionManager.StartTransaction())
                {
                    using (DBObject entity = transaction.GetObject(ssetIds[0], OpenMode.ForRead))
                    {
                        if (entity is Circle circle)
                        {
                            SelectedCenterPoint = circle.Center;
                            SelectedRadius = circle.Radius;
                            IsCircleSelected = true;
                        }
                    }
                    transaction.Commit();
                }
            }
        }
        protected override void SetDatabase()
        {
            // Update AutoCad drawing Database

            HmPoint3D centerPoint = new HmPoint3D(SelectedCenterPoint.X, SelectedCenterPoint.Y, 0);
            HmPoint3D chordPoint = new HmPoint3D(SelectedChordPoint.X, SelectedChordPoint.Y, 0);
            // The stored entity gets a zero leader length and an empty text string, unlike the
            // preview.
            double leaderLength = 0;
            // The text position comes from the current cursor (MovePoint), not from a picked
            // point.
            HmPoint3D textPoint = new HmPoint3D(MovePoint.X, MovePoint.Y, 0);

            LanriLix.Entities.HmRadiusDimension radiusDimension = new HmRadiusDimension(centerPoint, chordPoint, leaderLength, "");
            radiusDimension.Text_TextPosition = textPoint;
            using (Transaction transaction = this.dravoTo.GetDatabase().TransactionManager.StartTransaction())
            {
                // The current layer's name is copied so the dimension goes on the active layer.
                string layer = (transaction.GetObject(this.dravoTo.GetDatabase().Clayer, OpenMode.ForRead) as LayerTableRecord).Name;
                transaction.Commit();
                radiusDimension.Layer = layer;
            }
            this.dravoTo.Entities.Add(radiusDimension);
        }
    }
}
