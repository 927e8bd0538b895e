using System.Collections.Generic;
using Teigha.Geometry;

namespace LanriLix
{
    public partial class HmEditor
    {
        /// <summary>
        /// A click while a grip is dragged: the left button puts the grip down at the cursor (or the object snap point) and edits its entity, any
        /// other button drops the drag. The document's entities are read again and each changed one is reported; settings the PEdit menu turned on
        /// for the drag are turned off again.
        /// </summary>
        private void DragDropModeExecute(MouseButton i_button, int i_x, int i_y)
        {
            HmGraphics graphics = viewPanel.Graphics;
            if (graphics == null || graphics.IsDisposed)
            {
                return;
            }

            // The object snap point wins over the cursor position, and its Z is taken as 0.
            Point3d point = graphics.OsnapControl?.SnapPoint != null
                ? new Point3d(graphics.OsnapControl.SnapPoint.X, graphics.OsnapControl.SnapPoint.Y, 0)
                : Aux.EyeToWorld(graphics.HelperDevice, i_x, i_y);
            bool isApply = i_button == MouseButton.Left;
            GripManager.DragFinal(point, isApply);
            MouseMode = Modes.Quiescent;

            if (isApply && this.olds != null)
            {
                DravoTo document = viewPanel.Document;
                // The entities are read again so that GetEntityByHandle returns each entity as
                // edited. An entity whose handle is no longer found gets no change event.
                document.Entities.LoadDatabase(false);
                foreach (LanriLix.Entities.HmEntity old in this.olds)
                {
                    LanriLix.Entities.HmEntity fresh = document.Entities.GetEntityByHandle(old.Handle);
                    if (fresh != null)
                    {
                        document.RaiseEntityChangedEvent(new EntityChangedEventArgs(old, fresh));
                    }
                }
            }

            // olds is cleared on every path, so a later drop cannot report entities from this one.
            this.olds = null;
            if (_isAutoDrawCursor)
            {
                viewPanel.IsDrawCursor = false;
                _isAutoDrawCursor = false;
            }

            if (_isAutoLayoutUpdate)
            {
                viewPanel.IsLayoutUpdate = false;
                _isAutoLayoutUpdate = false;
            }

            // The selection is refreshed because the entities were read again above.
            UpdateSelection(Selected);
            viewPanel.Update();
        }
    }
}
