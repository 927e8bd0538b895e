/*
 * Attribute value of a block reference, built on HmText. The nullable flags and FieldLength let
 * "not set" be told apart from false or zero.
 */
using HmGeometry;

namespace LanriLix.Entities
{
    /// <summary>블록 참조의 속성 값</summary>
    public class HmAttributeReference : HmText
    {
        public HmAttributeReference(HmPoint3D i_position, double i_height, double i_rotation, string i_textString)
            : base(i_position, i_height, i_rotation, i_textString)
        {
        }

        /// <summary>태그와 값만으로 만든다 (위치는 원점).</summary>
        public HmAttributeReference(string i_tag, string i_textString)
            : base(new HmPoint3D(0, 0, 0), 0.0, 0.0, i_textString)
        {
            // In this form height and rotation are 0 and the position is the origin. Only the tag
            // and text carry meaning until the caller sets the rest.
            Tag = i_tag;
        }

        public string Tag { get; set; }

        public bool? Invisible { get; set; }

        public bool? LockPositionInBlock { get; set; }

        public int? FieldLength { get; set; }

        public bool? IsMTextAttribute { get; set; }

        public HmMText MTextAttribute { get; set; }
    }
}
