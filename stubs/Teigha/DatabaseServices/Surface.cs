// Stand-in for Teigha.DatabaseServices.Surface (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Surface : Entity
  {
  }
}
