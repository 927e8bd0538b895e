// Stand-in for Teigha.Geometry.LineSegment2d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial class LineSegment2d : LinearEntity2d
  {
  }
}
