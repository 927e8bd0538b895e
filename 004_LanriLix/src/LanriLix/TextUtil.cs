/*
 * Builds a 3D bounding box for a text string by sizing it from its font and height and then moving
 * the box to the text position.
 */
using LanriLix.Util;

using HmGeometry;



namespace LanriLix
{
    public class TextUtil
    {
        public static HmBounds3D GetBounds(string text, string fontFamily, HmPoint3D position, double height)
        {
            HmBounds3D bounds = new HmBounds3D(HmGeometry.TextUtil.Get_Size(text, fontFamily, height, false, false, 0));

            // The size is computed without regard to position, so the box is shifted by the
            // position's X, Y and Z.
            bounds.Move(position.X, position.Y, position.Z);  

            return bounds;
        }
    }
}
