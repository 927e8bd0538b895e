/*
 * Runs the PLINE command. After a start point, GetPoint prompts repeat until one returns false,
 * and all collected points become the vertices of one HmPolyline in the view's document. A
 * DrawingPLineControl accumulates the points and draws from the last one to the cursor while
 * picking goes on. Typed input goes to the active prompt. An empty Enter either borrows the
 * previous command's last point as the start or sets IsCommit.
 */
using System.Collections.Generic;

using Teigha.Geometry;

using LanriLix.HmCommand;

namespace LanriLix.HmCommand
{
    public class DrawPLine : BaseCommand
    {
        const string Name = "PLINE";

        BaseCommand curBehavior;
        Point3d basePoint;
        bool basePicked;
        Point3d lastPoint = Point3d.Origin;

        public DrawPLine() : base(Name) { }

        public override void Init()
        {
            basePoint = Point3d.Origin;
            basePicked = false;
            IsCancel = false;
            IsCommit = false;
        }

        public override bool Execute(params object[] input)
        {
            // Saves the outgoing command name as the previous one before PLINE becomes current.
            Editor.CmdMgr.PreviusCommand = Editor.CmdMgr.CurrentCommand;
            Editor.CmdMgr.CurrentCommand = Name;
            if (Editor.Selected.Count > 0)
            {
                Editor.DisableCommand();
            }

            #region 시작점 지정
            this.curBehavior = (BaseCommand)Editor.CmdFactory.GetCommand("GetPoint", this.HistoryTextBox, this.SystemMessageBox, this.InputCommandBox, Editor);
            if (!this.curBehavior.Execute("시작점 지정 :"))
            {
                End();
                return false;
            }

            LanriLix.GraphicsInterface.DrawingPLineControl control = new LanriLix.GraphicsInterface.DrawingPLineControl(Editor.GetViewPanel().Graphics);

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
            // Each successful pick appends a vertex. The first false return ends picking and keeps
            // the points gathered so far.
            while (this.curBehavior.Execute("다음 점 지정 :"))
            {
                lastPoint = ((SubGetPoint)curBehavior).ResultPt;
                control.AddPoint(lastPoint);
            }
            #endregion

            Editor.GetMovePoint -= handler;

            // A polyline needs the start plus at least one more point. A start point alone adds
            // nothing.
            if (control.Points.Count > 1)
            {
                LanriLix.Entities.HmPolyline entity = new LanriLix.Entities.HmPolyline();
                List<HmGeometry.HmVertex2D> points = new List<HmGeometry.HmVertex2D>();
                // Vertices keep only X and Y. Each point's Z is dropped, and 0.0 is passed as the
                // third value.
                foreach (Point3d p in control.Points) points.Add(new HmGeometry.HmVertex2D(p.X, p.Y, 0.0));
                entity.SetVertices(points);

                Editor.GetViewPanel().Document.Entities.Add(entity);
            }

            SystemMessageBox("", 0);
            End(control);
            return true;
        }

        private void End() { End(null); HistoryTextBox(""); }
        private void End(LanriLix.GraphicsInterface.DrawingPLineControl control)
        {
            Editor.MouseMode = LanriLix.Modes.Quiescent;
            Editor.DisableCommand();
            // LastPoint is not set here, so it keeps whatever value it already had.
            if (control != null && !control.IsDisposed) { control.Dispose(); }
        }

        public override void Enter(EnterMode enterMode)
        {
            // With an empty input box and no start picked yet, the previous command's LastPoint
            // becomes the active GetPoint's result instead of committing.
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
