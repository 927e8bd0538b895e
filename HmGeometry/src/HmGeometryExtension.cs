using System;

namespace HmGeometry
{
    /// <summary>
    /// double 확장: 허용오차 비교, 각도 단위 변환
    /// </summary>
    public static class HmGeometryExtension
    {
        public static bool NotEquals(this double i_val, double i_other) => Constants.NotEquals(i_val, i_other);

        public static double DegToRad(this double i_deg) => i_deg * Math.PI / 180.0;

        public static double RadToDeg(this double i_rad) => i_rad * 180.0 / Math.PI;
    }
}
