/*
 * Wraps an HmPolyline3D kept in Geometry as a 3D polyline entity. Closed and Vertices pass
 * straight through to that shape, and only PolyType is stored on the entity.
 */
using HmGeometry;
using Teigha.DatabaseServices;

namespace LanriLix.Entities
{
    /// <summary>3D 폴리라인 (Teigha Polyline3d). 형상은 HmPolyline3D.</summary>
    public class Hm3DPolyline : HmCurve
    {
        public Hm3DPolyline(HmPolyline3D i_poly)
        {
            Geometry = i_poly;
        }

        public bool Closed { get => ((HmPolyline3D)Geometry).Closed; set => ((HmPolyline3D)Geometry).Closed = value; }

        /// <summary>
        /// Unlike Hm2DPolyline.Vertices, no new list is built here.
        /// </summary>
        public System.Collections.Generic.List<HmPoint3D> Vertices => ((HmPolyline3D)Geometry).Vertices;

        public Teigha.DatabaseServices.Poly3dType PolyType { get; set; }
    }
}
