// Stand-in for Teigha.Geometry.Matrix3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial struct Matrix3d
  {
    /// <summary>The coordinate system the matrix maps the world axes to.</summary>
    public CoordinateSystem3d CoordinateSystem3d =>
      new CoordinateSystem3d(this * Point3d.Origin, (this * Vector3d.XAxis).GetNormal(), (this * Vector3d.YAxis).GetNormal());
  }
}
