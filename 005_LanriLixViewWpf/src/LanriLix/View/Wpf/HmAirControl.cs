namespace LanriLix.View.Wpf
{
    /// <summary>The overlay layer of ViewControl: shows its <see cref="Airhack.AirControl.Front"/> (an <see cref="OverlapControl"/>) over the graphics window.</summary>
    public class HmAirControl : Airhack.AirControl
    {
        public HmAirControl()
        {
            // Set explicitly so the overlay takes mouse input meant for the text box in Front.
            IsHitTestVisible = true;
        }
    }
}
