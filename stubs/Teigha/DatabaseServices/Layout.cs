// Stand-in for Teigha.DatabaseServices.Layout (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Layout : PlotSettings
  {
  }
}
