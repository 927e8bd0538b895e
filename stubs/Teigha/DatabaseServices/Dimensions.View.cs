// Stand-in for Teigha.DatabaseServices.RotatedDimension and RadialDimension (ODA Teigha .NET API), their defining points; not the real product.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>A linear dimension measured along the direction turned by <see cref="Rotation"/> from the x axis.</summary>
  public partial class RotatedDimension
  {
    public RotatedDimension() { }

    public double Rotation { get; set; }
    public Point3d XLine1Point { get; set; }
    public Point3d XLine2Point { get; set; }
    public Point3d DimLinePoint { get; set; }

    /// <summary>The distance between the extension line points along the dimension's direction.</summary>
    public double Measurement => System.Math.Abs((XLine2Point - XLine1Point).DotProduct(new Vector3d(System.Math.Cos(Rotation), System.Math.Sin(Rotation), 0)));

    public override Extents3d GeometricExtents
    {
      get
      {
        var ext = new Extents3d(XLine1Point, XLine1Point);
        ext.AddPoint(XLine2Point); ext.AddPoint(DimLinePoint);
        return ext;
      }
    }

    public override void TransformBy(Matrix3d transform)
    {
      Vector3d direction = transform * new Vector3d(System.Math.Cos(Rotation), System.Math.Sin(Rotation), 0);
      Rotation = System.Math.Atan2(direction.Y, direction.X);
      XLine1Point = transform * XLine1Point;
      XLine2Point = transform * XLine2Point;
      DimLinePoint = transform * DimLinePoint;
      TextPosition = transform * TextPosition;
    }
  }

  /// <summary>A radius dimension from a circle's center to a point on it (the chord point), its leader reaching out by <see cref="LeaderLength"/>.</summary>
  public partial class RadialDimension
  {
    public RadialDimension() { }

    public RadialDimension(Point3d center, Point3d chordPoint, double leaderLength, string dimensionText, ObjectId dimensionStyle)
    {
      Center = center;
      ChordPoint = chordPoint;
      LeaderLength = leaderLength;
      DimensionText = dimensionText ?? "";
    }

    public Point3d Center { get; set; }
    public Point3d ChordPoint { get; set; }
    public double LeaderLength { get; set; }

    /// <summary>The radius measured.</summary>
    public double Measurement => Center.DistanceTo(ChordPoint);

    public override Extents3d GeometricExtents
    {
      get
      {
        var ext = new Extents3d(Center, Center);
        ext.AddPoint(ChordPoint);
        return ext;
      }
    }

    public override void TransformBy(Matrix3d transform)
    {
      Center = transform * Center;
      ChordPoint = transform * ChordPoint;
      TextPosition = transform * TextPosition;
    }
  }

  public abstract partial class Curve
  {
    /// <summary>The point of the curve nearest to <paramref name="givenPoint"/> (with <paramref name="extend"/>, of the curve extended; the stand-in does not extend).</summary>
    public Point3d GetClosestPointTo(Point3d givenPoint, bool extend) => GetGeCurve().GetClosestPointTo(givenPoint).Point;
  }

  public abstract partial class Entity
  {
    /// <summary>The name of the block the entity is in.</summary>
    public string BlockName => (OwnerId.IsNull ? null : OwnerId.GetObject(OpenMode.ForRead) as BlockTableRecord)?.Name ?? "";
  }
}
