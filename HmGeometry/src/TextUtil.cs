/*
 * Lays text into a GraphicsPath at a fixed working size and takes the box around its outline.
 * Get_Size measures a capital H the same way and uses the ratio of the two heights to reach
 * i_height, then flips Y and rotates the result.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace HmGeometry
{
    /// <summary>
    /// 문자열 크기 계산
    /// </summary>
    public static class TextUtil
    {
        /// <summary>
        /// 삽입점(원점) 기준 문자열의 경계. 대문자 'H'의 높이가 i_height가 되는 크기로 글꼴 외곽선을 재고,
        /// i_rotation(라디안)만큼 원점을 중심으로 돌린 경계를 반환한다. 글꼴이 없으면 기본 sans-serif 글꼴로 잰다.
        /// </summary>
        public static HmBounds2D Get_Size(string i_text, string i_fontFamily, double i_height, bool i_bold, bool i_italic, double i_rotation)
        {
            var style = (i_bold ? FontStyle.Bold : FontStyle.Regular) | (i_italic ? FontStyle.Italic : FontStyle.Regular);
            FontFamily family;
            try { family = new FontFamily(i_fontFamily); }
            catch (ArgumentException) { family = FontFamily.GenericSansSerif; }

            RectangleF capRect = OutlineBounds("H", family, style);
            RectangleF rect = OutlineBounds(i_text, family, style);
            // Both boxes share the same working size, so the ratio carries over: an H outline 70
            // units tall with i_height 3.5 gives scale 0.05. An H with no height falls back to
            // i_height itself as the scale.
            double scale = capRect.Height > 0 ? i_height / capRect.Height : i_height;
            // 글꼴 좌표는 Y가 아래로 자람: 기준선(H의 아래) 위쪽을 +Y로
            double baseLine = capRect.Bottom;
            // Measured from the bottom of the H, a glyph box from y=20 to y=90 with a baseline of
            // 90 becomes yMin 0 and yMax 70 before scaling.
            var b = new HmBounds2D(rect.Left * scale, rect.Right * scale, (baseLine - rect.Bottom) * scale, (baseLine - rect.Top) * scale);
            if (rect.Width <= 0 && rect.Height <= 0)
                b = new HmBounds2D(0, 0, 0, 0);
            if (Constants.EqualsZero(i_rotation))
                return b;

            double c = Math.Cos(i_rotation), s = Math.Sin(i_rotation);
            HmBounds2D res = null;
            // All four corners are rotated and re-bounded because the axis-aligned box of a
            // rotated rectangle depends on which corners end up outermost.
            foreach (var p in new[] { b.Min, new HmPoint2D(b.xMax, b.yMin), b.Max, new HmPoint2D(b.xMin, b.yMax) })
            {
                var q = new HmPoint2D(p.X * c - p.Y * s, p.X * s + p.Y * c);
                if (res == null) res = new HmBounds2D(q, q);
                else res.Add(q);
            }
            return res;
        }

        static RectangleF OutlineBounds(string i_text, FontFamily i_family, FontStyle i_style)
        {
            using (var path = new GraphicsPath())
            {
                path.AddString(i_text ?? "", i_family, (int)i_style, 100f, PointF.Empty, StringFormat.GenericTypographic);
                return path.PointCount > 0 ? path.GetBounds() : RectangleF.Empty;
            }
        }
    }
}
