// Stand-in for Teigha.Export_Import.PDFExportVersions (ODA Teigha .NET API); not the real product. Only the members used.
namespace Teigha.Export_Import
{
  public enum PDFExportVersions
  {
    PDFv1_4 = 14,
    PDFv1_5 = 15,
    PDFv17 = 17,
  }
}
