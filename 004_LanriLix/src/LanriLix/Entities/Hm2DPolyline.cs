/*
 * Wraps an HmPolyline2D kept in the inherited Geometry as a 2D polyline entity. Vertex positions,
 * bulges, closure and elevation are read from and written to that shape. Normal, thickness,
 * linetype generation, polyline type and the default widths are plain properties kept only on this
 * object.
 */
using System.Collections.Generic;
using System.Linq;
using HmGeometry;
using Teigha.DatabaseServices;

namespace LanriLix.Entities
{
    /// <summary>2D 폴리라인 (Teigha Polyline2d). 형상은 HmPolyline2D.</summary>
    public class Hm2DPolyline : HmCurve
    {
        public Hm2DPolyline(HmPolyline2D i_poly)
        {
            Geometry = i_poly;
        }

        /// <summary>
        /// A cast of Geometry, so every shape-backed member throws if Geometry is later replaced by
        /// a shape that is not an HmPolyline2D.
        /// </summary>
        private HmPolyline2D Poly => (HmPolyline2D)Geometry;

        /// <summary>정점 위치 (고도 포함)</summary>
        public HmPoint3DCollection Vertices
        {
            get
            {
                // A new collection is built on each read, so adding to the result leaves the
                // polyline unchanged. Every point takes the polyline's single Elevation as its Z.
                var points = new HmPoint3DCollection();
                foreach (var v in Poly.Vertices) points.Add(new HmPoint3D(v.Point.X, v.Point.Y, Poly.Elevation));
                return points;
            }
        }

        /// <summary>
        /// Also a fresh list on each read, with one bulge per vertex in vertex order.
        /// </summary>
        public List<double> Bulges => Poly.Vertices.Select(v => v.Bulge).ToList();

        public bool Closed { get => Poly.Closed; set => Poly.Closed = value; }

        public double Elevation { get => Poly.Elevation; set => Poly.Elevation = value; }

        public HmVector3D Normal { get; set; } = new HmVector3D(0, 0, 1);

        public double Thickness { get; set; }

        public bool LinetypeGenerationOn { get; set; }

        public Poly2dType PolyType { get; set; }

        public double DefaultStartWidth { get; set; }

        public double DefaultEndWidth { get; set; }
    }
}
