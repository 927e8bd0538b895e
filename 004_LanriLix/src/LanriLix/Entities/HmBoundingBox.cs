/*
 * Immutable pair of corner points. Neither is checked, so Min need not be below Max.
 */
using HmGeometry;

namespace LanriLix.Entities
{
    /// <summary>객체 범위 상자 (최소점, 최대점)</summary>
    public class HmBoundingBox
    {
        public HmBoundingBox(HmPoint3D i_min, HmPoint3D i_max)
        {
            Min = i_min;
            Max = i_max;
        }

        public HmPoint3D Min { get; }

        public HmPoint3D Max { get; }
    }
}
