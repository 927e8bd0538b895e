/*
 * Describes a whole ellipse or an elliptical arc in a plane by its center, two radii and a
 * start/end parameter pair.
 */
using System;

namespace HmGeometry
{
    /// <summary>
    /// 타원(호): 평면의 X축이 RadiusX 방향
    /// </summary>
    public class HmEllipse3D : HmGEntity
    {
        public HmPlane3D Plane { get; set; }
        public HmPoint3D Center { get; set; }
        public double RadiusX { get; set; }
        public double RadiusY { get; set; }
        /// <summary>타원 호의 시작/끝 매개변수 각 (전체 타원이면 0, 2π)</summary>
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }

        public HmEllipse3D(HmPlane3D i_plane, HmPoint3D i_center, double i_radiusX, double i_radiusY,
                           double i_startAngle = 0, double i_endAngle = 2 * Math.PI)
        {
            Plane = i_plane; Center = i_center; RadiusX = i_radiusX; RadiusY = i_radiusY; StartAngle = i_startAngle; EndAngle = i_endAngle;
        }

        public override HmGEntityType Get_Type() => HmGEntityType.Ellipse;

        public override HmBounds2D Get_Bounds2D()
        {
            var ax = Plane.AxisX.Normal * RadiusX;
            var ay = Plane.InPlaneAxisY * RadiusY;
            // For axis vectors ax and ay, the ellipse's half-extent along X is sqrt(ax.X² +
            // ay.X²), and likewise along Y. The box covers the whole ellipse even when only an arc
            // is set.
            double dx = Math.Sqrt(ax.X * ax.X + ay.X * ay.X), dy = Math.Sqrt(ax.Y * ax.Y + ay.Y * ay.Y);
            return new HmBounds2D(Center.X - dx, Center.X + dx, Center.Y - dy, Center.Y + dy);
        }

        public override HmGEntity BaseClone() => new HmEllipse3D(Plane.Clone(), Center.Clone(), RadiusX, RadiusY, StartAngle, EndAngle);
        /// <summary>
        /// The ellipse counts as closed when the parameter span is a full turn within the length
        /// tolerance.
        /// </summary>
        public override bool IsClose() => Constants.EqualsZero(Math.Abs(EndAngle - StartAngle) - 2 * Math.PI);
    }
}
