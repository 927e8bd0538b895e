/*
 * A closed 3D polygon whose planar queries go through a closed HmPolyline2D projected onto XY.
 * That polyline is rebuilt on every call.
 */
using System.Collections.Generic;
using System.Linq;

namespace HmGeometry
{
    /// <summary>
    /// 닫힌 3차원 다각형
    /// </summary>
    public class HmPolygon3D : HmGEntity
    {
        public List<HmPoint3D> Vertices { get; set; } = new List<HmPoint3D>();

        public HmPolygon3D(IEnumerable<HmPoint3D> i_vertices) { Vertices.AddRange(i_vertices); }

        /// <summary>XY 평면에 투영한 닫힌 2차원 폴리라인</summary>
        public HmPolyline2D ToPolyline2D => new HmPolyline3D { Vertices = Vertices, Closed = true }.ToPolyline2D;

        public override HmGEntityType Get_Type() => HmGEntityType.Polygon3D;
        /// <summary>
        /// The projection reads its first vertex, so an empty polygon throws here.
        /// </summary>
        public override HmBounds2D Get_Bounds2D() => ToPolyline2D.Get_Bounds2D();
        public override HmGEntity BaseClone() => new HmPolygon3D(Vertices.Select(p => p.Clone()));
        public override bool IsClose() => true;
        /// <summary>
        /// Parameters count segments, including the closing edge from the last vertex back to the
        /// first.
        /// </summary>
        public override HmPoint2D Point2DByParameter(double i_param, double i_offset) => ToPolyline2D.Point2DByParameter(i_param, i_offset);
    }
}
