// Stand-in for Teigha.Geometry.EllipticalArc2d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial class EllipticalArc2d : Curve2d
  {
  }
}
