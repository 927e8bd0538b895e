/*
 * An immutable font description: the constructor sets all five values once and none has a setter.
 * Changing a font therefore means creating a new descriptor, as HmTextStyle does.
 */
namespace LanriLix
{
    /// <summary>글꼴 (Teigha FontDescriptor와 같은 내용)</summary>
    public class HmFontDescriptor
    {
        public HmFontDescriptor(bool i_bold, int i_characterSet, bool i_italic, int i_pitchAndFamily, string i_typeFace)
        {
            Bold = i_bold;
            CharacterSet = i_characterSet;
            Italic = i_italic;
            PitchAndFamily = i_pitchAndFamily;
            TypeFace = i_typeFace;
        }

        public bool Bold { get; }

        public int CharacterSet { get; }

        public bool Italic { get; }

        public int PitchAndFamily { get; }

        public string TypeFace { get; }
    }
}
