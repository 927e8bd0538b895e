/*
 * Wraps an HmLine3D kept in Geometry. Each constructor ends in the HmLine3D one, and StartPoint
 * and EndPoint read and write that shape.
 */
using HmGeometry;

namespace LanriLix.Entities
{
    public class HmLine : HmCurve
    {
        public HmLine(HmPoint3D i_start, HmPoint3D i_end) : this(new HmLine3D(i_start, i_end)) { }

        /// <summary>
        /// The 2D endpoints are converted with ToPoint3D before the 3D line is built.
        /// </summary>
        public HmLine(HmLine2D i_line) : this(new HmLine3D(i_line.StartPoint.ToPoint3D, i_line.EndPoint.ToPoint3D)) { }

        public HmLine(HmLine3D i_line)
        {
            Geometry = i_line;
        }

        private HmLine3D Line => (HmLine3D)Geometry;

        public HmPoint3D StartPoint { get => Line.StartPoint; set => Line.StartPoint = value; }

        public HmPoint3D EndPoint { get => Line.EndPoint; set => Line.EndPoint = value; }

        public double Thickness { get; set; }
    }
}
