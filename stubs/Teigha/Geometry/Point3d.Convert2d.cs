// Stand-in for Teigha.Geometry.Point3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial struct Point3d
  {
    /// <summary>Coordinates in the plane (its origin, with X and Y along the plane's axes).</summary>
    public Point2d Convert2d(PlanarEntity planarEntity)
    {
      Vector3d n = planarEntity.Normal;
      Vector3d x = System.Math.Abs(n.Z) > 0.999999 ? Vector3d.XAxis : Vector3d.ZAxis.CrossProduct(n).GetNormal();
      Vector3d y = n.CrossProduct(x);
      Vector3d v = this - planarEntity.PointOnPlane;
      return new Point2d(v.DotProduct(x), v.DotProduct(y));
    }
  }
}
