// Stand-in for Teigha.DatabaseServices.Hatch (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Hatch : Entity
  {
  }
}
