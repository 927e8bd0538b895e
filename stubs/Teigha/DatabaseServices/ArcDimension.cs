// Stand-in for Teigha.DatabaseServices.ArcDimension (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class ArcDimension : Dimension
  {
  }
}
