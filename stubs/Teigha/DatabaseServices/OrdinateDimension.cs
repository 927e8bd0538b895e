// Stand-in for Teigha.DatabaseServices.OrdinateDimension (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class OrdinateDimension : Dimension
  {
  }
}
