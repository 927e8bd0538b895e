namespace HmGeometry
{
    /// <summary>
    /// 원점과 세 축으로 정한 평면(좌표계). 기본은 전역 XY 평면.
    /// </summary>
    public class HmPlane3D
    {
        public HmPoint3D Origin { get; set; }
        public HmVector3D AxisX { get; set; }
        public HmVector3D AxisY { get; set; }
        public HmVector3D AxisZ { get; set; }

        public HmPlane3D() : this(new HmPoint3D(0, 0, 0), HmVector3D.AxisX, HmVector3D.AxisY, HmVector3D.AxisZ) { }
        public HmPlane3D(HmPoint3D i_origin, HmVector3D i_axisX, HmVector3D i_axisY, HmVector3D i_axisZ)
        {
            Origin = i_origin; AxisX = i_axisX; AxisY = i_axisY; AxisZ = i_axisZ;
        }

        /// <summary>원점과 X, Y축으로 (Z축 = X × Y)</summary>
        public HmPlane3D(HmPoint3D i_origin, HmVector3D i_axisX, HmVector3D i_axisY)
            : this(i_origin, i_axisX.Normal, i_axisY.Normal, HmVector3D.Cross(i_axisX, i_axisY).Normal) { }

        /// <summary>평면 안의 Y축: Z × X (Z축 방향이 뒤집히면 Y축도 뒤집힘)</summary>
        public HmVector3D InPlaneAxisY => HmVector3D.Cross(AxisZ, AxisX).Normal;

        /// <summary>평면 좌표 (u, v)의 전역 좌표</summary>
        public HmPoint3D ToGlobal(double i_u, double i_v) => Origin + AxisX * i_u + InPlaneAxisY * i_v;

        /// <summary>Z축 방향으로 i_dist만큼 원점을 옮김 (고도)</summary>
        public void Move(double i_dist) => Origin = Origin + AxisZ.Normal * i_dist;

        public HmPlane3D Clone() => new HmPlane3D(Origin.Clone(), AxisX * 1, AxisY * 1, AxisZ * 1);
    }
}
