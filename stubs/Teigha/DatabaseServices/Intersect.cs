// Stand-in for Teigha.DatabaseServices.Intersect (ODA Teigha .NET API); not the real product.
// Stand-in for Teigha.DatabaseServices.Intersect (ODA Teigha .NET API); not the real product. Only the members used.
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
