/*
 * A segment between two 2D points, with derived direction, midpoint and length and an in-place
 * Reverse. Its parameter runs from 0 at the start to 1 at the end, with an offset taken to the
 * left of the direction of travel. Reverse therefore also flips which side a positive offset goes
 * to.
 */
using System;

namespace HmGeometry
{
    /// <summary>
    /// 2차원 선분
    /// </summary>
    public class HmLine2D : HmGEntity
    {
        public HmPoint2D StartPoint { get; set; }
        public HmPoint2D EndPoint { get; set; }
        public HmLine2D(HmPoint2D i_start, HmPoint2D i_end) { StartPoint = i_start; EndPoint = i_end; }
        public HmLine2D(double i_x1, double i_y1, double i_x2, double i_y2) : this(new HmPoint2D(i_x1, i_y1), new HmPoint2D(i_x2, i_y2)) { }

        /// <summary>시작점에서 끝점 방향의 단위벡터</summary>
        public HmVector2D Direction => (EndPoint - StartPoint).Normal;
        /// <summary>
        /// This adds the two points coordinate by coordinate and halves the result.
        /// </summary>
        public HmPoint2D MidPoint => (StartPoint + EndPoint) / 2;
        public double Length => (EndPoint - StartPoint).Length();

        /// <summary>시작점과 끝점을 맞바꿈</summary>
        public void Reverse()
        {
            var tmp = StartPoint;
            StartPoint = EndPoint;
            EndPoint = tmp;
        }

        public override HmGEntityType Get_Type() => HmGEntityType.Line2D;
        public override HmBounds2D Get_Bounds2D() => new HmBounds2D(StartPoint, EndPoint);
        public override HmGEntity BaseClone() => new HmLine2D(StartPoint.Clone(), EndPoint.Clone());

        /// <summary>
        /// The parameter is not clamped, so values below 0 or above 1 extend past the endpoints.
        /// </summary>
        public override HmPoint2D Point2DByParameter(double i_param, double i_offset)
        {
            var d = EndPoint - StartPoint;
            // (-dY, dX) turns d 90° counterclockwise. For a segment from (0,0) to (10,0), param
            // 0.5 with offset 2 gives (5,2).
            var left = new HmVector2D(-d.Y, d.X).Normal;
            return StartPoint + d * i_param + left * i_offset;
        }
    }
}
