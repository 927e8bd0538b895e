// Stand-in for Teigha.DatabaseServices.ObjectSnapModes (ODA Teigha .NET API); not the real product. Only the members used.
namespace Teigha.DatabaseServices
{
  public enum ObjectSnapModes
  {
    ModeEnd = 1,
    ModeMid = 2,
    ModeCenter = 3,
    ModeNode = 4,
    ModeQuad = 5,
    ModeIntersection = 6,
    ModeIns = 7,
    ModePerpendicular = 8,
    ModeTangent = 9,
    ModeNear = 10,
  }
}
