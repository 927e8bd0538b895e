// Stand-in for Teigha.DatabaseServices.Group (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Group : DBObject
  {
  }
}
