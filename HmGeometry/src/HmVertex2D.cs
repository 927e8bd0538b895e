namespace HmGeometry
{
    /// <summary>
    /// 폴리라인 정점: 위치와 다음 정점까지 구간의 볼록도(bulge = tan(사잇각/4), 양수 반시계)
    /// </summary>
    public class HmVertex2D
    {
        public HmPoint2D Point { get; set; }
        public double Bulge { get; set; }

        public HmVertex2D(double i_x, double i_y, double i_bulge = 0) : this(new HmPoint2D(i_x, i_y), i_bulge) { }
        public HmVertex2D(HmPoint2D i_pt, double i_bulge = 0) { Point = i_pt; Bulge = i_bulge; }

        public HmVertex2D Clone() => new HmVertex2D(Point.Clone(), Bulge);
    }
}
