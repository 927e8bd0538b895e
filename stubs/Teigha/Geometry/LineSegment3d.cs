// Stand-in for Teigha.Geometry.LineSegment3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial class LineSegment3d : LinearEntity3d
  {
  }
}
