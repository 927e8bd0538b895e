// Stand-in for Teigha.DatabaseServices.GradientColor (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial struct GradientColor
  {
  }
}
