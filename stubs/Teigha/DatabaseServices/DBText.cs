// Stand-in for Teigha.DatabaseServices.DBText (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class DBText : Entity
  {
  }
}
