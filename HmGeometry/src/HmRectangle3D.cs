/*
 * A 3D rectangle held as an array of vertices. Planar queries project the vertices to a closed XY
 * polyline, rebuilt on each call. Nothing here checks that there are exactly four vertices.
 */
using System.Collections.Generic;
using System.Linq;

namespace HmGeometry
{
    /// <summary>
    /// 네 꼭짓점으로 정한 3차원 사각형; BasePoint는 첫 꼭짓점
    /// </summary>
    public class HmRectangle3D : HmGEntity
    {
        public HmPoint3D[] Vertices { get; set; }

        public HmRectangle3D(HmPoint3D[] i_vertices) { Vertices = i_vertices; }

        public HmPoint3D BasePoint => Vertices[0];

        /// <summary>XY 평면에 투영한 닫힌 2차원 폴리라인</summary>
        public HmPolyline2D ToPolyline2D => new HmPolyline3D { Vertices = Vertices.ToList(), Closed = true }.ToPolyline2D;

        /// <summary>
        /// This returns the enum member spelled Rectanlge3D, as declared.
        /// </summary>
        public override HmGEntityType Get_Type() => HmGEntityType.Rectanlge3D;
        public override HmBounds2D Get_Bounds2D() => ToPolyline2D.Get_Bounds2D();
        public override HmGEntity BaseClone() => new HmRectangle3D(Vertices.Select(p => p.Clone()).ToArray());
        public override bool IsClose() => true;
        /// <summary>
        /// A parameter from 3 up to 4 lies on the closing edge from the fourth vertex back to the
        /// first.
        /// </summary>
        public override HmPoint2D Point2DByParameter(double i_param, double i_offset) => ToPolyline2D.Point2DByParameter(i_param, i_offset);
    }
}
