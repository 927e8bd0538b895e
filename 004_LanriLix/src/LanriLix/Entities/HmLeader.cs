/*
 * Leader entity whose Geometry is the HmPolyline3D of its vertices. VertexList and NumVertices
 * read that shape. The annotation link, arrow and text settings are plain fields with fixed
 * defaults.
 */
using System.Collections.Generic;
using HmGeometry;

namespace LanriLix.Entities
{
    /// <summary>지시선. 정점은 형상(HmPolyline3D)의 정점이다. 핸들 값(Annotation, Dimldrblk, Dimtxsty)은 long.</summary>
    public class HmLeader : HmEntity
    {
        public HmLeader(HmPolyline3D i_polyline)
        {
            Geometry = i_polyline;
        }

        /// <summary>
        /// Throws if Geometry has been replaced by a shape that is not an HmPolyline3D.
        /// </summary>
        public List<HmPoint3D> VertexList => ((HmPolyline3D)Geometry).Vertices;

        public int NumVertices => VertexList.Count;

        public long Annotation { get; set; }

        public HmVector3D AnnotationOffset { get; set; } = new HmVector3D(0, 0, 0);

        public bool HasArrowHead { get; set; } = true;

        public bool IsSplined { get; set; }

        public string DimensionStyleName { get; set; }

        /// <summary>
        /// Dimasz and Dimtxt default to 2.5, and Dimgap to 0.625, a quarter of that. These are
        /// stored values only, not read from a style.
        /// </summary>
        public double Dimasz { get; set; } = 2.5;

        public short Dimclrd { get; set; }

        public double Dimgap { get; set; } = 0.625;

        public long Dimldrblk { get; set; }

        public bool Dimsah { get; set; }

        public double Dimscale { get; set; } = 1.0;

        public int Dimtad { get; set; }

        public long Dimtxsty { get; set; }

        public double Dimtxt { get; set; } = 2.5;
    }
}
