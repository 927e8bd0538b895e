// Stand-in for Teigha.DatabaseServices.AlignedDimension (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class AlignedDimension : Dimension
  {
  }
}
