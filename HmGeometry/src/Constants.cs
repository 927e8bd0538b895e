using System;

namespace HmGeometry
{
    /// <summary>
    /// 기하 연산의 허용오차와 실수 비교
    /// </summary>
    public static class Constants
    {
        /// <summary>길이(좌표) 비교 허용오차</summary>
        public const double Tolerance_LowLength = 1e-6;
        /// <summary>각도(라디안) 비교 허용오차</summary>
        public const double Tolerance_Angle = 1e-8;

        public static bool EqualsZero(double i_val, double i_tol = Tolerance_LowLength) => Math.Abs(i_val) < i_tol;

        public static bool NotEquals(double i_val1, double i_val2, double i_tol = Tolerance_LowLength) => Math.Abs(i_val1 - i_val2) >= i_tol;
    }
}
