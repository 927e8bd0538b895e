/*
 * An axis-aligned rectangle stored as four edge coordinates, normalized from any two corners so
 * that Left ≤ Right and Bottom ≤ Top after construction. The setters can break this order. It
 * provides corners, a center and a tolerance-padded inside test, and a clone rebuilds itself
 * through the same constructor.
 */
using System;
using System.Collections.Generic;

namespace HmGeometry
{
    /// <summary>
    /// 축에 나란한 2차원 사각형 (Top = 최대 Y, Bottom = 최소 Y)
    /// </summary>
    public class HmRectangle2D : HmGEntity
    {
        public double Left { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
        public double Top { get; set; }

        /// <summary>두 모서리 점으로 (순서 무관)</summary>
        public HmRectangle2D(HmPoint2D i_corner1, HmPoint2D i_corner2)
        {
            // For example, corners (5,1) and (2,4) give Left 2, Right 5, Bottom 1 and Top 4.
            Left = Math.Min(i_corner1.X, i_corner2.X); Right = Math.Max(i_corner1.X, i_corner2.X);
            Bottom = Math.Min(i_corner1.Y, i_corner2.Y); Top = Math.Max(i_corner1.Y, i_corner2.Y);
        }

        /// <summary>네 꼭짓점 (왼쪽 아래부터 반시계)</summary>
        public List<HmPoint2D> GetRectVertex()
            => new List<HmPoint2D> { new HmPoint2D(Left, Bottom), new HmPoint2D(Right, Bottom), new HmPoint2D(Right, Top), new HmPoint2D(Left, Top) };

        /// <summary>
        /// This is the midpoint of each pair of edges.
        /// </summary>
        public HmPoint2D GetCenter() => new HmPoint2D((Left + Right) / 2, (Bottom + Top) / 2);

        /// <summary>점이 사각형 안(경계 포함)인지</summary>
        public bool IsInside(HmPoint2D i_pt)
            => i_pt.X >= Left - Constants.Tolerance_LowLength && i_pt.X <= Right + Constants.Tolerance_LowLength
            && i_pt.Y >= Bottom - Constants.Tolerance_LowLength && i_pt.Y <= Top + Constants.Tolerance_LowLength;

        public override HmGEntityType Get_Type() => HmGEntityType.Rectangle2D;
        /// <summary>
        /// The arguments follow the xMin, xMax, yMin, yMax order that HmGText also uses.
        /// </summary>
        public override HmBounds2D Get_Bounds2D() => new HmBounds2D(Left, Right, Bottom, Top);
        /// <summary>
        /// Going through the constructor re-sorts the edges, so a clone is normalized even if the
        /// setters left Left &gt; Right.
        /// </summary>
        public override HmGEntity BaseClone() => new HmRectangle2D(new HmPoint2D(Left, Bottom), new HmPoint2D(Right, Top));
        public override bool IsClose() => true;
    }
}
