/*
 * Previews a move. The constructor adds the drawable to the given view, and each change of
 * EndPoint invalidates that view. SubWorldDraw then draws transformed clones of the selected
 * entities, followed by the line from StartPoint to EndPoint. Dispose erases the drawable from the
 * view.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

namespace LanriLix.GraphicsInterface
{
    /// <summary>MOVE: draws the selected entities displaced from <see cref="StartPoint"/> to <see cref="EndPoint"/>, with the displacement line.</summary>
    public class CommandDrawingControl : DrawableImp
    {
        private readonly ObjectIdCollection selected;
        private Teigha.GraphicsSystem.View view;
        private Point3d endPoint;

        public CommandDrawingControl(ObjectIdCollection i_selected, Teigha.GraphicsSystem.View i_view)
        {
            selected = i_selected;
            view = i_view;
            view.Add(this);
        }

        public Point3d StartPoint { get; set; }

        /// <summary>Where the selection is dragged to; setting it redraws the view.</summary>
        public Point3d EndPoint
        {
            get { return endPoint; }
            set
            {
                endPoint = value;
                view?.Invalidate();
            }
        }

        protected override bool SubWorldDraw(WorldDraw wd)
        {
            // Nothing is drawn and false is returned for an empty selection or a zero
            // displacement.
            if (selected == null || selected.Count == 0 || StartPoint == EndPoint)
            {
                return false;
            }

            // For example, StartPoint (1,1,0) and EndPoint (4,5,0) give the vector (3,4,0).
            Matrix3d displacement = Matrix3d.Displacement(EndPoint - StartPoint);
            wd.SubEntityTraits.Color = 2;
            // All selected ids are read through the database of the first one.
            using (Transaction tr = selected[0].Database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in selected)
                {
                    // Erased ids and objects that are not entities are skipped.
                    if (id.IsErased || !(tr.GetObject(id, OpenMode.ForRead) is Entity entity))
                    {
                        continue;
                    }

                    // Only a clone is moved, so the stored entity is unchanged; the clone is
                    // disposed right after it is drawn.
                    using (Entity copy = entity.Clone() as Entity)
                    {
                        copy.TransformBy(displacement);
                        copy.WorldDraw(wd);
                    }
                }

                tr.Commit();
            }

            // The displacement line is drawn in color 1 after the entities in color 2.
            wd.SubEntityTraits.Color = 1;
            wd.Geometry.WorldLine(StartPoint, EndPoint);
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (view != null)
            {
                view.Erase(this);
                view.Invalidate();
            }

            // Clearing the view makes a second Dispose skip the erase, and stops EndPoint from
            // invalidating.
            view = null;
            base.Dispose(disposing);
        }
    }
}
