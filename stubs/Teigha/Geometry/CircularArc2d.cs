// Stand-in for Teigha.Geometry.CircularArc2d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial class CircularArc2d : Curve2d
  {
  }
}
