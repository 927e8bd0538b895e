// Stand-in for Teigha.DatabaseServices.Dimension (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public abstract partial class Dimension : Entity
  {
  }
}
