// Stand-in for Teigha.Geometry.Point3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial struct Point3d
  {
    public Point3d RotateBy(double angle, Vector3d vector, Point3d centerPoint) => Matrix3d.Rotation(angle, vector, centerPoint) * this;
  }
}
