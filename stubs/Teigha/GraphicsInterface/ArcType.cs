// Stand-in for Teigha.GraphicsInterface.ArcType (ODA Teigha .NET API); not the real product. Only the members used.
namespace Teigha.GraphicsInterface
{
  public enum ArcType
  {
    ArcSimple = 0,
    ArcSector = 1,
    ArcChord = 2,
  }
}
