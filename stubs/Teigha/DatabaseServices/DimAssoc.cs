// Stand-in for Teigha.DatabaseServices.DimAssoc (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class DimAssoc : DBObject
  {
  }
}
