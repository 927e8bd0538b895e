// Stand-in for Teigha.DatabaseServices.PolylineVertex3d (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class PolylineVertex3d : Vertex
  {
  }
}
