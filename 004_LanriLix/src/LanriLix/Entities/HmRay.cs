/*
 * Stores a ray as a line whose start is the base point and whose end only fixes the direction.
 */
using HmGeometry;

namespace LanriLix.Entities
{
    /// <summary>반무한선: 기준점에서 두번째 점 방향으로 뻗는다.</summary>
    public class HmRay : HmCurve
    {
        public HmRay(HmPoint3D i_basePoint, HmPoint3D i_secondPoint)
        {
            Geometry = new HmLine3D(i_basePoint, i_secondPoint);
        }

        public HmPoint3D BasePoint { get => ((HmLine3D)Geometry).StartPoint; set => ((HmLine3D)Geometry).StartPoint = value; }

        /// <summary>
        /// Recomputed on each read from both line points, so setting BasePoint also turns the
        /// direction.
        /// </summary>
        public HmVector3D UnitDir => new HmVector3D(((HmLine3D)Geometry).StartPoint, ((HmLine3D)Geometry).EndPoint).Normal;
    }
}
