// Stand-in for Teigha.DatabaseServices.GradientPatternType (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public enum GradientPatternType
  {
    PreDefinedGradient,
    UserDefinedGradient,
  }
}
