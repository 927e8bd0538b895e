using System.Windows.Input;

namespace LanriLix
{
    /// <summary>Hides the system mouse cursor while the view draws its own crosshair, and shows it again.</summary>
    public class CursorManager
    {
        private static CursorManager instance;

        public static CursorManager Instance() => instance ?? (instance = new CursorManager());

        public bool IsHidden { get; private set; }

        /// <summary>Hides the system cursor when the crosshair is drawn.</summary>
        public void Hide(bool isDrawCursor)
        {
            // Show and Hide must get the same flag. With isDrawCursor false, neither touches the
            // cursor. IsHidden stops a repeated Hide or Show.
            if (!isDrawCursor || IsHidden)
            {
                return;
            }

            IsHidden = true;
            // Mouse.OverrideCursor applies to the whole application, not just the view.
            Mouse.OverrideCursor = Cursors.None;
        }

        /// <summary>Shows the system cursor again when the crosshair was drawn instead of it.</summary>
        public void Show(bool isDrawCursor)
        {
            if (!isDrawCursor || !IsHidden)
            {
                return;
            }

            IsHidden = false;
            // Null clears the override, so each element's own cursor shows again.
            Mouse.OverrideCursor = null;
        }
    }
}
