// Stand-in for Teigha.DatabaseServices.PlotType (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
}
