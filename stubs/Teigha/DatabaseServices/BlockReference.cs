// Stand-in for Teigha.DatabaseServices.BlockReference (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class BlockReference : Entity
  {
  }
}
