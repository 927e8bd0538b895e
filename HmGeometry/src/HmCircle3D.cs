/*
 * Models a circle by center and radius; its bounds and points use only the center's X and Y.
 */
using System;

namespace HmGeometry
{
    /// <summary>
    /// 원 (XY 평면에 나란한 원으로 계산)
    /// </summary>
    public class HmCircle3D : HmGEntity
    {
        public HmPoint3D Center { get; set; }
        public double Radius { get; set; }

        public HmCircle3D(HmPoint3D i_center, double i_radius) { Center = i_center; Radius = i_radius; }

        public override HmGEntityType Get_Type() => HmGEntityType.Circle;
        /// <summary>
        /// The bounds ignore Z and are the square of side 2·Radius around the center.
        /// </summary>
        public override HmBounds2D Get_Bounds2D() => new HmBounds2D(Center.X - Radius, Center.X + Radius, Center.Y - Radius, Center.Y + Radius);
        public override HmGEntity BaseClone() => new HmCircle3D(Center.Clone(), Radius);
        public override bool IsClose() => true;

        /// <summary>매개변수: X축에서 반시계로 잰 각</summary>
        public override HmPoint2D Point2DByParameter(double i_param, double i_offset)
            => new HmArc2D(Center.ToPoint2D, Radius, 0, 2 * Math.PI).Point2DByParameter(i_param, i_offset);
    }
}
