// Stand-in for Teigha.DatabaseServices.Vertex (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public abstract partial class Vertex : Entity
  {
  }
}
