/*
 * Lightweight polyline entity over an HmPolyline2D kept in Geometry. Vertices, closure and
 * elevation go to that shape. Per-vertex widths live in a separate list, indexed like the vertices
 * and grown on demand.
 */
using System.Collections.Generic;
using HmGeometry;

namespace LanriLix.Entities
{
    /// <summary>경량 폴리라인 (Teigha Polyline). 형상은 HmPolyline2D, 정점별 시작/끝 폭을 따로 가진다.</summary>
    public class HmPolyline : HmCurve
    {
        /// <summary>
        /// Each entry is null or a {start, end} pair. The list can be shorter than the vertex list
        /// and is not trimmed when vertices change.
        /// </summary>
        private readonly List<double[]> widths = new List<double[]>();

        public HmPolyline() : this(new HmPolyline2D()) { }

        public HmPolyline(HmPolyline2D i_poly)
        {
            Geometry = i_poly;
            // Every constructor passes through here, so IsInputFromGeometry starts true for all of
            // them.
            IsInputFromGeometry = true;
        }

        /// <summary>i_vertices를 차례로 잇는 폴리라인 (i_closed면 닫힘). 두 방식(i_type) 모두 XY 평면의 정점 순서대로다.</summary>
        public HmPolyline(Poly3dType i_type, List<HmVertex2D> i_vertices, bool i_closed) : this(new HmPolyline2D { Vertices = i_vertices, Closed = i_closed }) { }

        private HmPolyline2D Poly => (HmPolyline2D)Geometry;

        /// <summary>
        /// Returns null if Geometry is null, where the other shape accessors would throw instead.
        /// </summary>
        public List<HmVertex2D> GetVertices() => Poly?.Vertices;

        public void SetVertices(List<HmVertex2D> i_vertices) => Poly.Vertices = i_vertices;

        public bool Closed { get => Poly.Closed; set => Poly.Closed = value; }

        public double Elevation { get => Poly.Elevation; set => Poly.Elevation = value; }

        public HmVector3D Normal { get; set; } = new HmVector3D(0, 0, 1);

        public double Thickness { get; set; }

        public double ConstantWidth { get; set; }

        public bool Plinegen { get; set; }

        /// <summary>형상(HmPolyline2D)으로 만들어져 겹친 정점 정리(Weld)가 필요한지</summary>
        public bool IsInputFromGeometry { get; set; }

        /// <summary>정점별 폭이 하나라도 있는지</summary>
        public bool HasWidth
        {
            get
            {
                foreach (var w in widths)
                {
                    // An entry counts only if its start or end width is nonzero. Null gaps and
                    // {0,0} entries are skipped.
                    if (w != null && (w[0] != 0 || w[1] != 0)) return true;
                }
                return false;
            }
        }

        public void SetWidthInVertex(int i_index, double i_startWidth, double i_endWidth)
        {
            while (widths.Count <= i_index) widths.Add(null);
            // Gaps before the index are filled with null. For example, setting index 3 on an empty
            // list adds four nulls, then replaces index 3. A negative index throws.
            widths[i_index] = new[] { i_startWidth, i_endWidth };
        }

        /// <summary>
        /// Indexes past the end and null entries read as width 0. A negative index throws.
        /// </summary>
        public double GetStartWidthInVertex(int i_index) => i_index < widths.Count && widths[i_index] != null ? widths[i_index][0] : 0.0;

        public double GetEndWidthInVertex(int i_index) => i_index < widths.Count && widths[i_index] != null ? widths[i_index][1] : 0.0;
    }
}
