// Stand-in for Teigha.DatabaseServices.Ellipse (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Ellipse : Curve
  {
  }
}
