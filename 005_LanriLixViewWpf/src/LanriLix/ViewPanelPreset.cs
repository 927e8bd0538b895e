/*
 * Holds display and input settings for a view panel. HmGraphics applies the palette, background
 * and render mode when it initialises and reads the cursor, coordinate and selection-rectangle
 * flags on every access.
 */
using LanriLix.GraphicsInterface;
using Teigha.GraphicsSystem;
using Color = System.Drawing.Color;

namespace LanriLix
{
    public class ViewPanelPreset
    {
        public bool IsNotUsePanX { get; set; }
        public bool IsNotUsePanY { get; set; }

        /// <summary>
        /// Has no initializer, so it starts at the RenderModes value 0.
        /// </summary>
        public RenderModes RenderMode { get; set; }
        public Color[] LogicalPalette { get; set; } = Device.DarkPalette;
        public Color BackgroundColor { get; set; } = Color.Black;

        public bool IsDrawCursor { get; set; } = true;
        public bool IsDrawCoordinate { get; set; } = true;
        public bool IsDrawSelectionRect { get; set; } = true;

        public bool IsUseZoomWheel { get; set; } = true;
        public bool IsUsePan { get; set; } = true;
        public bool IsUsePEditContext { get; set; } = true;

        public double ZoomSensitivity { get; set; } = 0.7;
    }
}
