/*
 * Abstract base for editor commands. It holds the cancel and commit flags, the editor, the last
 * picked point and three UI callbacks, which CommandFactory assigns before each run.
 */
using System;

using Teigha.Geometry;

using LanriLix.HmCommand;

namespace LanriLix.HmCommand
{
    public abstract class BaseCommand : ICommand
    {
        public abstract bool Execute(params object[] input);
        public abstract void Init();
        public abstract void Enter(EnterMode enterMode);

        protected BaseCommand(string commandName) { CommandName = commandName; }

        public bool IsCancel { get; set; }
        public bool IsCommit { get; set; }

        public int AskLevel { get; set; }

        public HmEditor Editor { get; set; }
        public Point3d? LastPoint { get; set; }
        public string CommandName { get; }
        public Func<string, bool> HistoryTextBox { get; internal set; }
        public Func<string, int, bool> SystemMessageBox { get; internal set; }
        public Func<string, int, string> InputCommandBox { get; internal set; }

        /// <summary>
        /// Blocks until the WPF dispatcher runs an empty action queued at Input priority, so
        /// pending work of higher priority is processed first.
        /// </summary>
        public void DoEvents()
        { System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Input, new Action(delegate { return; })); }
    }
}
