// Stand-in for Teigha.Export_Import.Export_Import (ODA Teigha .NET API; the bitmap export); not the real product.
using System.Drawing.Imaging;
using System.IO;
using Teigha.GraphicsSystem;

namespace Teigha.Export_Import
{
  public static partial class Export_Import
  {
    /// <summary>Writes the device's picture (its size, background and curves) in the format the file name's extension names, else BMP.</summary>
    public static void ExportBitmap(Device device, string fileName)
    {
      using (var bitmap = device.Render()) bitmap.Save(fileName, FormatOf(Path.GetExtension(fileName)));
    }

    static ImageFormat FormatOf(string extension)
    {
      switch (extension.ToLowerInvariant())
      {
        case ".png": return ImageFormat.Png;
        case ".jpg": case ".jpeg": return ImageFormat.Jpeg;
        case ".gif": return ImageFormat.Gif;
        case ".tif": case ".tiff": return ImageFormat.Tiff;
        default: return ImageFormat.Bmp;
      }
    }
  }
}
