// Stand-in for Teigha.DatabaseServices.AttributeDefinition (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  /// <summary>The definition of an attribute (ATTDEF): a text with a tag.</summary>
  public partial class AttributeDefinition : DBText
  {
    public AttributeDefinition() { }
  }
}
