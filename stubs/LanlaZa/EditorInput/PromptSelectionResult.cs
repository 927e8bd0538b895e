// Stand-in for LanlaZa.EditorInput.PromptSelectionResult (the CAD host's API); not the real product.
namespace LanlaZa.EditorInput
{
  public sealed partial class PromptSelectionResult
  {
    internal PromptSelectionResult(PromptStatus status, SelectionSet value)
    {
      Status = status;
      Value = value;
    }

    public PromptStatus Status { get; }

    public SelectionSet Value { get; }
  }
}
