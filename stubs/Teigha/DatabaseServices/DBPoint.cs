// Stand-in for Teigha.DatabaseServices.DBPoint (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class DBPoint : Entity
  {
  }
}
