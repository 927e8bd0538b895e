// Stand-in for Teigha.DatabaseServices.BlockTableRecord (ODA Teigha .NET API); not the real product.
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  public partial class BlockTableRecord
  {
    public Point3d Origin { get; set; }

    /// <summary>The drawing file of an external reference block.</summary>
    public string PathName { get; set; } = "";

    public bool IsFromExternalReference => !string.IsNullOrEmpty(PathName);

    public bool HasAttributeDefinitions => this.Any(id => id.Object is AttributeDefinition);

    public ObjectId LayoutId { get; set; }

    /// <summary>The draw order of the block's entities (made on first use).</summary>
    public ObjectId DrawOrderTableId
    {
      get
      {
        if (ExtensionDictionary.IsNull) CreateExtensionDictionary();
        var dict = (DBDictionary)ExtensionDictionary.Object;
        return dict.Contains("ACAD_SORTENTS") ? dict.GetAt("ACAD_SORTENTS") : dict.SetAt("ACAD_SORTENTS", new DrawOrderTable { BlockId = ObjectId });
      }
    }

    internal System.Collections.Generic.List<ObjectId> EntityIds => m_entities;
  }
}
