/*
 * Runs the DIST command. Two GetPoint prompts take a first and a second point, a
 * DrawingLineControl previews the segment between them, and the distance, direction angle and X
 * and Y increments are written to the history box. No entity is added to the document. Enter
 * handling matches LINE's, so an empty Enter before the first pick can reuse the previous
 * command's last point.
 */
using Teigha.Geometry;
using LanriLix.HmCommand;
using HmGeometry;

namespace LanriLix.HmCommand
{
    public class GetDist : BaseCommand
    {
        const string Name = "DIST";

        BaseCommand curBehavior;
        Point3d basePoint;
        bool basePicked;
        Point3d lastPoint;

        public GetDist() : base(Name) { }

        public override void Init()
        {
            basePoint = Point3d.Origin;
            basePicked = false;
            lastPoint = Point3d.Origin;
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

            #region 첫 번째 점 지정
            curBehavior = Editor.CmdFactory.GetCommand("GetPoint", this.HistoryTextBox, this.SystemMessageBox, this.InputCommandBox, Editor);
            if (!curBehavior.Execute("첫 번째 점 지정 :"))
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
            #region 두 번째 점 지정
            curBehavior = Editor.CmdFactory.GetCommand("GetPoint", this.HistoryTextBox, this.SystemMessageBox, this.InputCommandBox, Editor);
            if (!curBehavior.Execute("두 번째 점 지정 :"))
            {
                Editor.GetMovePoint -= handler;
                End(control);
                return false;
            }
            #endregion

            Editor.GetMovePoint -= handler;

            lastPoint = ((SubGetPoint)curBehavior).ResultPt;

            // Distance is the straight 3D distance between the points. The angle below is measured
            // from X and Y only.
            double distance = basePoint.DistanceTo(lastPoint);
            // Atan returns -90 to 90 degrees and cannot tell the quadrant; the branches below
            // correct that. When dx is 0, the division gives an infinity, so Atan returns plus or
            // minus 90 without throwing.
            double angle = System.Math.Atan((lastPoint.Y - basePoint.Y) / (lastPoint.X - basePoint.X)).RadToDeg();
            // Worked cases, with dx and dy taken from the first point to the second: (0,0) gives
            // NaN from 0/0, which is replaced by 0; (-3,4) gives -53.13+180 = 126.87; (3,-4) gives
            // -53.13+360 = 306.87; (0,-5) gives -90+360 = 270; (3,4) stays 53.13.
            if (lastPoint.X - basePoint.X == 0 && lastPoint.Y - basePoint.Y == 0) angle = 0;
            else if (lastPoint.X - basePoint.X < 0) angle += 180;
            else if (lastPoint.X - basePoint.X >= 0 && lastPoint.Y - basePoint.Y < 0) angle += 360;

            // One history entry holds both lines, split by a newline. The values use default
            // ToString formatting and are not rounded.
            HistoryTextBox("거리 = " + distance.ToString() + ", 각도 = " + angle.ToString() + "\nX증분 = " + (lastPoint.X - basePoint.X).ToString() + ", Y증분 = " + (lastPoint.Y - basePoint.Y).ToString());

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
            // DIST leaves no point of its own. It passes on the previous command's LastPoint, or
            // null when there is no previous command.
            LastPoint = Editor.GetPreviousCommand()?.LastPoint;
        }

        public override void Enter(EnterMode enterMode)
        {
            // An empty input box counts as Enter alone.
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
                IsCommit = true;
            }
            else { this.curBehavior.Enter(enterMode); }
        }
    }
}
