// Stand-in for Teigha.Geometry.BoundBlock3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial class BoundBlock3d : Entity3d
  {
  }
}
