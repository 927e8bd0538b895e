/*
 * Waits for the user to select entities, either through the editor's selection event or by typing
 * a corner, and succeeds once a non-empty selection is confirmed with Enter. Select pumps the
 * dispatcher in a loop until IsCommit is set with entities selected, or until IsCancel ends it.
 * While waiting it sets the manager's CurrentCommand to its own name, and it puts back the
 * caller's name on either exit. Enter steps through AskLevel stages, first a corner and then
 * confirmation.
 */
using static LanriLix.HmEditor;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Teigha.DatabaseServices;

namespace LanriLix.HmCommand
{
    public class SubSelectEntity : BaseCommand
    {
        public const string Name = "SelectEntity";

        /// <summary>
        /// Replaced by Editor.Selected when a selection ends, so it then refers to the editor's
        /// collection rather than a copy.
        /// </summary>
        public ObjectIdCollection SelectedEntities;

        public SubSelectEntity() : base(Name)
        {
            SelectedEntities = new ObjectIdCollection();
        }

        public override void Init()
        {
            IsCancel = false;
            IsCommit = false;
            // Each run starts at the first-corner stage.
            AskLevel = 1;
        }

        public override bool Execute(params object[] input)
        {
            if (!Select())
            {
                return false;
            }
            return true;
        }

        public bool Select()
        {
            string mainCommand = Editor.CmdMgr.CurrentCommand;
            Editor.MouseMode = Modes.Quiescent;
            Editor.GetSelectionEnd += Editor_GetSelectionEnd;
            SystemMessageBox("객체선택 :", 0);
            while (!IsCancel)
            {
                if (SelectedEntities.Count > 0 && IsCommit)
                {
                    Editor.CmdMgr.CurrentCommand = mainCommand;
                    return true;
                }
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Render, new ThreadStart(delegate { }));
                // Set on every pass while waiting; both exits restore the caller's name.
                Editor.CmdMgr.CurrentCommand = Name;
            }
            Editor.CmdMgr.CurrentCommand = mainCommand;
            return false;
        }

        private void Editor_GetSelectionEnd()
        {
            SystemMessageBox(Editor.Selected.Count.ToString() + "개 찾음.", 3);
            SystemMessageBox("객체선택 :", 0);
            SelectedEntities = Editor.Selected;
        }

        public override void Enter(EnterMode enterMode)
        {
            var text = InputCommandBox("", 0);
            // Stage 1, first corner: empty input moves on to stage 2. "x,y" with two integers,
            // such as "100,200", passes that corner to Editor.GetCorner and then moves on.
            // Anything else leaves the stage unchanged.
            if (AskLevel == 1)
            {
                if (text.Equals(""))
                    AskLevel = 2;
                else
                {
                    string[] textArr = text.Split(',');
                    int x, y;
                    if (textArr.Length < 2 || !int.TryParse(textArr[0], out x) || !int.TryParse(textArr[1], out y))
                        return;
                    Editor.GetCorner(x, y, 1);
                    AskLevel = 2;
                }
                return;
            }
            else if (AskLevel == 2)
            {
                // Stage 2: a bare Enter commits only when something is selected and does nothing
                // otherwise. Enter with text, or a left click, reports an invalid window and asks
                // for the opposite corner. A right click goes back to stage 1.
                if (enterMode == EnterMode.OnlyEnter && text.Equals(""))
                {
                    if (SelectedEntities.Count > 0)
                    {
                        IsCommit = true;
                        return;
                    }
                }
                else if (enterMode == EnterMode.OnlyEnter || enterMode == EnterMode.LeftClick)
                {
                    HistoryTextBox("윈도우 지정이 유효하지 않음.");
                    SystemMessageBox("반대 구석 지정 :", 0);
                    return;
                }
                else if (enterMode == EnterMode.RightClick)
                {
                    AskLevel = 1;
                    return;
                }
            }
            else if (AskLevel == 3)
            {
                // Stage 3 commits only on a bare Enter with a non-empty selection.
                if (enterMode == EnterMode.OnlyEnter && SelectedEntities.Count > 0)
                {
                    IsCommit = true;
                    return;
                }
            }
        }
    }
}
