/*
 * Block attribute definition built on HmText, which supplies position, height, rotation and
 * default text. The nullable flags and the MText pair let "not set" be told apart from false or
 * zero.
 */
using HmGeometry;

namespace LanriLix.Entities
{
    /// <summary>블록 속성 정의</summary>
    public class HmAttributeDefinition : HmText
    {
        public HmAttributeDefinition(HmPoint3D i_position, double i_height, double i_rotation, string i_textString)
            : base(i_position, i_height, i_rotation, i_textString)
        {
        }

        /// <summary>
        /// The tag names the attribute. Prompt and the flags are plain values with no checks
        /// between them.
        /// </summary>
        public string Tag { get; set; }

        public string Prompt { get; set; }

        public bool Verifiable { get; set; }

        public bool Invisible { get; set; }

        public bool LockPositionInBlock { get; set; }

        public bool? Preset { get; set; }

        public bool? Constant { get; set; }

        public int? FieldLength { get; set; }

        public bool? IsMTextAttributeDefinition { get; set; }

        public HmMText MTextAttributeDefinition { get; set; }
    }
}
