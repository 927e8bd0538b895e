// Stand-in for Teigha.DatabaseServices.LineAngularDimension2 (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class LineAngularDimension2 : Dimension
  {
  }
}
