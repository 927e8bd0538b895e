/*
 * Previews and applies a join of the selected lines and arcs. While the cursor moves, SubWorldDraw
 * reads each selected entity and keeps clones of only the lines and arcs. It shifts those clones
 * by the vector from Points[0] to MovePoint and draws them in colour 2 beside a colour 1 guide
 * line. SetDatabase maps each selected id to its HmEntity by handle, opens an undo step and hands
 * the whole list to PublicModify.MJoin.
 */
using LanriLix.Entities;
using LanriLix.Linetype;
using HmGeometry;
using System.Windows;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using Teigha.Runtime;
using static LanriLix.View.Wpf.Controls.EditingControls.GridControl;

namespace LanriLix.View.Wpf.Controls.EditingControls;

public class MJoinControl : BaseEditingControl
{
    public MJoinControl(Teigha.GraphicsSystem.View view, DravoTo doc) : base(view, doc)
    {
    }
    protected override bool SubWorldDraw(WorldDraw wd)
    {
        if (SelectedEntities.Count == 0)
        {
            return false;
        }
        // Nothing is drawn while the cursor sits on the base point, so a zero offset never puts a
        // preview exactly over the originals.
        if (Points[0] == MovePoint)
        {
            return false;
        }
        Teigha.DatabaseServices.Database db = dravoTo.GetDatabase();
        
        List<Teigha.DatabaseServices.Curve> GEs = new List<Teigha.DatabaseServices.Curve>();
        using (Teigha.DatabaseServices.Transaction trans = db.TransactionManager.StartTransaction())
        {
            foreach(Teigha.DatabaseServices.ObjectId objectId in SelectedEntities)
            {
                using Teigha.DatabaseServices.Entity entity = trans.GetObject(objectId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.Entity;
                // Exact type comparison, so subclasses of Line or Arc are not included in the
                // preview.
                if (entity.GetType() == typeof(Teigha.DatabaseServices.Line)|| entity.GetType() == typeof(Teigha.DatabaseServices.Arc))
                {
                    // Clones are moved and drawn instead of the database objects, so the preview
                    // leaves the drawing untouched.
                    GEs.Add(entity.Clone() as Teigha.DatabaseServices.Curve);
                }
            }
            trans.Commit();
        }
        // e.g. base (10,5,0) and cursor (12,9,0) give (2,4,0), applied to every clone as a
        // displacement.
        Teigha.Geometry.Vector3d moveVector = MovePoint - Points[0];
        //绘制移动辅助线
        using (Teigha.DatabaseServices.Line line = new(Points[0], MovePoint))
        {
            
            wd.SubEntityTraits.Color = 1;
            line.WorldDraw(wd);
            
        }
        // The clones are drawn in the order given by CircleFirstComparer.
        GEs.Sort(new CircleFirstComparer());
        foreach (Teigha.DatabaseServices.Entity entity in GEs)
        {
            entity.TransformBy(Teigha.Geometry.Matrix3d.Displacement(moveVector));
            wd.SubEntityTraits.Color = 2;
            if (entity is Teigha.DatabaseServices.Dimension dim)
            {
                dim.Dimclrd = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, 2);
                dim.Dimclrt = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, 2);
                dim.Dimclre = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, 2);
            }
            else if (entity is Teigha.DatabaseServices.RasterImage image)
            {
                Teigha.DatabaseServices.Polyline poly = new Teigha.DatabaseServices.Polyline();
                Teigha.DatabaseServices.Extents3d range = image.Bounds.Value;
                poly.AddVertexAt(0, new Teigha.Geometry.Point2d(range.MinPoint.X, range.MaxPoint.Y), 0, 0, 0);
                poly.AddVertexAt(1, new Teigha.Geometry.Point2d(range.MaxPoint.X, range.MaxPoint.Y), 0, 0, 0);
                poly.AddVertexAt(2, new Teigha.Geometry.Point2d(range.MaxPoint.X, range.MinPoint.Y), 0, 0, 0);
                poly.AddVertexAt(3, new Teigha.Geometry.Point2d(range.MinPoint.X, range.MinPoint.Y), 0, 0, 0);
                poly.Closed = true;
                poly.WorldDraw(wd);
            }
            entity.WorldDraw(wd);
            
        }
        // The clones are owned by this method and disposed once all have been drawn.
        foreach (Teigha.DatabaseServices.Curve obj in GEs)
        {
            (obj).Dispose();
        }
        return base.SubWorldDraw(wd);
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
                HmEntity hg = dravoTo.Entities.GetEntityByHandle(dBObject.Handle.Value);
                // Selected objects without a matching HmEntity are left out of the join.
                if (hg != null) hgs.Add(hg);
            }
            trans.Commit();
        }
        // The undo step is opened after the lookup and before the join changes any entity.
        dravoTo.StartUndo();
        PublicModify.MJoin(hgs, true);
    }
}
