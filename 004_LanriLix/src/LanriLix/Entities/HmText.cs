/*
 * Models single-line text with placement, alignment, style and annotation settings. Only position,
 * height, rotation and string map to and from an HmGText geometry.
 */
using HmGeometry;
using Teigha.DatabaseServices;

namespace LanriLix.Entities
{
    /// <summary>한 줄 문자 (Teigha DBText). 회전각·기울기각은 DravoTo.Options의 각도 단위를 따른다.</summary>
    public class HmText : HmEntity
    {
        /// <summary>
        /// AlignmentPoint starts equal to Position, and only the alignment constructor overrides
        /// it.
        /// </summary>
        public HmText(HmPoint3D i_position, double i_height, double i_rotation, string i_textString)
        {
            Position = i_position;
            AlignmentPoint = i_position;
            Height = i_height;
            Rotation = i_rotation;
            TextString = i_textString;
        }

        public HmText(HmPoint3D i_position, HmPoint3D i_alignmentPoint, AttachmentPoint i_justify, double i_height, double i_rotation, string i_textString)
            : this(i_position, i_height, i_rotation, i_textString)
        {
            AlignmentPoint = i_alignmentPoint;
            Justify = i_justify;
        }

        /// <summary>
        /// Takes position, height, rotation and text from the geometry, while alignment and
        /// justification keep their defaults.
        /// </summary>
        public HmText(HmGText i_text) : this(i_text.Position, i_text.Height, i_text.Rotation, i_text.Text)
        {
        }

        public HmPoint3D Position { get; set; }

        public HmPoint3D AlignmentPoint { get; set; }

        public AttachmentPoint? Justify { get; set; } = AttachmentPoint.BaseLeft;

        public double Height { get; set; }

        public double Rotation { get; set; }

        public double? Oblique { get; set; } = 0.0;

        public double? WidthFactor { get; set; }

        public Teigha.DatabaseServices.AnnotativeStates? Annotative { get; set; } = Teigha.DatabaseServices.AnnotativeStates.False;

        public HmVector3D Normal { get; set; } = new HmVector3D(0, 0, 1);

        public string TextString { get; set; }

        public string TextStyleName { get; set; }

        /// <summary>
        /// Each read builds a new HmGText from the four mapped properties, so Justify,
        /// AlignmentPoint, Oblique, WidthFactor and Normal never reach the geometry.
        /// </summary>
        public override HmGEntity Geometry
        {
            get => new HmGText(TextString, Position, Height, Rotation);
            set
            {
                // A value of any other geometry type is ignored and leaves the text unchanged.
                if (value is HmGText text)
                {
                    Position = text.Position;
                    Height = text.Height;
                    Rotation = text.Rotation;
                    TextString = text.Text;
                }
            }
        }
    }
}
