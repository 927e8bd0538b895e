// Stand-in for Teigha.DatabaseServices.DrawOrderTable (ODA Teigha .NET API); not the real product.
using System.Linq;

namespace Teigha.DatabaseServices
{
  /// <summary>The drawing order of a block's entities: the block's own entity list, reordered.</summary>
  public partial class DrawOrderTable : DBObject
  {
    public ObjectId BlockId { get; internal set; }

    System.Collections.Generic.List<ObjectId> Order => ((BlockTableRecord)BlockId.Object).EntityIds;

    public void MoveToTop(ObjectIdCollection objectIds)
    {
      var ids = objectIds.Cast<ObjectId>().ToList();
      Order.RemoveAll(ids.Contains);
      Order.AddRange(ids);
    }

    public void MoveToBottom(ObjectIdCollection objectIds)
    {
      var ids = objectIds.Cast<ObjectId>().ToList();
      Order.RemoveAll(ids.Contains);
      Order.InsertRange(0, ids);
    }
  }
}
