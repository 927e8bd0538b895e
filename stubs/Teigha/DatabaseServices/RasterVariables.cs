// Stand-in for Teigha.DatabaseServices.RasterVariables (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  /// <summary>The drawing's image settings (kept under ACAD_IMAGE_VARS).</summary>
  public partial class RasterVariables : DBObject
  {
    public FrameSetting ImageFrame { get; set; } = FrameSetting.ImageFrameAbove;
  }
}
