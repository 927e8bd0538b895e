// Stand-in for Teigha.DatabaseServices.ArcDimension (ODA Teigha .NET API); not the real product.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>An arc length dimension.</summary>
  public partial class ArcDimension : Dimension
  {
    public ArcDimension(Point3d centerPoint, Point3d xLine1Point, Point3d xLine2Point, Point3d arcPoint, string dimensionText, ObjectId dimensionStyle)
    {
      CenterPoint = centerPoint;
      XLine1Point = xLine1Point;
      XLine2Point = xLine2Point;
      ArcPoint = arcPoint;
      DimensionText = dimensionText;
      DimensionStyle = dimensionStyle;
    }

    public Point3d CenterPoint { get; set; }
    public Point3d XLine1Point { get; set; }
    public Point3d XLine2Point { get; set; }
    public Point3d ArcPoint { get; set; }

    /// <summary>The box around the defining points.</summary>
    public override Extents3d GeometricExtents
    {
      // The box covers only the defining points, unlike Teigha, where a dimension's extents also
      // cover its drawn lines, arrows and text.
      get
      {
        var ext = new Extents3d(CenterPoint, CenterPoint);
        ext.AddPoint(CenterPoint); ext.AddPoint(XLine1Point); ext.AddPoint(XLine2Point); ext.AddPoint(ArcPoint);
        return ext;
      }
    }

    public override void TransformBy(Matrix3d transform)
    {
      CenterPoint = transform * CenterPoint;
      XLine1Point = transform * XLine1Point;
      XLine2Point = transform * XLine2Point;
      ArcPoint = transform * ArcPoint;
      TextPosition = transform * TextPosition;
    }
  }
}
