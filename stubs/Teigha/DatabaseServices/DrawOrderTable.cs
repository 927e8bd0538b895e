// Stand-in for Teigha.DatabaseServices.DrawOrderTable (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class DrawOrderTable : DBObject
  {
  }
}
