// Stand-in for Teigha.DatabaseServices.FrameSetting (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public enum FrameSetting
  {
    ImageFrameOff = 0,
    ImageFrameAbove = 1,
    ImageFrameBelow = 2,
  }
}
