// Stand-in for Teigha.DatabaseServices.PlotPaperUnit (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
}
