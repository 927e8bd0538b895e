// Stand-in for Teigha.DatabaseServices.Ray (ODA Teigha .NET API); not the real product.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>An infinite line in one direction: a base point and a unit direction.</summary>
  public partial class Ray : Curve
  {
    public Point3d BasePoint { get; set; }
    public Vector3d UnitDir { get; set; } = Vector3d.XAxis;
    public Point3d SecondPoint { get => BasePoint + UnitDir; set => UnitDir = (value - BasePoint).GetNormal(); }

    public override Curve3d GetGeCurve() => new Line3d(BasePoint, BasePoint + UnitDir);

    public override Extents3d GeometricExtents => throw new Teigha.Runtime.Exception(Teigha.Runtime.ErrorStatus.InvalidExtents);

    public override void TransformBy(Matrix3d transform)
    {
      Point3d second = transform * SecondPoint;
      BasePoint = transform * BasePoint;
      UnitDir = (second - BasePoint).GetNormal();
    }
  }
}
