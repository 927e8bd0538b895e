/*
 * Declares the enumerations used for step-by-step draw input, editing modes, grip and snap kinds,
 * and the application's own keyboard and mouse values. In the draw sub-command enums, each
 * non-default step carries a CommandProperties attribute holding a type array and a small integer.
 * Point steps list Point3d, while the circle Radius and clothoid Second steps list double and then
 * Point3d. Default is 0 in each of these enums and carries no attribute.
 */
using System;
using Teigha.Geometry;
using LanriLix;
using static LanriLix.DrawingManager;
using static LanriLix.EditManager;
using static LanriLix.SubCommandManager;

namespace LanriLix
{
    #region Draw Command Sub Interface
    public enum DrawSubCommandTypesForLine
    {
        Default = 0,
        [CommandProperties("", "", new Type[] { typeof(Point3d) }, 0, "시작점")]
        AddStartPoint = 1,
        [CommandProperties("", "", new Type[] { typeof(Point3d) }, 1 , "끝점")]
        AddEndPoint = 10
    }

    public enum DrawSubCommandTypesForPolyline
    {
        Default = 0,
        [CommandProperties("", "", new Type[] { typeof(Point3d) }, 0, "시작점")]
        AddStartPoint = 1,
        [CommandProperties("", "", new Type[] { typeof(Point3d) }, 1, "다음점", 1)]
        AddNextPoint = 2
    }

    public enum DrawSubCommandTypesForCircle
    {
        Default = 0,
        [CommandProperties("", "", new Type[] { typeof(Point3d) }, 0, "원의 중심")]
        AddCenter = 1,
        [CommandProperties("", "", new Type[] { typeof(double), typeof(Point3d) }, 1, "반지름")]
        Radius = 10
    }

    internal enum ClothoidSubCommandTypes
    {
        Default = 0,
        [CommandProperties("", "", new Type[] { typeof(Point3d) }, 0, "첫번째 클로소이드 Entity")]
        First = 1,
        [CommandProperties("", "", new Type[] { typeof(double), typeof(Point3d) }, 1, "두번째 클로소이드 Entity")]
        Second = 10
    }
    #endregion

    #region Edit Sub Interface
    public enum EditMode
    {
        Default = 0,
        AddVertex = 1,
        ChangeType = 2,
        RemoveVertex = 3
    }

    public enum GripPointType
    {
        VertexPoint = 0,
        MidPoint = 1,
        ArcPoint = 2,
        ControlPoint = 3
    }

    /// <summary>
    /// The values are single bits 0, 1, 2 and 6, so modes combine with bitwise or: Vertex | Center
    /// is 5, and adding InsertPoint gives 69.
    /// </summary>
    [Flags]
    public enum OsnapMode
    {
        Vertex = 1 << 0,
        MidPoint = 1 << 1,
        Center = 1 << 2,
        InsertPoint = 1 << 6
    }

    /// <summary>
    /// Key and MouseButton use their own sequential numbering starting at None = 0, so each value
    /// is only meaningful inside this program's enums.
    /// </summary>
    public enum Key
    {
        None = 0,
        Escape = 1,
        Delete = 2,
        Enter = 3,
        Space = 4,
        A = 5,
        C = 6,
        E = 7,
        L = 8,
        O = 9,
        P = 10,
        R = 11,
        S = 12,
        Y = 13,
        Z = 14,
        BackSpace = 15,
        Left = 16,
        Right = 17,
        IME = 18,
    }
    public enum MouseButton
    {
        None = 0,
        Left = 1,
        Middle = 2,
        Right = 3,
        XButton1 = 4,
        XButton2 = 5,
        MiddleDoubleClick = 6,
    }

    #endregion
}
