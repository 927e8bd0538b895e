// Stand-in for Teigha.DatabaseServices.BulgeVertex (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class BulgeVertex
  {
  }
}
