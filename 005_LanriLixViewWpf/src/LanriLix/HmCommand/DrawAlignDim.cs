/*
 * Runs the DIMALIGNED command. Three GetPoint prompts collect two extension-line origins and the
 * dimension-line position, a DrawingAlignDimControl previews the dimension as the mouse moves, and
 * the result becomes an HmAlignedDimension in the view's document. Each prompt reuses the
 * factory's shared GetPoint instance, which is re-initialised on every fetch, and a false from
 * Execute ends the command without adding anything. Enter is forwarded to whichever prompt is
 * active.
 */
using Teigha.Geometry;
using LanriLix.HmCommand;

namespace LanriLix.HmCommand
{
    public class DrawAlignDim : BaseCommand
    {
        const string Name = "DIMALIGNED";

        BaseCommand curBehavior;
        Point3d firstPoint;
        Point3d secondPoint;
        Point3d lastPoint;

        public DrawAlignDim() : base(Name) { }

        public override void Init()
        {
            firstPoint = Point3d.Origin;
            secondPoint = Point3d.Origin;
            IsCancel = false;
            IsCommit = false;
        }

        public override bool Execute(params object[] input)
        {
            // Stores the outgoing command name as the previous one before this command becomes
            // current.
            Editor.CmdMgr.PreviusCommand = Editor.CmdMgr.CurrentCommand;
            Editor.CmdMgr.CurrentCommand = Name;
            if (Editor.Selected.Count > 0)
            {
                Editor.DisableCommand();
            }

            #region 첫 번째 치수보조선 원점 지정
            // The result is read through a cast to SubGetPoint, so this name must map to that
            // class in the factory.
            curBehavior = (BaseCommand)Editor.CmdFactory.GetCommand("GetPoint", this.HistoryTextBox, this.SystemMessageBox, this.InputCommandBox, this.Editor);
            if (!curBehavior.Execute("첫 번째 치수보조선 원점 지정 :"))
            {
                // No preview control exists yet, so the parameterless End passes null and also
                // clears the history text.
                End();
                return false;
            }

            LanriLix.GraphicsInterface.DrawingAlignDimControl control = new LanriLix.GraphicsInterface.DrawingAlignDimControl(Editor);

            firstPoint = ((SubGetPoint)curBehavior).ResultPt;
            System.Windows.Point cp = System.Windows.Input.Mouse.GetPosition(Editor.GetViewPanel());
            control.AddPoint(firstPoint);
            // Seeds the preview's moving end from the cursor's current screen position, converted
            // to world coordinates, so it shows before the first mouse-move event.
            control.MovePoint = LanriLix.Aux.EyeToWorld(Editor.GetViewPanel().Graphics.HelperDevice, cp.X, cp.Y);
            // Keeps the preview's moving end on the cursor. Every exit path below removes this
            // handler before End disposes the control.
            LanriLix.HmEditor.MouseMoveEventHandler handler = (i_point) => control.MovePoint = new Point3d(i_point.ToArray());
            Editor.GetMovePoint += handler;
            #endregion
            #region 두 번째 치수보조선 원점 지정
            curBehavior = (BaseCommand)Editor.CmdFactory.GetCommand("GetPoint", this.HistoryTextBox, this.SystemMessageBox, this.InputCommandBox, this.Editor);
            if (!curBehavior.Execute("두 번째 치수보조선 원점 지정 :"))
            {
                Editor.GetMovePoint -= handler;
                End(control);
                return false;
            }

            secondPoint = ((SubGetPoint)curBehavior).ResultPt;
            control.AddPoint(secondPoint);
            #endregion
            #region 치수선의 위치 지정
            curBehavior = (BaseCommand)Editor.CmdFactory.GetCommand("GetPoint", this.HistoryTextBox, this.SystemMessageBox, this.InputCommandBox, this.Editor);
            if (!curBehavior.Execute("치수선의 위치 지정 :"))
            {
                Editor.GetMovePoint -= handler;
                End(control);
                return false;
            }

            Editor.GetMovePoint -= handler;

            lastPoint = ((SubGetPoint)curBehavior).ResultPt;
            #endregion

            LanriLix.Entities.HmAlignedDimension entity = new LanriLix.Entities.HmAlignedDimension(
                new HmGeometry.HmPoint3D(firstPoint.X, firstPoint.Y, firstPoint.Z),
                new HmGeometry.HmPoint3D(secondPoint.X, secondPoint.Y, secondPoint.Z),
                new HmGeometry.HmPoint3D(lastPoint.X, lastPoint.Y, lastPoint.Z));

            Editor.GetViewPanel().Document.Entities.Add(entity);

            SystemMessageBox("", 0);
            End(control);
            return true;
        }

        private void End() { End(null); HistoryTextBox(""); }
        private void End(LanriLix.GraphicsInterface.DrawingAlignDimControl control)
        {
            Editor.MouseMode = LanriLix.Modes.Quiescent;
            Editor.DisableCommand();
            if (control != null && !control.IsDisposed) { control.Dispose(); }
            // Init does not reset lastPoint, so after a cancel at an earlier prompt LastPoint gets
            // the previous run's dimension-line position, or the default point on a first run.
            LastPoint = lastPoint;
        }

        public override void Enter(EnterMode enterMode)
        {
            if (curBehavior != null)
                curBehavior.Enter(enterMode);
        }
    }
}
