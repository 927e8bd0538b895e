/*
 * Runs the LINE command. One GetPoint prompt takes the start, then the same prompt repeats until
 * it returns false, and each consecutive pair of collected points becomes an HmLine in the view's
 * document. A DrawingLineControl accumulates the points and rubber-bands the last one to the
 * cursor. Enter either passes typed input to the active prompt, reuses the previous command's last
 * point as the start, or sets IsCommit.
 */
using Teigha.Geometry;

using LanriLix.HmCommand;

namespace LanriLix.HmCommand
{
    public class DrawLine : BaseCommand
    {
        const string Name = "LINE";

        BaseCommand curBehavior;
        Point3d basePoint;
        bool basePicked;
        Point3d lastPoint = Point3d.Origin;

        public DrawLine() : base(Name) { }

        public override void Init()
        {
            basePoint = Point3d.Origin;
            basePicked = false;
            IsCancel = false;
            IsCommit = false;
        }

        public override bool Execute(params object[] input)
        {
            Editor.CmdMgr.CurrentCommand = Name;
            if (Editor.Selected.Count > 0)
            {
                Editor.DisableCommand();
            }

            #region 시작점 지정
            this.curBehavior = (BaseCommand)Editor.CmdFactory.GetCommand("GetPoint", this.HistoryTextBox, this.SystemMessageBox, this.InputCommandBox, Editor);
            if (!this.curBehavior.Execute("기준점 지정 :"))
            {
                End();
                return false;
            }

            LanriLix.GraphicsInterface.DrawingLineControl control = new LanriLix.GraphicsInterface.DrawingLineControl(Editor.GetViewPanel().Graphics);

            basePoint = ((SubGetPoint)curBehavior).ResultPt;
            basePicked = true;
            System.Windows.Point cp = System.Windows.Input.Mouse.GetPosition(Editor.GetViewPanel());
            control.AddPoint(basePoint);
            control.MovePoint = LanriLix.Aux.EyeToWorld(Editor.GetViewPanel().Graphics.HelperDevice, cp.X, cp.Y);
            LanriLix.HmEditor.MouseMoveEventHandler handler = (i_point) => control.MovePoint = new Point3d(i_point.ToArray());
            Editor.GetMovePoint += handler;
            #endregion
            #region 다음 점 지정
            this.curBehavior = (BaseCommand)Editor.CmdFactory.GetCommand("GetPoint", this.HistoryTextBox, this.SystemMessageBox, this.InputCommandBox, Editor);
            // A false from Execute is the normal way out of this loop, not only a cancel. The
            // lines gathered so far are still created below.
            while (this.curBehavior.Execute("다음 점 지정 :"))
            {
                lastPoint = ((SubGetPoint)curBehavior).ResultPt;
                control.AddPoint(lastPoint);
            }
            #endregion

            Editor.GetMovePoint -= handler;

            // Consecutive points are paired: with four points, entries 0-1, 1-2 and 2-3 give three
            // lines. With only the start point, nothing is added.
            if (control.Points.Count > 1)
            {
                for (int i = 0; i < control.Points.Count - 1; i++)
                {
                    LanriLix.Entities.HmLine entity = new LanriLix.Entities.HmLine(
                        new HmGeometry.HmPoint3D(control.Points[i].X, control.Points[i].Y, control.Points[i].Z),
                        new HmGeometry.HmPoint3D(control.Points[i + 1].X, control.Points[i + 1].Y, control.Points[i + 1].Z));

                    Editor.GetViewPanel().Document.Entities.Add(entity);
                }
            }

            SystemMessageBox("", 0);
            End(control);
            return true;
        }

        private void End() { End(null); HistoryTextBox(""); }
        private void End(LanriLix.GraphicsInterface.DrawingLineControl control)
        {
            Editor.MouseMode = LanriLix.Modes.Quiescent;
            Editor.DisableCommand();
            if (control != null && !control.IsDisposed) { control.Dispose(); }
            // lastPoint starts at the origin and Init does not reset it. A LINE cancelled at its
            // first prompt therefore leaves the prior run's end point, or the origin.
            LastPoint = lastPoint;
        }

        public override void Enter(EnterMode enterMode)
        {
            // An empty input box means Enter alone. Before a start point is picked, it copies the
            // previous command's LastPoint into the active GetPoint's ResultPt and returns without
            // committing.
            if (InputCommandBox("", 0) == "")
            {
                BaseCommand previousCommand = Editor.GetPreviousCommand();
                if (!basePicked && previousCommand != null)
                {
                    if (previousCommand.LastPoint != null)
                    {
                        ((SubGetPoint)curBehavior).ResultPt = (Point3d)previousCommand.LastPoint;
                        return;
                    }
                }
                // Reached on an empty Enter once the start is picked, or when no previous point
                // exists.
                IsCommit = true;
            }
            else { this.curBehavior.Enter(enterMode); }
        }
    }
}
