// Stand-in for Teigha.DatabaseServices.AnnotativeStates (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public enum AnnotativeStates
  {
    True,
    False,
    NotApplicable,
  }
}
