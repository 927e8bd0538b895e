// Stand-in for Teigha.Export_Import.Export_Import (ODA Teigha .NET API; the bitmap export); not the real product.
using Teigha.GraphicsSystem;

namespace Teigha.Export_Import
{
  public static partial class Export_Import
  {
    /// <summary>Writes the device's picture (its size, background and curves) to a .bmp file.</summary>
    public static void ExportBitmap(Device device, string fileName)
    {
      using (var bitmap = device.Render()) bitmap.Save(fileName, System.Drawing.Imaging.ImageFormat.Bmp);
    }
  }
}
