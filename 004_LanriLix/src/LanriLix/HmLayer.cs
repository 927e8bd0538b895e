/*
 * A layer record with display, lock, plot and transparency settings, and a color taken from either
 * an ACI number or an RGB value.
 */
using Teigha.DatabaseServices;

namespace LanriLix
{
    public class HmLayer : HmSymbolTableRecord
    {
        public HmLayer(string i_name) : base(i_name) { }

        /// <summary>색: ACI 번호(1~255)가 있으면 ACI, 없으면 RGB(Color)</summary>
        public System.Drawing.Color Color { get; set; } = System.Drawing.Color.White;

        public short ColorIndex { get; set; } = 7;

        /// <summary>
        /// Any index outside 1–255 falls back to RGB. The default 7 gives ACI, but 0 or 256 yield
        /// ByColor from Color, not ByBlock or ByLayer.
        /// </summary>
        public HmColor HmColor => ColorIndex >= 1 && ColorIndex <= 255
            ? HmColor.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, ColorIndex)
            : HmColor.FromColor(Color);

        public string Linetype { get; set; } = "Continuous";

        public LineWeight LineWeight { get; set; } = LineWeight.ByLineWeightDefault;

        public bool IsLocked { get; set; }

        public bool IsFrozen { get; set; }

        public bool IsHidden { get; set; }

        public bool IsOff { get; set; }

        public bool IsPlottable { get; set; } = true;

        public HmTransparency Trans { get; set; } = new HmTransparency();

        /// <summary>추가 후 현재 레이어로 할지</summary>
        public bool IsDefault { get; set; }
    }
}
