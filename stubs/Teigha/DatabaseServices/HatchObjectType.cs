// Stand-in for Teigha.DatabaseServices.HatchObjectType (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public enum HatchObjectType
  {
    HatchObject,
    GradientObject,
  }
}
