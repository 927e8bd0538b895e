/*
 * Places an arc-length dimension on an existing arc. SelectArc finds an arc under the cursor and
 * stores its center and end points. From then on SubWorldDraw previews a Teigha ArcDimension whose
 * arc follows the cursor. When EditEntity calls SetDatabase, the stored points and the last picked
 * point become an HmArcDimension on the current layer, added to the document's entity list.
 */
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsSystem;
using Teigha.GraphicsInterface;
using System;
using LanriLix.Entities;
using HmGeometry;
using Point3d = Teigha.Geometry.Point3d;

namespace LanriLix.View.Wpf.Controls.DrawingControls
{
    public class DrawingArcDimensionControl : BaseDrawingCurveControl
    {
        /// <summary>
        /// Gates the preview: it stays false until SelectArc has found an arc.
        /// </summary>
        public bool IsArcSelected { get; set; }

        private Point3d SelectedCenterPoint { get; set; }
        private Point3d SelectedXline1Point { get; set; }
        private Point3d SelectedXline2Point { get; set; }

        public DrawingArcDimensionControl(Teigha.GraphicsSystem.View view, DravoTo doc) : base(view, doc)
        {

        }

        protected override void SubViewportDraw(ViewportDraw i_viewportDraw)
        {
        }

        protected override bool SubWorldDraw(WorldDraw worldDraw)
        {
            // Returning false before an arc is chosen draws nothing.
            if (!IsArcSelected)
            {
                return false;
            }

            Point3d pointOnXLine = new Point3d(0, 0, 0);

            // The dimension is only a temporary preview object, disposed after each draw, and is
            // never added to the database.
            using (var Adim = new ArcDimension(SelectedCenterPoint, SelectedXline1Point, SelectedXline2Point, pointOnXLine, null, ObjectId.Null))
            {
                Adim.SetDatabaseDefaults(dravoTo.GetDatabase());
                // ACI index 2 (yellow) for the dimension line, text and extension lines, to match
                // the yellow previews of the other tools.
                Adim.Dimclrd = Teigha.Colors.Color.FromColorIndex(ColorMethod.ByAci, 2);
                Adim.Dimclrt = Teigha.Colors.Color.FromColorIndex(ColorMethod.ByAci, 2);
                Adim.Dimclre = Teigha.Colors.Color.FromColorIndex(ColorMethod.ByAci, 2);
                // The arc point tracks the cursor, so the dimension line moves with the mouse.
                Adim.ArcPoint = MovePoint;
                Adim.WorldDraw(worldDraw);
            }
            return base.SubWorldDraw(worldDraw);
        }

        /// <summary>
        /// Selects with a square of side 2 × pixelRange centered on the screen point, e.g. (100,50)
        /// with range 3 spans (97,47) to (103,53), using crossing mode so touching entities count.
        /// </summary>
        public void SelectArc(Int32 pointX, Int32 pointY, Int32 pixelRange)
        {
            ObjectIdCollection ssetIds = new ObjectIdCollection();
            View.Select(new Point2dCollection(new[] { new Point2d(pointX - pixelRange, pointY - pixelRange), new Point2d(pointX + pixelRange, pointY + pixelRange) })
                       , new SR(ssetIds, dravoTo.GetDatabase().CurrentSpaceId), SelectionMode.Crossing);

            //포인터가 걸린 엔터티 객체를 검사
            if (ssetIds.Count > 0)
            {
                using (Transaction transaction = dravoTo.GetDatabase().TransactionManager.StartTransaction())
                {
                    // Only the first selected id is checked; if it is not an Arc, the previous
                    // selection and flag stay as they were.
                    using (DBObject entity = transaction.GetObject(ssetIds[0], OpenMode.ForRead))
                    {
                        if (entity is Arc arc)
                        {
                            SelectedCenterPoint = arc.Center;
                            SelectedXline1Point = arc.StartPoint;
                            SelectedXline2Point = arc.EndPoint;
                            IsArcSelected = true;
                        }
                    }
                    transaction.Commit();
                }
            }
        }

        protected override void SetDatabase()
        {
            // Update AutoCad drawing Database

            HmPoint3D centerPoint = new HmPoint3D(SelectedCenterPoint.X, SelectedCenterPoint.Y);
            HmPoint3D xLine1Point = new HmPoint3D(SelectedXline1Point.X, SelectedXline1Point.Y);
            HmPoint3D xLine2Point = new HmPoint3D(SelectedXline2Point.X, SelectedXline2Point.Y);
            // The last picked point sets where the dimension arc sits, so at least one point must
            // have been added.
            HmPoint3D movePoint = new HmPoint3D(Points[Points.Count - 1].X, Points[Points.Count - 1].Y);

            LanriLix.Entities.HmArcDimension arcDimension = new HmArcDimension(centerPoint, xLine1Point, xLine2Point, movePoint, null, null);
            using (Transaction transaction = this.dravoTo.GetDatabase().TransactionManager.StartTransaction())
            {
                // Looks up the name of the current layer (Clayer) so the new entity goes on the
                // layer the user is drawing on.
                string layer = (transaction.GetObject(this.dravoTo.GetDatabase().Clayer, OpenMode.ForRead) as LayerTableRecord).Name;
                transaction.Commit();
                arcDimension.Layer = layer;
            }
            this.dravoTo.Entities.Add(arcDimension);
        }
    }
}
