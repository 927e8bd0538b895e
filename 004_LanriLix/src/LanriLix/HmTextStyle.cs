/*
 * A text style record: a font descriptor plus file names, obliquing angle, sizes and orientation
 * flags.
 */
namespace LanriLix
{
    public class HmTextStyle : HmSymbolTableRecord
    {
        public HmTextStyle(string i_name, string i_typeFace, bool i_bold, bool i_italic) : base(i_name)
        {
            // Character set and pitch-and-family are fixed at 0, and only bold, italic and
            // typeface come from the caller.
            Font = new HmFontDescriptor(i_bold, 0, i_italic, 0, i_typeFace);
        }

        public HmFontDescriptor Font { get; set; }

        public string FileName { get; set; }

        public string BigFontFileName { get; set; }

        public bool IsShapeFile { get; set; }

        public bool IsVertical { get; set; }

        public double ObliquingAngle { get; set; }

        public double PriorSize { get; set; }

        public double TextSize { get; set; }

        /// <summary>
        /// The only non-zero numeric default; a width factor of 1 leaves glyphs unscaled.
        /// </summary>
        public double XScale { get; set; } = 1.0;

        public bool Backward { get; set; }

        public bool UpsideDown { get; set; }
    }
}
