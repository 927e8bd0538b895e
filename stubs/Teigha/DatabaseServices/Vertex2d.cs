// Stand-in for Teigha.DatabaseServices.Vertex2d (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Vertex2d : Vertex
  {
  }
}
