/*
 * Wraps a rectangle geometry and exposes its corners as a list.
 */
using System.Collections.Generic;
using System.Linq;
using HmGeometry;

namespace LanriLix.Entities
{
    /// <summary>사각형 (닫힌 경량 폴리라인으로 저장). 형상은 HmRectangle3D.</summary>
    public class HmRect : HmEntity
    {
        public HmRect(HmRectangle3D i_rect)
        {
            Geometry = i_rect;
        }

        /// <summary>
        /// Builds a new list on each read, or gives null when there are no vertices. Adding or
        /// removing items in it leaves the geometry unchanged.
        /// </summary>
        public List<HmPoint3D> Vertices => ((HmRectangle3D)Geometry).Vertices?.ToList();
    }
}
