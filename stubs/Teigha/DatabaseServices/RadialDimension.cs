// Stand-in for Teigha.DatabaseServices.RadialDimension (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class RadialDimension : Dimension
  {
  }
}
