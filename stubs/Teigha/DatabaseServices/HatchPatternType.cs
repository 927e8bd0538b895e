// Stand-in for Teigha.DatabaseServices.HatchPatternType (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public enum HatchPatternType
  {
    UserDefined,
    PreDefined,
    CustomDefined,
  }
}
