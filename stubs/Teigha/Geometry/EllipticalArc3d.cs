// Stand-in for Teigha.Geometry.EllipticalArc3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial class EllipticalArc3d : Curve3d
  {
  }
}
