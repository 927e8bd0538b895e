/*
 * Converts angles between the user's angle mode and radians: in Degree mode values are converted,
 * in every other mode they pass through unchanged.
 */
using HmGeometry;
using LanriLix.Util;

namespace LanriLix
{
    internal static class MathExtension
    {
        public static double AngRad(this double ang)
        {
            if (DravoTo.Options.Instance.AngleMode != AngleMode.Degree)
                return ang;
            return MathExtensions.DegeeToRadian(ang);
        }

        /// <summary>
        /// Radians back to the user's unit; for example, π gives 180 in Degree mode.
        /// </summary>
        public static double RadAng(this double rad)
        {
            if (DravoTo.Options.Instance.AngleMode != AngleMode.Degree)
                return rad;
            return rad.RadToDeg();
        }
    }
}
