/*
 * Collects the ids of entities hit by a viewport selection into a collection the caller owns. For
 * each hit, Selected climbs to the ancestor just below the root. When the root's id matches the
 * given space, it adds that ancestor's id once.
 */
using System;
using Teigha.DatabaseServices;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;

namespace LanriLix
{
    public class SR : SelectionReactor
    {
        ObjectIdCollection selected;
        ObjectId spaceId;
        public SR(ObjectIdCollection i_selected, ObjectId i_id)
        {
            spaceId = i_id;
            selected = i_selected;
        }
        public override bool Selected(DrawableDesc pDrawableDesc)
        {
            DrawableDesc parent = pDrawableDesc;
            // A hit with no parent is rejected with false.
            if (parent.Parent == null)
                return false;

            // The loop stops when the next parent is the root, leaving parent as the root's direct
            // child. The cast assumes every ancestor is a DrawableDesc.
            while ((parent.Parent as DrawableDesc).Parent != null)
            {
                parent = parent.Parent as DrawableDesc;
            }

            if (parent.PersistId != IntPtr.Zero)
            {
                // The root's pointer is compared with the space id's raw pointer, so only entities
                // owned directly by that space are recorded.
                if ((parent.Parent as DrawableDesc).PersistId == spaceId.OldIdPtr)
                {
                    parent.MarkedToSkip = true;
                    ObjectId childId = new ObjectId(parent.PersistId);

                    if (!this.selected.Contains(childId))
                        this.selected.Add(childId);
                }
            }
            return true;
        }

        public override SelectionReactorResult Selected(PathNode A_0, Teigha.GraphicsInterface.Viewport A_1)
        {
            return SelectionReactorResult.kNotImplemented;
        }
    }
}
