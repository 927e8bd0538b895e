namespace HmGeometry
{
    /// <summary>
    /// double 확장: 허용오차 비교
    /// </summary>
    public static class HmGeometryExtension
    {
        /// <summary>허용오차(Constants.Tolerance_LowLength) 이상 다르면 true</summary>
        public static bool NotEquals(this double i_val, double i_other) => Constants.NotEquals(i_val, i_other);
    }
}
