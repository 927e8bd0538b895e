/*
 * A static wrapper that forwards a degree value to HmGeometry's DegToRad extension.
 */
using HmGeometry;

namespace LanriLix.Util
{
    public static class MathExtensions
    {
        public static double DegeeToRadian(double i_degree) => i_degree.DegToRad();
    }
}
