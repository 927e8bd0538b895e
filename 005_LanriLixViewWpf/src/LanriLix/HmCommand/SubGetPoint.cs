/*
 * Asks for one point, taken from a left click or from "x,y" typed and confirmed with Enter.
 * GetPoint blocks, pumping events, until the ResultPt setter marks the point as picked or the main
 * command is cancelled or committed; the caller then reads ResultPt.
 */
using LanriLix.GraphicsInterface;
using static LanriLix.HmEditor;
using Teigha.Geometry;
using Teigha.Runtime;

namespace LanriLix.HmCommand
{
    public class SubGetPoint : BaseCommand
    {
        public const string Name = "GetPoint";

        private BaseCommand mainCommand;

        private string state;

        private bool isPicked;

        private Point3d resultPt;

        /// <summary>
        /// Every assignment, even a reset to the origin, marks the point as picked, which is why
        /// GetPoint clears the flag only after Execute's reset.
        /// </summary>
        public Point3d ResultPt { get => resultPt; set { resultPt = value; isPicked = true; } }

        public SubGetPoint() : base(Name)
        {
        }

        public override void Init()
        {
            ResultPt = Point3d.Origin;
            // The main command's IsCancel and IsCommit end the wait, so Init must run before
            // Execute.
            mainCommand = Editor.GetCurrentCommand();
            IsCancel = false;
            IsCommit = false;
        }

        public override bool Execute(params object[] input)
        {
            ResultPt = Point3d.Origin;
            if (!GetPoint(input[0].ToString()))
            {
                return false;
            }
            return true;
        }

        private void Editor_GetClickPoint(MouseButton mouseButton, HmGeometry.HmPoint3D i_point)
        {
            if (mouseButton == MouseButton.Left)
            {
                ResultPt = new Point3d(i_point.ToArray());
                Editor.GetClickPoint -= Editor_GetClickPoint;
                HistoryTextBox("");
            }
        }

        private void GetPointByKey(char key)
        {
            if (key == '\b')
            {
                string text = InputCommandBox("", 0);
                if (text.Length > 0)
                {
                    InputCommandBox(text.Remove(text.Length - 1), 2);
                }
            }
            else
            {
                InputCommandBox(new string(key, 1), 1);
            }
        }

        public bool GetPoint(string sysMessage)
        {
            state = sysMessage;
            // Cleared here, after the assignments in Init and Execute that set it, so the loop
            // waits for real input.
            isPicked = false;
            Editor.MouseMode = Modes.GetRotation;
            Editor.GetClickPoint += Editor_GetClickPoint;
            Editor.KeyEvent += GetPointByKey;
            SystemMessageBox(state, 0);
            while (!mainCommand.IsCancel && !mainCommand.IsCommit)
            {
                if (isPicked)
                {
                    // Only the key handler is removed here; the click handler removes itself when
                    // a click supplies the point.
                    Editor.KeyEvent -= GetPointByKey;
                    return true;
                }
                DoEvents();
            }
            Editor.GetClickPoint -= Editor_GetClickPoint;
            Editor.KeyEvent -= GetPointByKey;
            return false;
        }

        public override void Enter(EnterMode enterModee)
        {
            var text = InputCommandBox("", 0);
            // Exactly two parts are needed: "10,20" gives (10,20,0), while "10,20,30" or "10" is
            // refused and the prompt is shown again.
            var values = text.Split(',');
            if (values.Length == 2 &&
                double.TryParse(values[0], out double x) && double.TryParse(values[1], out double y))
            {
                ResultPt = new Point3d(x, y, 0);
                HistoryTextBox("");
            }
            else
            {
                HistoryTextBox("\nInput point");
                SystemMessageBox(state, 0);
            }
        }
    }
}
