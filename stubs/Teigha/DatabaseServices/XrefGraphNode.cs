// Stand-in for Teigha.DatabaseServices.XrefGraphNode (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  /// <summary>A drawing of an xref graph: the block table record that references it and how it resolved.</summary>
  public partial class XrefGraphNode : GraphNode
  {
    internal XrefGraphNode(ObjectId blockTableRecordId, XrefStatus status)
    {
      BlockTableRecordId = blockTableRecordId;
      XrefStatus = status;
    }

    public ObjectId BlockTableRecordId { get; }

    public XrefStatus XrefStatus { get; }
  }
}
