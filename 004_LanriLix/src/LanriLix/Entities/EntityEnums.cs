namespace LanriLix.Entities
{
    /// <summary>주석 축척 여부 (EnumerationMapper가 Teigha 값으로 바꾼다)</summary>
    public enum AnnotativeStates
    {
        True,
        False,
        NotApplicable,
    }

    /// <summary>2D 폴리라인 정점 종류</summary>
    public enum Vertex2dType
    {
        PolylineVertex,
        FitVertex,
        QuadSplineCPoint,
    }

    /// <summary>3D 폴리라인 정점 종류</summary>
    public enum Vertex3dType
    {
        PolylineVertex,
        FitVertex,
        SplineControlVertex,
    }
}
