/*
 * Absolute zero test: magnitudes below 1e-10, such as 5e-11, count as zero.
 */
using System;

namespace LanriLix
{
    public static class DoubleUtil
    {
        public const double Epsilon = 1e-10;

        public static bool IsZero(double i_value) => Math.Abs(i_value) < Epsilon;
    }
}
