/*
 * Runs the MOVE command as a chain of blocking sub-commands. If nothing is selected it first asks
 * for a selection, then it asks for a base point and a second point, showing a rubber-band preview
 * while the mouse moves, and finally moves the selected entities by the vector between the two
 * points. Each sub-command comes from the editor's command factory and returns false on cancel;
 * End then restores the editor and Execute returns false.
 */
using LanriLix.GraphicsInterface;
using static LanriLix.HmEditor;
using HmGeometry;
using System.Threading;
using System.Windows;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;

namespace LanriLix.HmCommand
{
    public class ModifyMove : BaseCommand
    {
        public const string Name = "MOVE";

        private BaseCommand curBehavior;

        /// <summary>
        /// Public so the picked points stay readable after Execute; Init resets both to the origin.
        /// </summary>
        public Point3d basePoint;

        public Point3d targetPoint;

        public ModifyMove() : base(Name)
        {
        }

        public override void Init()
        {
            basePoint = Point3d.Origin;
            targetPoint = Point3d.Origin;
        }

        public override bool Execute(params object[] input)
        {
            Editor.CmdMgr.CurrentCommand = Name;
            if (Editor.Selected.Count < 1)
            {
                curBehavior = Editor.CmdFactory.GetCommand("SelectEntity", HistoryTextBox, SystemMessageBox, InputCommandBox, Editor);
                if (!curBehavior.Execute())
                {
                    End();
                    return false;
                }
            }

            curBehavior = Editor.CmdFactory.GetCommand("GetPoint", HistoryTextBox, SystemMessageBox, InputCommandBox, Editor);
            if (!curBehavior.Execute("기준점 지정 :"))
            {
                End();
                return false;
            }
            // The preview control exists only once the base point is known, and every later exit
            // disposes it through End(control).
            var control = new CommandDrawingControl(Editor.Selected, Editor.GetViewPanel().Graphics.GetActiveView());
            basePoint = (curBehavior as SubGetPoint).ResultPt;
            control.StartPoint = new Point3d(basePoint.ToArray());
            control.EndPoint = control.StartPoint;
            MouseMoveEventHandler moveEvent = (i_point) =>
            {
                control.EndPoint = new Point3d(i_point.ToArray());
                // Invoking an empty delegate at Render priority makes the dispatcher process
                // queued work down to that priority, so the preview repaints right after EndPoint
                // changes.
                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, new ThreadStart(delegate { }));
            };
            Editor.GetMovePoint += moveEvent;

            curBehavior = Editor.CmdFactory.GetCommand("GetPoint", HistoryTextBox, SystemMessageBox, InputCommandBox, Editor);
            if (!curBehavior.Execute("두 번째 점 지정 :"))
            {
                // The move handler is removed before End on both paths, so the disposed control
                // gets no further points.
                Editor.GetMovePoint -= moveEvent;
                End(control);
                return false;
            }
            Editor.GetMovePoint -= moveEvent;

            targetPoint = (curBehavior as SubGetPoint).ResultPt;
            // Example: base (1,1) and second point (4,5) give the vector (3,4,0), which is applied
            // to every selected entity.
            var vector = basePoint.GetVectorTo(targetPoint);

            var oids = new System.Collections.Generic.List<long>();

            foreach (ObjectId oid in Editor.Selected)
            {
                oids.Add(oid.Handle.Value);
            }
            var entList = Editor.GetSelectedHmEntities();
            var v = new HmGeometry.HmVector3D(vector.X, vector.Y, vector.Z);
            if (!Editor.GetViewPanel().Document.Entities.Query(entList).Move(v))
            {
                End(control);
                return false;
            }

            SystemMessageBox.Invoke("", 0);
            End(control);
            return true;
        }

        private void End()
        {
            End(null);
        }

        /// <summary>
        /// Returns the mouse mode to Quiescent and disables the command on success as well as
        /// failure; the preview control is disposed only when one is given and not already
        /// disposed.
        /// </summary>
        private void End(CommandDrawingControl control)
        {
            Editor.MouseMode = Modes.Quiescent;
            Editor.DisableCommand();
            if (control != null && !control.IsDisposed)
            {
                control.Dispose();
            }
        }

        public override void Enter(EnterMode enterMode)
        {
        }
    }
}
