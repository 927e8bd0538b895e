/*
 * Wraps an HmCircle3D kept in Geometry. Center and Radius read and write that shape, while
 * Thickness is stored only on the entity.
 */
using HmGeometry;

namespace LanriLix.Entities
{
    public class HmCircle : HmCurve
    {
        public HmCircle(HmPoint3D i_center, double i_radius) : this(new HmCircle3D(i_center, i_radius)) { }

        public HmCircle(HmCircle3D i_circle)
        {
            Geometry = i_circle;
        }

        private HmCircle3D Circle => (HmCircle3D)Geometry;

        public HmPoint3D Center { get => Circle.Center; set => Circle.Center = value; }

        public double Radius { get => Circle.Radius; set => Circle.Radius = value; }

        public double Thickness { get; set; }
    }
}
