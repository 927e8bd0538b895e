/*
 * Wraps an HmArc3D, whose angles are a start angle and a counterclockwise sweep. Each constructor
 * that builds the shape turns its input into that form first, and the accessors read and write the
 * shape.
 */
using HmGeometry;

namespace LanriLix.Entities
{
    public class HmArc : HmCurve
    {
        /// <param name="i_startAngle">시작각(라디안)</param>
        /// <param name="i_endAngle">끝각(라디안), 시작각에서 반시계방향</param>
        public HmArc(HmPoint3D i_center, double i_radius, double i_startAngle, double i_endAngle)
        {
            // A sweep of zero or less is raised by full turns. For example, start 3π/2 and end π/2
            // give −π, which becomes π. Equal angles give 0, which becomes 2π, a full circle.
            double sweep = i_endAngle - i_startAngle;
            while (sweep <= 0) sweep += System.Math.PI * 2;
            Geometry = new HmArc3D(i_center, i_radius, i_startAngle, sweep);
        }

        /// <summary>시작점, 중간의 한 점, 끝점을 지나는 호</summary>
        public HmArc(HmPoint3D i_start, HmPoint3D i_middle, HmPoint3D i_end) : this(new HmArc2D(i_start.ToPoint2D, i_middle.ToPoint2D, i_end.ToPoint2D)) { }

        public HmArc(HmArc2D i_arc)
        {
            // 시계방향(음의 sweep) 호는 끝점에서 시작하는 반시계방향 호로 바꾼다.
            double start = i_arc.SweepAngle < 0 ? i_arc.EndAngle : i_arc.StartAngle;
            // Example: an arc from 0 sweeping −π/2 and ending at −π/2 is rebuilt from −π/2
            // sweeping +π/2. This covers the same points when EndAngle is where the clockwise
            // sweep ends.
            Geometry = new HmArc3D(i_arc.Center.ToPoint3D, i_arc.Radius, start, System.Math.Abs(i_arc.SweepAngle));
        }

        /// <summary>
        /// The shape is taken as given, with no sweep normalization.
        /// </summary>
        public HmArc(HmArc3D i_arc)
        {
            Geometry = i_arc;
        }

        private HmArc3D Arc => (HmArc3D)Geometry;

        public HmPoint3D Center { get => Arc.Center; set => Arc.Center = value; }

        public double Radius { get => Arc.Radius; set => Arc.Radius = value; }

        public double StartAngle { get => Arc.StartAngle; set => Arc.StartAngle = value; }

        public double EndAngle
        {
            get => Arc.EndAngle;
            set
            {
                // Setting EndAngle keeps StartAngle and changes only the sweep, normalized as in
                // the constructor. For example, start π and new end π/2 give a sweep of 3π/2.
                double sweep = value - Arc.StartAngle;
                while (sweep <= 0) sweep += System.Math.PI * 2;
                Arc.SweepAngle = sweep;
            }
        }

        public HmPoint3D StartPoint => Arc.StartPoint;

        public HmPoint3D EndPoint => Arc.EndPoint;

        /// <summary>
        /// Stored on the entity only, not in the shape.
        /// </summary>
        public double Thickness { get; set; }
    }
}
