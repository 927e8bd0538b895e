using HmGeometry;

namespace LanriLix.Entities
{
    public class HmEllipse : HmCurve
    {
        /// <param name="i_isArc">타원호 여부 (false면 닫힌 타원: 0 ~ 2π)</param>
        public HmEllipse(bool i_isArc)
        {
            IsArc = i_isArc;
        }

        public HmEllipse(HmPlane3D i_plane, HmPoint3D i_center, double i_majorRadius, double i_minorRadius) : this(false)
        {
            // 장축이 더 긴 축: 두 번째 반지름이 더 길면 평면을 1/4 회전하고 반지름을 바꿈 (같은 타원)
            if (i_minorRadius > i_majorRadius)
            {
                i_plane = new HmPlane3D(i_plane.Origin, i_plane.InPlaneAxisY, -i_plane.AxisX);
                (i_majorRadius, i_minorRadius) = (i_minorRadius, i_majorRadius);
            }
            Geometry = new HmEllipse3D(i_plane, i_center, i_majorRadius, i_minorRadius);
        }

        public bool IsArc { get; }

        private HmEllipse3D Ellipse => (HmEllipse3D)Geometry;

        public HmPoint3D Center => Ellipse.Center;

        /// <summary>중심에서 장축 끝까지의 벡터</summary>
        public HmVector3D MajorAxis => Ellipse.Plane.AxisX.Normal * Ellipse.RadiusX;

        public HmVector3D NormalAxis => Ellipse.Plane.AxisZ.Normal;

        public double RadiusRatio => Ellipse.RadiusY / Ellipse.RadiusX;

        public double StartAngle { get => Ellipse.StartAngle; set => Ellipse.StartAngle = value; }

        public double EndAngle { get => Ellipse.EndAngle; set => Ellipse.EndAngle = value; }
    }
}
