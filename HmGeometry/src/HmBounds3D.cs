/*
 * Extends the 2D bounding box with a Z range. It can be built from explicit limits, from two
 * corner points in any order, or from an existing box.
 */
using System;

namespace HmGeometry
{
    /// <summary>
    /// 축에 나란한 3차원 경계상자
    /// </summary>
    public class HmBounds3D : HmBounds2D
    {
        public double zMin, zMax;

        public HmBounds3D() { }
        public HmBounds3D(double i_xMin, double i_xMax, double i_yMin, double i_yMax, double i_zMin, double i_zMax)
            : base(i_xMin, i_xMax, i_yMin, i_yMax) { zMin = i_zMin; zMax = i_zMax; }
        /// <summary>두 모서리 점으로 (순서 무관)</summary>
        public HmBounds3D(HmPoint3D i_p1, HmPoint3D i_p2)
            : this(Math.Min(i_p1.X, i_p2.X), Math.Max(i_p1.X, i_p2.X), Math.Min(i_p1.Y, i_p2.Y), Math.Max(i_p1.Y, i_p2.Y),
                   Math.Min(i_p1.Z, i_p2.Z), Math.Max(i_p1.Z, i_p2.Z)) { }
        /// <summary>2차원 상자에서 (3차원이면 Z 범위 유지, 아니면 Z = 0)</summary>
        public HmBounds3D(HmBounds2D i_src) : base(i_src)
        {
            // A plain 2D source leaves zMin and zMax at their default of 0.
            if (i_src is HmBounds3D b3) { zMin = b3.zMin; zMax = b3.zMax; }
        }

        public double Depth => zMax - zMin;
        public HmPoint3D LowerLeft => new HmPoint3D(xMin, yMin, zMin);
        public HmPoint3D UpperRight => new HmPoint3D(xMax, yMax, zMax);

        /// <summary>평행이동</summary>
        public void Move(double i_dx, double i_dy, double i_dz)
        {
            // Shifts all six limits by the same amounts, so the box size is unchanged.
            xMin += i_dx; xMax += i_dx; yMin += i_dy; yMax += i_dy; zMin += i_dz; zMax += i_dz;
        }
    }
}
