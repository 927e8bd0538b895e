// Stand-in for Teigha.Export_Import.DwfFormat (ODA Teigha .NET API); not the real product.
namespace Teigha.Export_Import
{
  public enum DwfFormat
  {
  }
}
