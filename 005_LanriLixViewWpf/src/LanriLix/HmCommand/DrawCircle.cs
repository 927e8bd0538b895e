/*
 * Runs the CIRCLE command. A GetPoint prompt takes the centre, a GetLength prompt that also
 * receives the centre takes the radius, and an HmCircle with that radius is added to the view's
 * document. Once the centre is picked, a DrawingCircleControl follows the cursor through the
 * editor's GetMovePoint event until the radius is given or the prompt fails.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;

using LanriLix.HmCommand;

namespace LanriLix.HmCommand
{
    public class DrawCircle : BaseCommand
    {
        const string Name = "CIRCLE";

        BaseCommand curBehavior;
        Point3d basePoint;
        Point3d targetPoint;

        public DrawCircle() : base(Name) { }

        public override void Init()
        {
            basePoint = Point3d.Origin;
            targetPoint = Point3d.Origin;
            IsCancel = false;
            IsCommit = false;
        }

        public override bool Execute(params object[] input)
        {
            Editor.CmdMgr.PreviusCommand = Editor.CmdMgr.CurrentCommand;
            Editor.CmdMgr.CurrentCommand = Name;
            if (Editor.Selected.Count > 0)
            {
                Editor.DisableCommand();
            }

            #region 중심점 지정
            curBehavior = (BaseCommand)Editor.CmdFactory.GetCommand("GetPoint", this.HistoryTextBox, this.SystemMessageBox, this.InputCommandBox, Editor);
            if (!curBehavior.Execute("중심점 지정 :"))
            {
                End();
                return false;
            }

            // Built only after the centre exists, so cancelling the first prompt takes the End()
            // path, which disposes nothing.
            LanriLix.GraphicsInterface.DrawingCircleControl control = new LanriLix.GraphicsInterface.DrawingCircleControl(Editor.GetViewPanel().Graphics);

            basePoint = ((SubGetPoint)curBehavior).ResultPt;
            System.Windows.Point cp = System.Windows.Input.Mouse.GetPosition(Editor.GetViewPanel());
            control.AddPoint(basePoint);
            control.MovePoint = LanriLix.Aux.EyeToWorld(Editor.GetViewPanel().Graphics.HelperDevice, cp.X, cp.Y);
            LanriLix.HmEditor.MouseMoveEventHandler handler = (i_point) => control.MovePoint = new Point3d(i_point.ToArray());
            Editor.GetMovePoint += handler;
            #endregion
            #region 반지름
            curBehavior = (BaseCommand)Editor.CmdFactory.GetCommand("GetLength", this.HistoryTextBox, this.SystemMessageBox, this.InputCommandBox, Editor);
            // The factory returns the same GetLength instance on every request. If its Length is
            // positive after Init, that value is shown in angle brackets as the default: a Length
            // of 25 appends <25>. Zero or below gives the bare prompt.
            string prompt = ((SubGetLength)curBehavior).Length > 0 ? "반지름 지정 : <" + ((SubGetLength)curBehavior).Length.ToString() + ">" : "반지름 지정 :";
            if (!curBehavior.Execute(prompt, basePoint))
            {
                Editor.GetMovePoint -= handler;
                End(control);
                return false;
            }

            // The radius is whatever Length holds after Execute succeeds, not necessarily the
            // value shown in the prompt.
            LanriLix.Entities.HmCircle entity = new LanriLix.Entities.HmCircle(
                new HmGeometry.HmPoint3D(basePoint.X, basePoint.Y, basePoint.Z),
                ((SubGetLength)curBehavior).Length);

            Editor.GetViewPanel().Document.Entities.Add(entity);
            #endregion

            Editor.GetMovePoint -= handler;
            SystemMessageBox("", 0);
            End(control);
            return true;
        }

        private void End() { End(null); HistoryTextBox(""); }
        private void End(LanriLix.GraphicsInterface.DrawingCircleControl control)
        {
            Editor.MouseMode = LanriLix.Modes.Quiescent;
            Editor.DisableCommand();
            if (control != null && !control.IsDisposed) { control.Dispose(); }
            // LastPoint becomes the centre. Commands that read GetPreviousCommand().LastPoint can
            // reuse it as a base point.
            LastPoint = basePoint;
        }

        public override void Enter(EnterMode enterMode)
        {
            if (curBehavior != null)
                curBehavior.Enter(enterMode);
        }
    }
}
