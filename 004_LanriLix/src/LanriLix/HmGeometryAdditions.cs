using HmGeometry;

namespace LanriLix
{
    /// <summary>HmGeometry에 없는 도우미: 점 사이 거리(지시선 정점 간격), 볼록도를 준 정점 추가(경계 추적, 해치 루프)</summary>
    internal static class HmGeometryAdditions
    {
        public static double GetDistance(this HmPoint3D i_from, HmPoint3D i_to) => new HmVector3D(i_from, i_to).Length();

        public static void AddVertex(this HmPolyline2D i_poly, HmPoint2D i_pt, double i_bulge) => i_poly.AddVertex(new HmVertex2D(i_pt, i_bulge));
    }
}
