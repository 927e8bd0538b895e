// Stand-in for Teigha.GraphicsSystem.SelectionReactorResult (ODA Teigha .NET API); not the real product.
namespace Teigha.GraphicsSystem
{
  public enum SelectionReactorResult
  {
    kNotImplemented = -1,
    kContinue = 0,
    kBreak = 1,
    kSkip = 2,
  }
}
