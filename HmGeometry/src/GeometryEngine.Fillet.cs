using System;

namespace HmGeometry
{
    public static partial class GeometryEngine
    {
        /// <summary>
        /// 두 선을 반지름 i_radius의 호로 잇는다. i_line1은 시작점에서 모서리 쪽으로, i_line2는 모서리에서 끝점 쪽으로 가는 선으로 보고
        /// (모서리 = 두 선을 늘려 만나는 점) i_line1의 끝 → 호 → i_line2의 시작 순으로 이어지는 호를 o_arc에 만든다.
        /// i_isInfiniteN이 아니면 접점이 그 선의 남는 끝(i_line1 시작점, i_line2 끝점)을 넘어갈 때(반지름이 너무 큼) 실패한다.
        /// i_adjustN이면 i_line1의 끝점 / i_line2의 시작점을 접점으로 옮긴다. 평행이면 실패.
        /// </summary>
        public static bool Fillet(HmLine2D i_line1, HmLine2D i_line2, double i_radius, bool i_isInfinite1, bool i_isInfinite2,
                                  bool i_adjust1, bool i_adjust2, ref HmArc2D o_arc)
        {
            HmVector2D dir1 = i_line1.Direction, dir2 = i_line2.Direction;
            double cross = dir1.Cross(dir2);
            if (Math.Abs(cross) < Constants.Tolerance_Angle)
                return false;

            // 모서리: 두 직선의 교점
            var w = i_line2.StartPoint - i_line1.StartPoint;
            var corner = i_line1.StartPoint + dir1 * (w.Cross(dir2) / cross);

            // 모서리에서 남는 끝 쪽으로 가는 방향과 그 사잇각
            HmVector2D back1 = -dir1, fwd2 = dir2;
            double theta = Math.Acos(Math.Max(-1, Math.Min(1, HmVector2D.Dot(back1, fwd2))));
            double tangentDist = i_radius / Math.Tan(theta / 2);
            var t1 = corner + back1 * tangentDist;
            var t2 = corner + fwd2 * tangentDist;

            if ((!i_isInfinite1 && HmVector2D.Dot(i_line1.StartPoint - t1, back1) < -Tol)
                || (!i_isInfinite2 && HmVector2D.Dot(i_line2.EndPoint - t2, fwd2) < -Tol))
                return false;

            var center = corner + (back1 + fwd2).Normal * (i_radius / Math.Sin(theta / 2));
            int turn = cross > 0 ? 1 : -1; // 왼쪽으로 꺾이면 반시계 호
            o_arc = new HmArc2D(center, i_radius, (t1 - center).GetRad2PI, turn * (Math.PI - theta));

            if (i_adjust1) i_line1.EndPoint = t1;
            if (i_adjust2) i_line2.StartPoint = t2;
            return true;
        }
    }
}
