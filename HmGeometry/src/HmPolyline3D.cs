/*
 * A 3D polyline of straight segments. Bounds and parameter points come from projecting it onto XY
 * as an HmPolyline2D, which is rebuilt on each call. EndPoint returns the first vertex when the
 * polyline is closed.
 */
using System.Collections.Generic;
using System.Linq;

namespace HmGeometry
{
    /// <summary>
    /// 3차원 폴리라인 (직선 구간만)
    /// </summary>
    public class HmPolyline3D : HmGEntity
    {
        public List<HmPoint3D> Vertices { get; set; } = new List<HmPoint3D>();
        public bool Closed { get; set; }

        public HmPolyline3D() { }
        /// <summary>
        /// The given list is stored as is, so later changes the caller makes to it show up here.
        /// </summary>
        public HmPolyline3D(List<HmPoint3D> i_vertices) { Vertices = i_vertices; }

        public bool IsClosed => Closed;
        public int VertexCount => Vertices.Count;
        public HmPoint3D StartPoint => Vertices[0];
        /// <summary>
        /// When closed, the closing segment ends back at the first vertex.
        /// </summary>
        public HmPoint3D EndPoint => Closed ? Vertices[0] : Vertices[Vertices.Count - 1];
        public void SetPoint(int i_index, HmPoint3D i_pt) => Vertices[i_index] = i_pt;

        /// <summary>XY 평면에 투영한 2차원 폴리라인</summary>
        public HmPolyline2D ToPolyline2D
        {
            get
            {
                // Z values are dropped and Elevation keeps its default of 0. Closed carries over,
                // so closed polylines gain their closing segment.
                var res = new HmPolyline2D { Closed = Closed };
                foreach (var p in Vertices)
                    res.AddVertex(p.ToPoint2D);
                return res;
            }
        }

        public override HmGEntityType Get_Type() => HmGEntityType.Polyline3D;
        public override HmBounds2D Get_Bounds2D() => ToPolyline2D.Get_Bounds2D();
        /// <summary>
        /// The vertices are deep-copied, so the clone shares no points with the source.
        /// </summary>
        public override HmGEntity BaseClone() => new HmPolyline3D { Vertices = Vertices.Select(p => p.Clone()).ToList(), Closed = Closed };
        public override bool IsClose() => Closed;
        /// <summary>
        /// The parameter is the segment index plus a fraction, so 1.5 is halfway along the second
        /// segment. The index is floored and clamped to the existing segments.
        /// </summary>
        public override HmPoint2D Point2DByParameter(double i_param, double i_offset) => ToPolyline2D.Point2DByParameter(i_param, i_offset);
    }
}
