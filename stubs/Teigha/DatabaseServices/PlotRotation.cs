// Stand-in for Teigha.DatabaseServices.PlotRotation (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public enum PlotRotation
  {
    Degrees000,
    Degrees090,
    Degrees180,
    Degrees270,
  }
}
