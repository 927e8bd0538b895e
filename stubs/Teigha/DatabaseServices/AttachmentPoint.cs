// Stand-in for Teigha.DatabaseServices.AttachmentPoint (ODA Teigha .NET API); not the real product. Only the members used.
namespace Teigha.DatabaseServices
{
  /// <summary>Where the insertion point sits on a text: rows top/middle/bottom (1-9 by row, left to right), then base-line points.</summary>
  public enum AttachmentPoint
  {
    TopLeft = 1, TopCenter, TopRight,
    MiddleLeft, MiddleCenter, MiddleRight,
    BottomLeft, BottomCenter, BottomRight,
    BaseLeft, BaseCenter, BaseRight, BaseAlign, BaseFit, BaseMid,
  }
}
