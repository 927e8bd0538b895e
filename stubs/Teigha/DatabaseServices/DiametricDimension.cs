// Stand-in for Teigha.DatabaseServices.DiametricDimension (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class DiametricDimension : Dimension
  {
  }
}
