// Stand-in for Teigha.DatabaseServices.AttributeReference (ODA Teigha .NET API); not the real product.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>An attribute value of a block reference.</summary>
  public partial class AttributeReference : DBText
  {
    public AttributeReference() { }

    public string Tag { get; set; } = "";
    public bool Invisible { get; set; }
    public bool LockPositionInBlock { get; set; }
    public int FieldLength { get; set; }
    public bool IsMTextAttribute { get; set; }
    public MText MTextAttribute { get; set; }

    /// <summary>Brings the multiline attribute's location in line with the attribute's position.</summary>
    public void UpdateMTextAttribute()
    {
      if (IsMTextAttribute && MTextAttribute != null) MTextAttribute.Location = Position;
    }

    /// <summary>Takes the definition's text and settings, placed by the block transform.</summary>
    public void SetAttributeFromBlock(AttributeDefinition attributeDefinition, Matrix3d blockTransform)
    {
      // Only these settings are copied here; ODA also takes colour, text style and the rest.
      Tag = attributeDefinition.Tag;
      TextString = attributeDefinition.TextString;
      Height = attributeDefinition.Height;
      Rotation = attributeDefinition.Rotation;
      WidthFactor = attributeDefinition.WidthFactor;
      Oblique = attributeDefinition.Oblique;
      Justify = attributeDefinition.Justify;
      Invisible = attributeDefinition.Invisible;
      LockPositionInBlock = attributeDefinition.LockPositionInBlock;
      FieldLength = attributeDefinition.FieldLength;
      Layer = attributeDefinition.Layer;
      Position = attributeDefinition.Position;
      AlignmentPoint = attributeDefinition.AlignmentPoint;
      TransformBy(blockTransform);
    }
  }
}
