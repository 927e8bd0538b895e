// Stand-in for Teigha.Geometry.Line2d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial class Line2d : LinearEntity2d
  {
  }
}
