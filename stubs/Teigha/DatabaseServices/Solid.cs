// Stand-in for Teigha.DatabaseServices.Solid (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Solid : Entity
  {
  }
}
