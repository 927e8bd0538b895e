// Stand-in for LanlaZa.EditorInput.PromptStatus (the CAD host's API); not the real product.
namespace LanlaZa.EditorInput
{
  public enum PromptStatus
  {
    Error = -5001,
    Cancel = -5002,
    None = 5000,
    OK = 5100,
  }
}
