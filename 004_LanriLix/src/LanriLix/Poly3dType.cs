namespace LanriLix
{
    /// <summary>
    /// 폴리라인 정점이 주어지는 방식: XYPlane은 XY 평면 위의 점들, SequenceOfVertices는 그리는 순서대로 늘어선 정점들.
    /// 경량 폴리라인(HmPolyline)은 늘 XY 평면에서 정점 순서대로 이어지므로 두 방식이 같은 폴리라인을 만든다.
    /// (Teigha.DatabaseServices.Poly3dType은 3D 폴리라인의 스플라인 종류이며 Hm3DPolyline.PolyType이 쓴다.)
    /// </summary>
    public enum Poly3dType
    {
        XYPlane,
        SequenceOfVertices,
    }
}
