/*
 * Previews and applies an offset of the selected curves. With one point picked, SubWorldDraw only
 * draws a colour 1 guide line to the cursor. With two, the distance between them becomes the
 * offset size. It then draws, in colour 2, the offset of each cloned line, polyline, arc or circle
 * on the side where the cursor lies. SetDatabase repeats the side test against a third stored
 * point and builds a signed distance per curve handle. After opening an undo step, it calls
 * dravoTo.Offset once per curve.
 */
using LanriLix;
using LanriLix.Entities;
using LanriLix.View.Wpf;
using HmGeometry;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using Teigha.Runtime;
using static LanriLix.View.Wpf.Controls.EditingControls.GridControl;

namespace LanriLix.View.Wpf.Controls.EditingControls;

public class OffsetControl : BaseEditingControl
{

    public OffsetControl(Teigha.GraphicsSystem.View view, DravoTo doc) : base(view, doc)
    {

    }
    protected override bool SubWorldDraw(WorldDraw i_worldDraw)
    {
        if (SelectedEntities.Count == 0)
        {
            return false;
        }
        // Points.Count selects the stage: one point shows the guide line, two show offset
        // previews, and any other count draws nothing.
        if (Points.Count == 1)
        {
            using Teigha.DatabaseServices.Line line = new(Points[0], MovePoint);

            i_worldDraw.SubEntityTraits.Color = 1;
            line.WorldDraw(i_worldDraw);

        }
        else if (Points.Count == 2)
        {
            Teigha.Geometry.Vector3d vec = Points[1] - Points[0];
            // The offset size is fixed by the first two points; the cursor only chooses the side.
            double dist = vec.Length;
            i_worldDraw.SubEntityTraits.Color = 2;
            
            Teigha.DatabaseServices.Database db = dravoTo.GetDatabase();

            List<object> GEs = new List<object>();
            using (Teigha.DatabaseServices.Transaction trans = db.TransactionManager.StartTransaction())
            {
                foreach (Teigha.DatabaseServices.ObjectId objectId in SelectedEntities)
                {
                    using Teigha.DatabaseServices.Entity entity = trans.GetObject(objectId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.Entity;
                    GEs.Add(entity.Clone());
                }
                trans.Commit();
            }
            foreach (Teigha.DatabaseServices.Entity entity in GEs)
            {
                if (entity is Teigha.DatabaseServices.Line line)
                {
                    Teigha.Geometry.Point3d offsetPnt1 = line.StartPoint;
                    Teigha.Geometry.Point3d offsetPnt2 = line.EndPoint;
                    // Cross product of the line direction with the vector to the cursor, positive
                    // when the cursor lies to the left; e.g. line (0,0)->(10,0) with cursor (5,3)
                    // gives 10*3 - 0*5 = 30, so +dist, and cursor (5,-3) gives -30, so -dist.
                    dist = (offsetPnt2.X - offsetPnt1.X) * (MovePoint.Y - offsetPnt1.Y) - (offsetPnt2.Y - offsetPnt1.Y) * (MovePoint.X - offsetPnt1.X) > 0
                        ? Math.Abs(dist)
                        : -Math.Abs(dist);
                    // Only the first curve returned by GetOffsetCurves is drawn.
                    Teigha.DatabaseServices.Entity offsetCurve = (Teigha.DatabaseServices.Entity)line.GetOffsetCurves(dist)[0];
                    offsetCurve.WorldDraw(i_worldDraw);
                }
                else if (entity is Teigha.DatabaseServices.Polyline poly)
                {
                    // For polylines the side is decided by the straight chord from start point to
                    // end point, not by the segment nearest the cursor.
                    dist = (poly.EndPoint.X - poly.StartPoint.X) * (MovePoint.Y - poly.StartPoint.Y) - (poly.EndPoint.Y - poly.StartPoint.Y) * (MovePoint.X - poly.StartPoint.X) > 0
                        ? Math.Abs(dist)
                        : -Math.Abs(dist);
                    Teigha.DatabaseServices.Entity offsetCurve = (Teigha.DatabaseServices.Entity)poly.GetOffsetCurves(dist)[0];
                    offsetCurve.WorldDraw(i_worldDraw);
                }
                else if (entity is Teigha.DatabaseServices.Arc arc)
                {
                    arc.GetClosestPointTo(MovePoint, false);
                    // A cursor farther from the centre than the radius gives a positive distance;
                    // e.g. centre (0,0), radius 5, cursor 7 away gives 7 - 5 = 2 > 0, so +dist.
                    dist = (MovePoint - arc.Center).Length - arc.Radius > 0
                        ? Math.Abs(dist)
                        : -Math.Abs(dist);
                    Teigha.DatabaseServices.Entity offsetCurve = (Teigha.DatabaseServices.Entity)arc.GetOffsetCurves(dist)[0];
                    offsetCurve.WorldDraw(i_worldDraw);
                }
                else if (entity is Teigha.DatabaseServices.Circle circle)
                {
                    // Same outside-or-inside test as for arcs.
                    dist = (MovePoint - circle.Center).Length - circle.Radius > 0
                        ? Math.Abs(dist)
                        : -Math.Abs(dist);
                    Teigha.DatabaseServices.Entity offsetCurve = (Teigha.DatabaseServices.Entity)circle.GetOffsetCurves(dist)[0];
                    offsetCurve.WorldDraw(i_worldDraw);
                }

            }
            foreach (Teigha.DatabaseServices.Entity obj in GEs)
            {
                obj.Dispose();
            }
            
            
        }
        // Returns false at every stage without calling base.SubWorldDraw.
        return false;
    }
    protected override void SetDatabase()
    {
        // the distance between the first two points, on the side of the third, as the preview shows it
        double dist = (Points[1] - Points[0]).Length;
        // SetDatabase needs three stored points: the first two give the size, the third gives the
        // side.
        Teigha.Geometry.Point3d side = Points[2];
        Dictionary<long, double> offsets = new Dictionary<long, double>();
        using (Teigha.DatabaseServices.Transaction trans = dravoTo.GetDatabase().TransactionManager.StartTransaction())
        {
            foreach (Teigha.DatabaseServices.ObjectId objectId in SelectedEntities)
            {
                using Teigha.DatabaseServices.Curve curve = trans.GetObject(objectId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.Curve;
                // Selected objects that are not curves get no offset entry.
                if (curve == null)
                {
                    continue;
                }
                // Same side tests as the preview: distance from the centre for arcs and circles,
                // and the start-to-end cross product for every other curve.
                bool positive = curve switch
                {
                    Teigha.DatabaseServices.Arc arc => (side - arc.Center).Length - arc.Radius > 0,
                    Teigha.DatabaseServices.Circle circle => (side - circle.Center).Length - circle.Radius > 0,
                    _ => (curve.EndPoint.X - curve.StartPoint.X) * (side.Y - curve.StartPoint.Y) - (curve.EndPoint.Y - curve.StartPoint.Y) * (side.X - curve.StartPoint.X) > 0
                };
                // Keyed by handle, so a curve selected twice keeps a single entry.
                offsets[curve.Handle.Value] = positive ? dist : -dist;
            }
            trans.Commit();
        }
        dravoTo.StartUndo();
        foreach (KeyValuePair<long, double> offset in offsets)
        {
            // Each curve is offset on its own call so each gets its own signed distance.
            dravoTo.Offset(new List<long> { offset.Key }, offset.Value, out _);
        }
    }
}
