// Stand-in for Teigha.DatabaseServices.Leader (ODA Teigha .NET API); not the real product.
using System.Collections.Generic;
using System.Linq;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>A leader: a polyline of vertices, an optional annotation object and its own dimension settings.</summary>
  public partial class Leader : Curve
  {
    List<Point3d> m_vertices = new List<Point3d>();

    public int NumVertices => m_vertices.Count;
    public Point3d VertexAt(int index) => m_vertices[index];
    public void AppendVertex(Point3d point) => m_vertices.Add(point);
    public void RemoveLastVertex() => m_vertices.RemoveAt(m_vertices.Count - 1);

    public ObjectId Annotation { get; set; }
    public Vector3d AnnotationOffset { get; set; }
    public bool HasArrowHead { get; set; } = true;
    public bool IsSplined { get; set; }
    public ObjectId DimensionStyle { get; set; }
    public string DimensionStyleName
    {
      get => DimensionStyle.IsNull ? "" : ((DimStyleTableRecord)DimensionStyle.Object).Name;
      set
      {
        var table = Database?.DimStyleTableId.Object as DimStyleTable;
        if (table != null && table.Has(value)) DimensionStyle = table[value];
      }
    }
    public ObjectId TextStyleId { get; set; }
    public double Dimasz { get; set; } = 0.18;
    public Color Dimclrd { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
    public double Dimgap { get; set; } = 0.09;
    public ObjectId Dimldrblk { get; set; }
    public LineWeight Dimlwd { get; set; } = LineWeight.ByBlock;
    public bool Dimsah { get; set; }
    public double Dimscale { get; set; } = 1;
    public int Dimtad { get; set; }
    public double Dimtxt { get; set; } = 0.18;

    /// <summary>Moves the last vertex to the annotation's position plus the offset, when there is an annotation.</summary>
    public void EvaluateLeader()
    {
      if (Annotation.IsNull || Annotation.IsErased || m_vertices.Count == 0) return;
      // Only an MText annotation is followed here; the real leader also follows its other
      // annotation kinds.
      if (Annotation.Object is MText text) m_vertices[m_vertices.Count - 1] = text.Location - AnnotationOffset;
    }

    /// <summary>
    /// This stub always builds straight segments and ignores IsSplined, whereas a splined leader is
    /// a spline in the real class.
    /// </summary>
    public override Curve3d GetGeCurve() =>
      new CompositeCurve3d(Enumerable.Range(0, System.Math.Max(0, m_vertices.Count - 1)).Select(i => (Curve3d)new LineSegment3d(m_vertices[i], m_vertices[i + 1])).ToArray());

    public override void TransformBy(Matrix3d transform)
    {
      m_vertices = m_vertices.Select(p => transform * p).ToList();
      AnnotationOffset = transform * AnnotationOffset;
    }

    public override object Clone()
    {
      var copy = (Leader)base.Clone();
      copy.m_vertices = new List<Point3d>(m_vertices);
      return copy;
    }
  }
}
