// Stand-in for LanlaZa.EditorInput.SelectionSet (the CAD host's API); not the real product.
using Teigha.DatabaseServices;

namespace LanlaZa.EditorInput
{
  public partial class SelectionSet
  {
    readonly ObjectId[] m_ids;

    internal SelectionSet(ObjectId[] ids) { m_ids = ids; }

    public ObjectId[] GetObjectIds() => (ObjectId[])m_ids.Clone();
  }
}
