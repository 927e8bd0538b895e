// Stand-in for Teigha.Geometry.Line3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial class Line3d : LinearEntity3d
  {
  }
}
