// Stand-in for Teigha.DatabaseServices.SubentityType (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public enum SubentityType
  {
    Null = 0,
    Face = 1,
    Edge = 2,
    Vertex = 3,
  }
}
