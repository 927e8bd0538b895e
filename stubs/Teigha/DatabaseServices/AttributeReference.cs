// Stand-in for Teigha.DatabaseServices.AttributeReference (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  /// <summary>An attribute of a block reference (ATTRIB): a text with a tag.</summary>
  public partial class AttributeReference : DBText
  {
    public AttributeReference() { }

    public string Tag { get; set; } = "";
  }
}
