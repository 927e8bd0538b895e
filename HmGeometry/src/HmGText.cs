/*
 * Describes one line of text by its insertion point, height, rotation and font. Its XY bounds are
 * the rotated text extent measured by TextUtil.Get_Size, shifted by the insertion point. The Z of
 * Position plays no part in the bounds.
 */
using System;

namespace HmGeometry
{
    /// <summary>
    /// 한 줄 문자열의 기하: 삽입점(왼쪽 아래), 높이, 회전(라디안), 글꼴
    /// </summary>
    public class HmGText : HmGEntity
    {
        public string Text { get; set; }
        public HmPoint3D Position { get; set; }
        public double Height { get; set; }
        public double Rotation { get; set; }
        /// <summary>
        /// This is the font used for measuring when none is set, and BaseClone copies it.
        /// </summary>
        public string FontFamily { get; set; } = "Arial";

        public HmGText(string i_text, HmPoint3D i_position, double i_height, double i_rotation)
        {
            Text = i_text; Position = i_position; Height = i_height; Rotation = i_rotation;
        }

        public override HmGEntityType Get_Type() => HmGEntityType.Text;

        /// <summary>글자 크기(TextUtil.Get_Size)를 회전하여 삽입점으로 옮긴 경계</summary>
        public override HmBounds2D Get_Bounds2D()
        {
            // The extent is relative to the insertion point, which is why each range is offset by
            // Position on the next line.
            var b = TextUtil.Get_Size(Text, FontFamily, Height, false, false, Rotation);
            return new HmBounds2D(b.xMin + Position.X, b.xMax + Position.X, b.yMin + Position.Y, b.yMax + Position.Y);
        }

        public override HmGEntity BaseClone() => new HmGText(Text, Position.Clone(), Height, Rotation) { FontFamily = FontFamily };
    }
}
