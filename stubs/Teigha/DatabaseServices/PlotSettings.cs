// Stand-in for Teigha.DatabaseServices.PlotSettings (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class PlotSettings : DBObject
  {
  }
}
