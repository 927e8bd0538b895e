// Stand-in for LanlaZa.EditorInput.PromptNestedEntityResult (the CAD host's API); not the real product.
using Teigha.DatabaseServices;

namespace LanlaZa.EditorInput
{
  public sealed partial class PromptNestedEntityResult
  {
    internal PromptNestedEntityResult(PromptStatus status, ObjectId id)
    {
      Status = status;
      ObjectId = id;
    }

    public PromptStatus Status { get; }

    public ObjectId ObjectId { get; }
  }
}
