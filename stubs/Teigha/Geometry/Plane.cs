// Stand-in for Teigha.Geometry.Plane (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial class Plane : PlanarEntity
  {
  }
}
