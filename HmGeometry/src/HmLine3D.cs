/*
 * A 3D segment whose planar operations, bounds and parameter points, work on its XY projection,
 * which drops Z. Both the copy constructor and BaseClone clone the endpoints, so the new line
 * shares no points with the source.
 */
namespace HmGeometry
{
    /// <summary>
    /// 3차원 선분
    /// </summary>
    public class HmLine3D : HmGEntity
    {
        public HmPoint3D StartPoint { get; set; }
        public HmPoint3D EndPoint { get; set; }

        public HmLine3D(HmPoint3D i_start, HmPoint3D i_end) { StartPoint = i_start; EndPoint = i_end; }
        /// <summary>XY 평면(Z = 0) 위의 선분</summary>
        public HmLine3D(double i_x1, double i_y1, double i_x2, double i_y2) : this(new HmPoint3D(i_x1, i_y1), new HmPoint3D(i_x2, i_y2)) { }
        public HmLine3D(HmLine3D i_src) : this(i_src.StartPoint.Clone(), i_src.EndPoint.Clone()) { }

        /// <summary>
        /// This uses HmPoint3D's point-plus-point and divide operators, which build new points.
        /// </summary>
        public HmPoint3D MidPoint => (StartPoint + EndPoint) / 2;
        public double Length => new HmVector3D(StartPoint, EndPoint).Length();
        /// <summary>
        /// Each read builds a new HmLine2D from new 2D points, so changing it does not touch this
        /// line.
        /// </summary>
        public HmLine2D ToLine2D => new HmLine2D(StartPoint.ToPoint2D, EndPoint.ToPoint2D);

        public override HmGEntityType Get_Type() => HmGEntityType.Line3D;
        public override HmBounds2D Get_Bounds2D() => new HmBounds2D(StartPoint.ToPoint2D, EndPoint.ToPoint2D);
        public override HmGEntity BaseClone() => new HmLine3D(StartPoint.Clone(), EndPoint.Clone());
        /// <summary>
        /// The offset is measured in XY. For (0,0,5)→(10,0,9), param 0.5 with offset 2 gives (5,2).
        /// </summary>
        public override HmPoint2D Point2DByParameter(double i_param, double i_offset) => ToLine2D.Point2DByParameter(i_param, i_offset);
    }
}
