/*
 * Runs the TEXT command. It takes an insertion point, a height and a rotation angle in degrees,
 * then builds an HmText with an empty string at that point and passes it to Editor.Edit. A
 * DrawingTextControl follows the cursor from the insertion point while the height and angle are
 * asked for. Unlike the other drawing commands, End switches the mouse mode to KeyInputText unless
 * IsCancel is set, and it does not call DisableCommand.
 */
using Teigha.Geometry;
using LanriLix.HmCommand;
using HmGeometry;

namespace LanriLix.HmCommand
{
    public class DrawText : BaseCommand
    {
        const string Name = "TEXT";

        BaseCommand curBehavior;
        Teigha.Geometry.Point3d basePoint;
        Teigha.Geometry.Point3d lastPoint;
        double height;

        public DrawText() : base(Name) { }

        public override void Init()
        {
            basePoint = Teigha.Geometry.Point3d.Origin;
            lastPoint = Teigha.Geometry.Point3d.Origin;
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

            #region 문자의 시작점 지정
            curBehavior = Editor.CmdFactory.GetCommand("GetPoint", this.HistoryTextBox, this.SystemMessageBox, this.InputCommandBox, Editor);
            if (!curBehavior.Execute("문자의 시작점 지정 :"))
            {
                End();
                return false;
            }

            LanriLix.GraphicsInterface.DrawingTextControl control = new LanriLix.GraphicsInterface.DrawingTextControl(Editor.GetViewPanel().Graphics);

            basePoint = ((SubGetPoint)curBehavior).ResultPt;
            System.Windows.Point cp = System.Windows.Input.Mouse.GetPosition(Editor.GetViewPanel());
            control.AddPoint(basePoint);
            control.MovePoint = LanriLix.Aux.EyeToWorld(Editor.GetViewPanel().Graphics.HelperDevice, cp.X, cp.Y);
            LanriLix.HmEditor.MouseMoveEventHandler handler = (i_point) => control.MovePoint = new Point3d(i_point.ToArray());
            Editor.GetMovePoint += handler;
            #endregion
            #region 높이 - Prime
            curBehavior = (BaseCommand)Editor.CmdFactory.GetCommand("GetLength", this.HistoryTextBox, this.SystemMessageBox, this.InputCommandBox, Editor);
            // A positive Length left on the shared GetLength instance is shown in angle brackets
            // as the default height: 2.5 appends <2.5>.
            string prompt = ((SubGetLength)curBehavior).Length > 0 ? "높이 지정 : <" + ((SubGetLength)curBehavior).Length.ToString() + ">" : "높이 지정 :";
            if (!curBehavior.Execute(prompt, basePoint))
            {
                Editor.GetMovePoint -= handler;
                End(control);
                return false;
            }

            // The height is copied out now because curBehavior is replaced by the rotation prompt
            // next.
            height = ((SubGetLength)curBehavior).Length;
            #endregion
            #region 회전 각도 - After
            curBehavior = (BaseCommand)Editor.CmdFactory.GetCommand("GetRotation", this.HistoryTextBox, this.SystemMessageBox, this.InputCommandBox, Editor);
            // An angle of zero or more is offered as the default. Only a negative Rotation gives
            // the bare prompt.
            prompt = ((SubGetRotation)curBehavior).Rotation >= 0 ? "회전 각도 지정 : <" + ((SubGetRotation)curBehavior).Rotation.ToString() + ">" : "회전 각도 지정 :";
            if (!curBehavior.Execute(prompt, basePoint))
            {
                Editor.GetMovePoint -= handler;
                End(control);
                return false;
            }
            #endregion

            Editor.GetMovePoint -= handler;

            // The rotation is still read from curBehavior, which at this point is the GetRotation
            // instance, and it is converted to radians.
            LanriLix.Entities.HmText entity = new LanriLix.Entities.HmText(
                new HmGeometry.HmPoint3D(basePoint.X, basePoint.Y, basePoint.Z),
                height,
                ((SubGetRotation)curBehavior).Rotation.DegToRad(),
                "");
            // The entity is not added to Document.Entities here. It goes to Editor.Edit with an
            // empty string.
            Editor.Edit(entity);

            SystemMessageBox("", 0);
            End(control);
            return true;
        }

        private void End() { End(null); HistoryTextBox(""); }
        private void End(LanriLix.GraphicsInterface.DrawingTextControl control)
        {
            // A successful run leaves the editor in KeyInputText mode. The same happens on a
            // failed prompt unless IsCancel was set on this command.
            Editor.MouseMode = IsCancel ? LanriLix.Modes.Quiescent : LanriLix.Modes.KeyInputText;
            if (control != null && !control.IsDisposed) { control.Dispose(); }
        }

        public override void Enter(EnterMode enterMode)
        {
            if (curBehavior != null)
                curBehavior.Enter(enterMode);
        }
    }
}
