// Stand-in for Teigha.DatabaseServices.AttributeDefinition (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class AttributeDefinition : DBText
  {
  }
}
