// Stand-in for Teigha.DatabaseServices.Xrecord (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Xrecord : DBObject
  {
  }
}
