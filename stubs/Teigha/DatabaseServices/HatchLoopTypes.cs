// Stand-in for Teigha.DatabaseServices.HatchLoopTypes (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  [System.Flags]
  public enum HatchLoopTypes
  {
    Default = 0,
    External = 1,
    Polyline = 2,
    Derived = 4,
    Textbox = 8,
    Outermost = 16,
    NotClosed = 32,
    SelfIntersecting = 64,
    TextIsland = 128,
    Duplicate = 256,
  }
}
