// Stand-in for Teigha.DatabaseServices.Vertex (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  /// <summary>A vertex of a polyline (a database object owned by the polyline).</summary>
  public abstract partial class Vertex : Entity
  {
  }
}
