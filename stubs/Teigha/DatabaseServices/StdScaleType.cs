// Stand-in for Teigha.DatabaseServices.StdScaleType (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
}
