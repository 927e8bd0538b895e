/*
 * Extends picked curves to boundary entities. SelectCurve runs once per click. It hit-tests a
 * small screen square around the cursor. If the first hit is a line, polyline or arc that is not
 * among SelectedEntities, it records the curve id together with the four world-space corners of
 * that square. SetDatabase then walks the recorded curves in order and intersects each with its
 * own pick square. It then asks the matching HmEntity to extend toward the SelectedEntities from
 * the first crossing point, and afterwards clears both lists. No preview is drawn for this
 * command.
 */
using LanriLix.Entities;
using LanriLix.View.Wpf;
using HmGeometry;
using System.Linq;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using Teigha.Runtime;
using static LanriLix.View.Wpf.Controls.EditingControls.GridControl;
using Teigha.DatabaseServices;
using Teigha.Colors;
using Teigha.GraphicsSystem;
using Teigha.Geometry;

using Entity = Teigha.DatabaseServices.Entity;
using Polyline = Teigha.DatabaseServices.Polyline;

namespace LanriLix.View.Wpf.Controls.EditingControls;

public class ExtendControl : BaseEditingControl
{
    /// <summary>
    /// 选择延伸至的曲线
    /// </summary>
    public ObjectIdCollection SelectingCurveIds { get; set; } = new();

    /// <summary>
    /// 框选范围的四个点
    /// </summary>
    private List<Point3d> RangePoints { get; set; } = new();

    public ExtendControl(Teigha.GraphicsSystem.View view, DravoTo doc) : base(view, doc)
    {
    }
    protected override bool SubWorldDraw(WorldDraw i_worldDraw)
    {

        return false;
    }

    /// <param name="pointX">X方向光标坐标</param>
    /// <param name="pointY">Y方向光标坐标</param>
    /// <param name="pixelRange">前端到后端的像素偏移量</param>
    public bool SelectCurve(int pointX, int pointY, HmGraphics graphics, int pixelRange)
    {
        // The hit square spans this many screen pixels on each side of the cursor point along both
        // axes.
        pixelRange = 3;
        ObjectIdCollection ids = new();
        View.Select(new Point2dCollection
        (new Point2d[]{
            new Point2d(pointX - pixelRange,pointY - pixelRange),
            new Point2d(pointX + pixelRange,pointY + pixelRange)}), new SR(ids, dravoTo.GetDatabase().CurrentSpaceId), SelectionMode.Crossing);
        if (ids.Count > 0)
        {
            //源堆叠避免添加
            foreach (ObjectId objectId in SelectedEntities)
            {
                // Only the first hit is considered; if it is one of the extension boundaries, the
                // click is rejected so a boundary is not also recorded as a curve to extend.
                if (ids[0] == objectId)
                {
                    return false;
                }
            }
            using Transaction trans = dravoTo.GetDatabase().TransactionManager.StartTransaction();
            using (Entity entity = trans.GetObject(ids[0], OpenMode.ForRead) as Entity)
            {
                if (entity is Line || entity is Polyline || entity is Arc)
                {
                    // The id and its four corners are added together, keeping RangePoints at
                    // exactly four entries per id; for a click at (100,50) the corners are
                    // (97,53), (103,53), (103,47), (97,47) before conversion to world coordinates.
                    SelectingCurveIds.Add(ids[0]);
                    //记录选择区域
                    Point3d RangePnt1 = Aux.EyeToWorld(graphics.HelperDevice, pointX - pixelRange, pointY + pixelRange);
                    Point3d RangePnt2 = Aux.EyeToWorld(graphics.HelperDevice, pointX + pixelRange, pointY + pixelRange);
                    Point3d RangePnt3 = Aux.EyeToWorld(graphics.HelperDevice, pointX + pixelRange, pointY - pixelRange);
                    Point3d RangePnt4 = Aux.EyeToWorld(graphics.HelperDevice, pointX - pixelRange, pointY - pixelRange);
                    RangePoints.Add(RangePnt1);
                    RangePoints.Add(RangePnt2);
                    RangePoints.Add(RangePnt3);
                    RangePoints.Add(RangePnt4);
                }
            }
            trans.Commit();
            // Returns true whenever something was hit that is not a boundary, including hits that
            // are not lines, polylines or arcs and so were not recorded.
            return true;
        }
        return false;
    }


    protected override void SetDatabase()
    {
        Database db = dravoTo.GetDatabase();

        // Boundary entities that the picked curves are extended toward, looked up by handle from
        // SelectedEntities.
        List<HmEntity> entities = new List<HmEntity>();
        using (Transaction trans = db.TransactionManager.StartTransaction())
        {
            foreach (ObjectId objectId in SelectedEntities)
            {
                using DBObject dBObject = trans.GetObject(objectId, OpenMode.ForRead);
                long objectHandle = dBObject.Handle.Value;
                var entity = dravoTo.Entities.GetEntityByHandle(objectHandle);
                entities.Add(entity);
            }
            int rangeIndex = 0;
            foreach (ObjectId objectId in SelectingCurveIds)
            {
                using Curve entity = trans.GetObject(objectId, OpenMode.ForRead) as Curve;
                long objectHandle = entity.Handle.Value;
                var targetEntity = dravoTo.Entities.GetEntityByHandle(objectHandle);
                var geometry = targetEntity.Geometry;
                // Each curve consumes the next four corners; e.g. the third recorded curve
                // (rangeIndex 2) reads RangePoints[8] to RangePoints[11].
                int rangeBase = rangeIndex++ * 4;
                List<HmVertex2D> rangePoints = new List<HmVertex2D>
                {
                    new HmVertex2D(RangePoints[rangeBase].X, RangePoints[rangeBase].Y),
                    new HmVertex2D(RangePoints[rangeBase + 1].X, RangePoints[rangeBase + 1].Y),
                    new HmVertex2D(RangePoints[rangeBase + 2].X, RangePoints[rangeBase + 2].Y),
                    new HmVertex2D(RangePoints[rangeBase + 3].X, RangePoints[rangeBase + 3].Y)
                };
                // Closed polygon in the XY plane rebuilt from the pick square, with Z dropped.
                HmPolyline poly = new(Poly3dType.XYPlane, rangePoints, true);
                List<HmPoint2D> intersectPnt = new();
                // A curve that does not cross its own pick square is left unchanged; otherwise the
                // first crossing point, a point on the curve near where it was clicked, is passed
                // to Extend.
                if (geometry.Intersect(poly.Geometry, ref intersectPnt, true) > 0)
                {
                    targetEntity.Extend(entities, new HmPoint3D(intersectPnt[0].X, intersectPnt[0].Y));
                }
            }
            trans.Commit();
        }
        // Clearing both lists together restarts the id-to-corners pairing for the next command.
        SelectingCurveIds.Clear();
        RangePoints.Clear();
    }
}
