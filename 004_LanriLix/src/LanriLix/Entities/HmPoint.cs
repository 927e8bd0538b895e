/*
 * Point entity whose Position is the Geometry itself, stored as an HmPoint3D.
 */
using HmGeometry;

namespace LanriLix.Entities
{
    public class HmPoint : HmEntity
    {
        public HmPoint(HmPoint3D i_position)
        {
            Geometry = i_position;
        }

        public HmPoint3D Position { get => (HmPoint3D)Geometry; set => Geometry = value; }
    }
}
