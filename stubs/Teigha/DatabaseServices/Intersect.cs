// Stand-in for Teigha.DatabaseServices.Intersect (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public enum Intersect
  {
    OnBothOperands,
    ExtendThis,
    ExtendArgument,
    ExtendBoth,
  }
}
