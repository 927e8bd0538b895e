// Stand-in for Teigha.Geometry.BoundedPlane (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial class BoundedPlane : PlanarEntity
  {
  }
}
