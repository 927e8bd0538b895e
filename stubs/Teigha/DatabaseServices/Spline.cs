// Stand-in for Teigha.DatabaseServices.Spline (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Spline : Curve
  {
  }
}
