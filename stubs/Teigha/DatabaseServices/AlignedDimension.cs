// Stand-in for Teigha.DatabaseServices.AlignedDimension (ODA Teigha .NET API); not the real product.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>A linear dimension parallel to the line between its two extension line points.</summary>
  public partial class AlignedDimension : Dimension
  {
    public AlignedDimension() { }

    public Point3d XLine1Point { get; set; }
    public Point3d XLine2Point { get; set; }
    public Point3d DimLinePoint { get; set; }
    public double Oblique { get; set; }

    /// <summary>The distance between the extension line points.</summary>
    public double Measurement => XLine1Point.DistanceTo(XLine2Point);

    /// <summary>The box around the defining points.</summary>
    public override Extents3d GeometricExtents
    {
      get
      {
        var ext = new Extents3d(XLine1Point, XLine1Point);
        ext.AddPoint(XLine1Point); ext.AddPoint(XLine2Point); ext.AddPoint(DimLinePoint);
        return ext;
      }
    }

    public override void TransformBy(Matrix3d transform)
    {
      XLine1Point = transform * XLine1Point;
      XLine2Point = transform * XLine2Point;
      DimLinePoint = transform * DimLinePoint;
      TextPosition = transform * TextPosition;
    }
  }
}
