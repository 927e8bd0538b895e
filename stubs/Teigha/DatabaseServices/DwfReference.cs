// Stand-in for Teigha.DatabaseServices.DwfReference (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class DwfReference : Entity
  {
  }
}
