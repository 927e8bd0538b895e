// Stand-in for Teigha.DatabaseServices.Ole2Frame (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Ole2Frame : Entity
  {
  }
}
