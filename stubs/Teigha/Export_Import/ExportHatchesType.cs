// Stand-in for Teigha.Export_Import.ExportHatchesType (ODA Teigha .NET API); not the real product.
namespace Teigha.Export_Import
{
  public enum ExportHatchesType
  {
    Bitmap = 0,
  }
}
