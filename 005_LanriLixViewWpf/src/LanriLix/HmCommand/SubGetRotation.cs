/*
 * Asks for an angle in degrees, taken from a click, measured counter-clockwise from the positive X
 * axis around a given base point, or from a number typed and confirmed with Enter. Execute stores
 * the base point and blocks in GetLength, pumping events until IsCommit is set or the calling
 * command is cancelled or committed. The click and key handlers live only for that wait, and the
 * result is left in Rotation.
 */
using static LanriLix.HmEditor;
using System;
using Teigha.Geometry;
using Teigha.Runtime;

namespace LanriLix.HmCommand
{
    public class SubGetRotation : BaseCommand
    {
        public const string Name = "GetRotation";

        /// <summary>
        /// The caller, captured at Init; its IsCancel and IsCommit end the wait, so Init must run
        /// before Execute.
        /// </summary>
        private BaseCommand preCommand;

        private string state;

        public Point3d? BasePoint { get; set; }

        public Point3d? ClickPoint { get; set; }

        /// <summary>
        /// Starts at 0 and Init doesn't clear it, so an empty Enter accepts 0 or the last angle.
        /// </summary>
        public double Rotation { get; set; }

        public SubGetRotation() : base(Name)
        {
        }

        public override void Init()
        {
            ClickPoint = null;
            preCommand = Editor.GetCurrentCommand();
            IsCancel = false;
            IsCommit = false;
        }

        public override bool Execute(params object[] input)
        {
            // input[0] is the prompt text and input[1] must be a boxed Point3d, otherwise the cast
            // throws.
            BasePoint = (Point3d)input[1];
            if (!GetLength(input[0].ToString()))
            {
                return false;
            }
            return true;
        }

        private void Editor_GetClickPoint(MouseButton mouseButton, HmGeometry.HmPoint3D i_point)
        {
            if (mouseButton == MouseButton.Left)
            {
                ClickPoint = new Point3d(i_point.ToArray());
                // Atan2 gives -180 to 180 degrees; adding 360 and taking the remainder maps this
                // into 0 up to 360. Example: base (0,0) and a click at (0,-1) give -90, then 270.
                Rotation = (HmGeometry.MathExtension.RadToDeg(Math.Atan2(ClickPoint.Value.Y - BasePoint.Value.Y, ClickPoint.Value.X - BasePoint.Value.X)) + 360) % 360;
                Editor.GetClickPoint -= Editor_GetClickPoint;
                HistoryTextBox("");
                IsCommit = true;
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

        public bool GetLength(string sysMessage)
        {
            state = sysMessage;
            Editor.MouseMode = Modes.GetRotation;
            Editor.GetClickPoint += Editor_GetClickPoint;
            Editor.KeyEvent += GetPointByKey;
            SystemMessageBox(state, 0);
            while (!preCommand.IsCancel && !preCommand.IsCommit)
            {
                if (IsCommit)
                {
                    Editor.KeyEvent -= GetPointByKey;
                    Editor.GetClickPoint -= Editor_GetClickPoint;

                    // Typed angles are only checked to be non-negative, so the remainder here
                    // folds them into range: 450 becomes 90.
                    Rotation = Rotation % 360;
                    return true;
                }
                DoEvents();
            }
            Editor.GetClickPoint -= Editor_GetClickPoint;
            Editor.KeyEvent -= GetPointByKey;
            return false;
        }

        /// <summary>
        /// Empty input accepts the current Rotation. Otherwise any number of zero or more is taken,
        /// and negative or non-numeric text is refused with the prompt shown again.
        /// </summary>
        public override void Enter(EnterMode enterModee)
        {
            var text = InputCommandBox("", 0);
            if (text.Equals(""))
            {
                if (Rotation >= 0)
                {
                    HistoryTextBox("");
                    IsCommit = true;
                    return;
                }
                else
                {
                    HistoryTextBox("\n유효한 값이 아닙니다.");
                    SystemMessageBox(state, 0);
                    return;
                }
            }
            if (double.TryParse(text, out var dist))
            {
                if (dist >= 0)
                {
                    Rotation = dist;
                    HistoryTextBox("");
                    IsCommit = true;
                    return;
                }
                else
                {
                    HistoryTextBox("\n유효한 값이 아닙니다.");
                    SystemMessageBox(state, 0);
                    return;
                }
            }
            else
            {
                HistoryTextBox("\n유효한 값이 아닙니다.");
                SystemMessageBox(state, 0);
                return;
            }
        }
    }
}
