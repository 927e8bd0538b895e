/*
 * A wipeout area defined by XY boundary points, with size, rotation and position stored alongside.
 */
using System.Collections.Generic;
using System.Linq;
using HmGeometry;

namespace LanriLix.Entities
{
    /// <summary>가림 영역: 경계 점(XY)과 크기</summary>
    public class HmWipeout : HmEntity
    {
        public HmWipeout(List<HmPoint2D> i_points, double i_width, double i_height)
        {
            Points = i_points;
            Width = i_width;
            Height = i_height;
        }

        public List<HmPoint2D> Points { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public double Rotation { get; set; }

        public HmPoint3D Position { get; set; } = new HmPoint3D(0, 0, 0);

        /// <summary>
        /// Rebuilt on each read as a closed polyline through Points in order. Width, Height,
        /// Rotation and Position are not applied, and assigned values are discarded.
        /// </summary>
        public override HmGEntity Geometry
        {
            get
            {
                var poly = new HmPolyline2D { Closed = true };
                // Null Points yields an empty closed polyline instead of throwing.
                foreach (var p in Points ?? Enumerable.Empty<HmPoint2D>()) poly.AddVertex(p);
                return poly;
            }
            set { }
        }
    }
}
