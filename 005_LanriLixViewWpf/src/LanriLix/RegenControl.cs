using System;
using System.Windows.Threading;

namespace LanriLix
{
    /// <summary>Regenerates the drawing once the wheel zoom has come to rest (HmEditor.IsAutoRegen).</summary>
    public class RegenControl
    {
        private readonly HmEditor editor;
        private readonly DispatcherTimer timer;

        public RegenControl(HmEditor i_editor)
        {
            editor = i_editor;
            // Wheel steps under 300 ms apart keep restarting the timer, so one regeneration
            // follows the last step.
            timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(300) };
            timer.Tick += (s, e) =>
            {
                // The timer is stopped first, so regeneration runs once per rest rather than every
                // 300 ms.
                timer.Stop();
                editor.Regenerate();
                editor.GetViewPanel()?.Update();
            };
        }

        /// <summary>(Re)starts the wait; each further zoom step pushes the regeneration back.</summary>
        public void StartRegen()
        {
            timer.Stop();
            timer.Start();
        }
    }
}
