/*
 * Previews and applies a rotation of the selected entities about Points[0]. SubWorldDraw turns the
 * direction from Points[0] to the cursor into an angle from the positive X axis and stores it in
 * MoveAngle. It then draws rotated clones in colour 2 with a colour 1 guide line. SetDatabase
 * rotates each matching HmEntity by that stored angle about the Z axis through Points[0], inside
 * one undo step. It therefore relies on a preview having run.
 */
using LanriLix.Entities;
using LanriLix.View.Wpf;
using HmGeometry;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using Teigha.Runtime;
using static LanriLix.View.Wpf.Controls.EditingControls.GridControl;

namespace LanriLix.View.Wpf.Controls.EditingControls;

public class RotateControl : BaseEditingControl
{

    /// <summary>
    /// Angle in radians, counter-clockwise from +X in the range 0 to just under 2π; written only by
    /// SubWorldDraw.
    /// </summary>
    private double MoveAngle {  get; set; }

    public RotateControl(Teigha.GraphicsSystem.View view, DravoTo doc) : base(view, doc)
    {

    }
    protected override bool SubWorldDraw(WorldDraw i_worldDraw)
    {
        if (SelectedEntities.Count == 0)
        {
            return false;
        }
        // Equal points would give a zero vector with no direction to measure.
        if (Points[0] == MovePoint)
        {
            return false;
        }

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
        Teigha.Geometry.Vector3d moveV = MovePoint - Points[0];
        //绘制移动辅助线
        using (Teigha.DatabaseServices.Line line = new(Points[0], MovePoint))
        {

            i_worldDraw.SubEntityTraits.Color = 1;
            line.WorldDraw(i_worldDraw);

        }
        // Normalised so that the dot product with the X axis is the cosine of the angle.
        moveV = moveV.GetNormal();
        double dp = Teigha.Geometry.Vector3d.XAxis.DotProduct(moveV);
        MoveAngle = Math.Acos(dp);
        // Acos only yields 0 to π, so a direction below the X axis is mapped into the lower half
        // turn; e.g. direction (0,-1): acos(0) = π/2, and Y < 0 gives 2π - π/2 = 3π/2, while (1,0)
        // gives 0.
        if (moveV.Y < 0)
        {
            MoveAngle = 2 * Math.PI - MoveAngle;
        }
        GEs.Sort(new CircleFirstComparer());
        foreach (Teigha.DatabaseServices.Entity entity in GEs)
        {
            // Each clone is rotated about the Z axis through the base point.
            entity.TransformBy(Teigha.Geometry.Matrix3d.Rotation(MoveAngle, new Teigha.Geometry.Vector3d(0, 0, 1), Points[0]));
            i_worldDraw.SubEntityTraits.Color = 2;
            
            // Dimensions carry separate line, text and extension colours, so each is set to colour
            // 2 for the preview.
            if (entity is Teigha.DatabaseServices.Dimension dim)
            {
                dim.Dimclrd = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, 2);
                dim.Dimclrt = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, 2);
                dim.Dimclre = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, 2);
            }else if(entity is Teigha.DatabaseServices.RasterImage image)
            {
                // Raster images also get a closed rectangle drawn along their rotated bounds.
                Teigha.DatabaseServices.Polyline poly = new Teigha.DatabaseServices.Polyline();
                Teigha.DatabaseServices.Extents3d range = image.Bounds.Value;
                poly.AddVertexAt(0, new Teigha.Geometry.Point2d(range.MinPoint.X, range.MaxPoint.Y), 0, 0, 0);
                poly.AddVertexAt(1, new Teigha.Geometry.Point2d(range.MaxPoint.X, range.MaxPoint.Y), 0, 0, 0);
                poly.AddVertexAt(2, new Teigha.Geometry.Point2d(range.MaxPoint.X, range.MinPoint.Y), 0, 0, 0);
                poly.AddVertexAt(3, new Teigha.Geometry.Point2d(range.MinPoint.X, range.MinPoint.Y), 0, 0, 0);
                poly.Closed = true;
                poly.WorldDraw(i_worldDraw);
            }
            entity.WorldDraw(i_worldDraw);
            
        }
        // Clones are disposed after drawing; only MoveAngle survives the preview.
        foreach (object obj in GEs)
        {
            ((Teigha.DatabaseServices.Entity)obj).Dispose();
        }
        return base.SubWorldDraw(i_worldDraw);

    }
    protected override void SetDatabase()
    {
        Teigha.DatabaseServices.Database db = dravoTo.GetDatabase();
        List<HmEntity> hgs = new List<HmEntity>();
        using (Teigha.DatabaseServices.Transaction trans = db.TransactionManager.StartTransaction())
        {
            foreach (Teigha.DatabaseServices.ObjectId objectId in SelectedEntities)
            {
                using Teigha.DatabaseServices.DBObject dBObject = trans.GetObject(objectId, Teigha.DatabaseServices.OpenMode.ForRead);
                long objectHandle = dBObject.Handle.Value;
                HmEntity hg = dravoTo.Entities.GetEntityByHandle(objectHandle);
                if (hg == null)
                {
                    continue;
                }
                hgs.Add(hg);
            }
            trans.Commit();
        }
        dravoTo.StartUndo();
        foreach (HmEntity hg in hgs)
        {
            // Every entity turns by the same stored angle about Z through the base point, with the
            // base point's Z dropped.
            hg.Rotate(MoveAngle, new HmVector3D(0, 0, 1), new HmPoint3D(Points[0].X, Points[0].Y));
        }
    }
}
