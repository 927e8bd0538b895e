// Stand-in for Teigha.DatabaseServices.StdScaleType (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public enum StdScaleType
  {
    ScaleToFit,
    StdScale1To1 = 16,
  }
}
