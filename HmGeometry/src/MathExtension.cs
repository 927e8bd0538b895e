using System;

namespace HmGeometry
{
    /// <summary>
    /// 각도 단위 변환 (double 확장)
    /// </summary>
    public static class MathExtension
    {
        public static double DegToRad(this double i_deg) => i_deg * Math.PI / 180.0;

        public static double RadToDeg(this double i_rad) => i_rad * 180.0 / Math.PI;
    }
}
