// Stand-in for LanlaZa.EditorInput.PromptSelectionOptions (the CAD host's API); not the real product.
namespace LanlaZa.EditorInput
{
  public sealed partial class PromptSelectionOptions
  {
    public string MessageForAdding { get; set; }

    public bool SingleOnly { get; set; }
  }
}
