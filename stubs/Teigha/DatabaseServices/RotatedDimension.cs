// Stand-in for Teigha.DatabaseServices.RotatedDimension (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class RotatedDimension : Dimension
  {
  }
}
