namespace RENNEREN.Adapter.Lanvinex.Models
{
  using System.Drawing;
  using System.Drawing.Imaging;
  using System.IO;
  using System.Xml.Serialization;
  using RENNEREN.Adapter.Lanvinex.Utils;

  /// <summary>
  /// The preview image of a layout; saved as PNG bytes
  /// </summary>
  public class Preview
  {
    /// <summary>
    /// how the preview image is taken
    /// </summary>
    public enum ImageType
    {
      /// <summary>no image (a blank one)</summary>
      Empty,
      /// <summary>the view as it was last shown</summary>
      LastSnapshot,
      /// <summary>zoomed to the extents</summary>
      ZoomAll,
      /// <summary>zoomed to the extents at absolute scale</summary>
      Absolutely,
    }

    private Bitmap bitmapImage;

    /// <summary>
    /// the image (not serialized; BitmapImageBinary is)
    /// </summary>
    [XmlIgnore]
    public Bitmap BitmapImage
    {
      get => this.bitmapImage;
      set
      {
        this.bitmapImage = value;
        if (value == null)
        {
          this.BitmapImageBinary = null;
          return;
        }

        using (var stream = new MemoryStream())
        {
          value.Save(stream, ImageFormat.Png);
          this.BitmapImageBinary = stream.ToArray();
        }
      }
    }

    /// <summary>
    /// PNG bytes of the image
    /// </summary>
    public byte[] BitmapImageBinary { get; set; }

    /// <summary>
    /// take the preview image of a layout
    /// </summary>
    public static Bitmap GetPreview(Teigha.DatabaseServices.Layout layout, ImageType imgType)
    {
      switch (imgType)
      {
        case ImageType.LastSnapshot:
          return ScreenShotService.GetPreviewImageLastSnapshot(layout);
        case ImageType.ZoomAll:
          return ScreenShotService.GetPreviewImageZoomAll(layout);
        case ImageType.Absolutely:
          return ScreenShotService.GetPreviewImageAbsoultely(layout);
        default:
          return new Bitmap(100, 100);
      }
    }
  }
}
