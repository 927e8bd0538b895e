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

        public HmPoint3D MidPoint => (StartPoint + EndPoint) / 2;
        public double Length => new HmVector3D(StartPoint, EndPoint).Length();
        public HmLine2D ToLine2D => new HmLine2D(StartPoint.ToPoint2D, EndPoint.ToPoint2D);

        public override HmGEntityType Get_Type() => HmGEntityType.Line3D;
        public override HmBounds2D Get_Bounds2D() => new HmBounds2D(StartPoint.ToPoint2D, EndPoint.ToPoint2D);
        public override HmGEntity BaseClone() => new HmLine3D(StartPoint.Clone(), EndPoint.Clone());
        public override HmPoint2D Point2DByParameter(double i_param, double i_offset) => ToLine2D.Point2DByParameter(i_param, i_offset);
    }
}
