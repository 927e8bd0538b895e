// Stand-in for Teigha.DatabaseServices.PlotSettingsValidator (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class PlotSettingsValidator : Teigha.Runtime.RXObject
  {
  }
}
