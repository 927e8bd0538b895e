// Stand-in for Teigha.Geometry.CoordinateSystem3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial struct CoordinateSystem3d
  {
  }
}
