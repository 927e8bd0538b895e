/*
 * An immutable color created only through the factory methods. RGB colors get method ByColor and
 * index -1, while ACI colors keep their number and carry an RGB equivalent.
 */
using Teigha.Colors;

namespace LanriLix
{
    /// <summary>색: ACI 번호(ByLayer 256, ByBlock 0 포함) 또는 RGB, 또는 없음(None)</summary>
    public class HmColor
    {
        private HmColor(ColorMethod i_method, short i_colorIndex, System.Drawing.Color i_value)
        {
            ColorMethod = i_method;
            ColorIndex = i_colorIndex;
            ColorValue = i_value;
        }

        public ColorMethod ColorMethod { get; }

        public short ColorIndex { get; }

        /// <summary>RGB 값 (ACI 색이면 그 번호의 표준 RGB)</summary>
        public System.Drawing.Color ColorValue { get; }

        public bool IsByColor => ColorMethod == ColorMethod.ByColor;

        public bool IsNone => ColorMethod == ColorMethod.None;

        public byte Red => ColorValue.R;

        public byte Green => ColorValue.G;

        public byte Blue => ColorValue.B;

        public static HmColor FromColor(System.Drawing.Color i_color) => new HmColor(ColorMethod.ByColor, -1, i_color);

        public static HmColor FromRgb(byte i_red, byte i_green, byte i_blue) => FromColor(System.Drawing.Color.FromArgb(i_red, i_green, i_blue));

        /// <summary>ACI 번호의 색. 번호 256은 ByLayer, 0은 ByBlock으로 본다.</summary>
        public static HmColor FromColorIndex(ColorMethod i_method, short i_colorIndex)
        {
            // Only ByAci and Other are normalized from the index, and any other method passed in
            // is kept as it is.
            if (i_method == ColorMethod.ByAci || i_method == ColorMethod.Other)
            {
                // For example, (ByAci, 0) becomes ByBlock and (ByAci, 7) stays ByAci.
                if (i_colorIndex == 256) i_method = ColorMethod.ByLayer;
                else if (i_colorIndex == 0) i_method = ColorMethod.ByBlock;
                else i_method = ColorMethod.ByAci;
            }
            // Indexes outside 1–255 (0, 256 or negatives) get white, so (Other, 256) becomes
            // ByLayer with Red, Green and Blue all 255.
            var rgb = i_colorIndex > 0 && i_colorIndex < 256 ? ColorConverter.AciToRgb(i_colorIndex) : System.Drawing.Color.White;
            return new HmColor(i_method, i_colorIndex, rgb);
        }
    }
}
