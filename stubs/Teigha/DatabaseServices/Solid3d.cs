// Stand-in for Teigha.DatabaseServices.Solid3d (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Solid3d : Entity
  {
  }
}
