// Stand-in for Teigha.DatabaseServices.AttributeDefinition (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  /// <summary>An attribute of a block definition: tag, prompt and default value (TextString).</summary>
  public partial class AttributeDefinition : DBText
  {
    public AttributeDefinition() { }

    public string Tag { get; set; } = "";
    public string Prompt { get; set; } = "";
    public bool Constant { get; set; }
    public bool Invisible { get; set; }
    public bool Preset { get; set; }
    public bool Verifiable { get; set; }
    public bool LockPositionInBlock { get; set; }
    public int FieldLength { get; set; }
    public bool IsMTextAttributeDefinition { get; set; }
    public MText MTextAttributeDefinition { get; set; }
  }
}
