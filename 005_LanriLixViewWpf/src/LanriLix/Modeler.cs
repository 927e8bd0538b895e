/*
 * Declares two small internal contracts, one for moving something into the database and one for
 * accepting a Point3d, plus enums that name draw commands, drawable entity kinds and the two ways
 * an arc can be specified.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsSystem;
using LanriLix;

namespace LanriLix
{
    internal interface IGraphicToDatabase
    {
        void MoveToDatabase();
    }

    internal interface IAddPoint
    {
        void AddPoint(Point3d i_point);
    }

    public enum DrawCommandTypes
    {
        NONE = 0,
        LINE = 1,
        POLYLINE = 2,
        CIRCLE = 3,
        TEXT = 4,
        DIMENSION = 5
    }

    /// <summary>
    /// DrawingTypes lists more kinds than DrawCommandTypes and numbers them differently, so a value
    /// cannot be cast between the two: TEXT is 4 in one and 8 in the other.
    /// </summary>
    public enum DrawingTypes
    {
        NONE = 0,
        LINE = 1,
        POLYLINE = 2,
        CIRCLE = 3,
        ELLIPSE = 4,
        ARC = 5,
        RAY = 6,
        XLINE = 7,
        TEXT = 8,
        ALIGNEDDIM = 9,
        RADIUSDIM = 10,
        ARCDIM = 11
    }

    public enum DrawingArcTypes
    {
        ThreePoints = 0,
        StartCenterEndPoint = 1
    }

}
