/*
 * Multiline text entity that stores its own location, height, rotation and content. Geometry is
 * not stored but built as a new HmGText on each read. Writing an HmGText copies back only
 * position, height and rotation.
 */
using HmGeometry;
using Teigha.DatabaseServices;

namespace LanriLix.Entities
{
    /// <summary>여러 줄 문자 (Teigha MText)</summary>
    public class HmMText : HmEntity
    {
        public HmMText(HmPoint3D i_location, double i_textHeight, string i_contents)
        {
            Location = i_location;
            TextHeight = i_textHeight;
            Contents = i_contents;
        }

        public HmPoint3D Location { get; set; }

        public double TextHeight { get; set; }

        /// <summary>
        /// Not set by the constructor, so it starts at 0.
        /// </summary>
        public double TextWidth { get; set; }

        /// <summary>서식 코드가 포함된 내용</summary>
        public string Contents { get; set; }

        /// <summary>서식 코드를 뺀 문자열</summary>
        public string Text { get; set; }

        public double Rotation { get; set; }

        public string TextStyleName { get; set; }

        public AttachmentPoint? Attachment { get; set; }

        public double? LineSpacingFactor { get; set; }

        public LineSpacingStyle? LineSpacingStyle { get; set; }

        public bool BackgroundFill { get; set; }

        public short? BackgroundFillColor { get; set; }

        public bool UseBackgroundColor { get; set; }

        public double? BackgroundScaleFactor { get; set; }

        public override HmGEntity Geometry
        {
            // Uses the plain Text when set, otherwise Contents with its format codes. A new object
            // is built per read, so changing it leaves this entity unchanged.
            get => new HmGText(Text ?? Contents, Location, TextHeight, Rotation);
            set
            {
                // The assigned shape's string is not copied, and shapes of other kinds are
                // ignored.
                if (value is HmGText text)
                {
                    Location = text.Position;
                    TextHeight = text.Height;
                    Rotation = text.Rotation;
                }
            }
        }
    }
}
