/*
 * Previews a grip drag without touching the stored entity: each world draw opens the grip's entity
 * read-only, edits a clone with ExGripManager.MoveGrip at DragPoint under EditMode, and draws that
 * clone in color 1. ExGripManager adds this drawable to the view, updates DragPoint and EditMode
 * as the mouse moves, and invalidates the device so the preview is redrawn.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

namespace LanriLix
{
    /// <summary>While a grip is dragged: draws its entity as it would be with the grip at <see cref="DragPoint"/>.</summary>
    public class ExGripDrag : DrawableImp
    {
        public ExGripDrag(ExGripData i_data)
        {
            Data = i_data;
            DragPoint = i_data.Point;
        }

        public ExGripData Data { get; }

        public Point3d DragPoint { get; set; }

        public EditMode EditMode { get; set; }

        protected override bool SubWorldDraw(WorldDraw wd)
        {
            ObjectId id = Data.EntityId;
            // A null or erased entity draws nothing, and false is returned.
            if (id.IsNull || id.IsErased)
            {
                return false;
            }

            using (Transaction tr = id.Database.TransactionManager.StartTransaction())
            {
                if (tr.GetObject(id, OpenMode.ForRead) is Entity entity)
                {
                    using (Entity copy = entity.Clone() as Entity)
                    {
                        ExGripManager.MoveGrip(copy, Data, DragPoint, EditMode);
                        wd.SubEntityTraits.Color = 1;
                        copy.WorldDraw(wd);
                    }
                }

                tr.Commit();
            }

            return true;
        }
    }
}
