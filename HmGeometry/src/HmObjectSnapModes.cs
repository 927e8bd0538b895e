using System;

namespace HmGeometry
{
    /// <summary>
    /// 객체 스냅 방식 (비트 조합). 비트 순서는 LanriLix.OsnapMode(Vertex 1, MidPoint 2, Center 4, InsertPoint 64)와 같음.
    /// </summary>
    [Flags]
    public enum HmObjectSnapModes
    {
        None = 0,
        EndPoint = 1 << 0,
        MidPoint = 1 << 1,
        Center = 1 << 2,
        Node = 1 << 3,
        Quadrant = 1 << 4,
        Intersection = 1 << 5,
        Insertion = 1 << 6,
        Perpendicular = 1 << 7,
        Tangent = 1 << 8,
        Near = 1 << 9,

        HmOsModeEnd = EndPoint,
        HmOsModeMid = MidPoint,
        HmOsModeCen = Center,
        HmOsModeQuad = Quadrant,
        HmOsModeInt = Intersection,
        HmOsModePerp = Perpendicular,
        HmOsModeTan = Tangent,
        HmOsModeNear = Near,
    }
}
