// Stand-in for Teigha.Geometry.Scale3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial struct Scale3d
  {
  }
}
