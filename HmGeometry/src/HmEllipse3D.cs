using System;

namespace HmGeometry
{
    /// <summary>
    /// 타원: 평면의 X축이 장축 방향
    /// </summary>
    public class HmEllipse3D : HmGEntity
    {
        public HmPlane3D Plane { get; set; }
        public HmPoint3D Center { get; set; }
        public double MajorRadius { get; set; }
        public double MinorRadius { get; set; }

        public HmEllipse3D(HmPlane3D i_plane, HmPoint3D i_center, double i_majorRadius, double i_minorRadius)
        {
            Plane = i_plane; Center = i_center; MajorRadius = i_majorRadius; MinorRadius = i_minorRadius;
        }

        public override HmGEntityType Get_Type() => HmGEntityType.Ellipse;

        public override HmBounds2D Get_Bounds2D()
        {
            var ax = Plane.AxisX.Normal * MajorRadius;
            var ay = Plane.InPlaneAxisY * MinorRadius;
            double dx = Math.Sqrt(ax.X * ax.X + ay.X * ay.X), dy = Math.Sqrt(ax.Y * ax.Y + ay.Y * ay.Y);
            return new HmBounds2D(Center.X - dx, Center.X + dx, Center.Y - dy, Center.Y + dy);
        }

        public override HmGEntity BaseClone() => new HmEllipse3D(Plane.Clone(), Center.Clone(), MajorRadius, MinorRadius);
        public override bool IsClose() => true;
    }
}
