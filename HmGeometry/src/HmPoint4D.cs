namespace HmGeometry
{
    /// <summary>
    /// 가중치(W)를 가진 점 (스플라인 제어점/맞춤점)
    /// </summary>
    public class HmPoint4D : HmPoint3D
    {
        public double W { get; set; } = 1.0;
        public HmPoint4D(double i_x, double i_y, double i_z, double i_w) : base(i_x, i_y, i_z) { W = i_w; }
    }
}
