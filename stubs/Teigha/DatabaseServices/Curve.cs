// Stand-in for Teigha.DatabaseServices.Curve (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public abstract partial class Curve : Entity
  {
  }
}
