// Stand-in for Teigha.Geometry.BoundBlock2d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial class BoundBlock2d : Entity2d
  {
  }
}
