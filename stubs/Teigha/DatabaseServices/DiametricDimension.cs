// Stand-in for Teigha.DatabaseServices.DiametricDimension (ODA Teigha .NET API); not the real product.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>A diameter dimension between two opposite points of a circle.</summary>
  public partial class DiametricDimension : Dimension
  {
    public DiametricDimension() { }

    public Point3d ChordPoint { get; set; }
    public Point3d FarChordPoint { get; set; }

    /// <summary>The box around the defining points.</summary>
    public override Extents3d GeometricExtents
    {
      get
      {
        // Only the chord points count; the real box also covers the text.
        var ext = new Extents3d(ChordPoint, ChordPoint);
        ext.AddPoint(ChordPoint); ext.AddPoint(FarChordPoint);
        return ext;
      }
    }

    public override void TransformBy(Matrix3d transform)
    {
      ChordPoint = transform * ChordPoint;
      FarChordPoint = transform * FarChordPoint;
      TextPosition = transform * TextPosition;
    }
  }
}
