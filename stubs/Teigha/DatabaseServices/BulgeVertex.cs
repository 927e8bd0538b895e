// Stand-in for Teigha.DatabaseServices.BulgeVertex (ODA Teigha .NET API); not the real product.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  public partial class BulgeVertex
  {
    public BulgeVertex(Point2d vertex, double bulge)
    {
      Vertex = vertex;
      Bulge = bulge;
    }

    public Point2d Vertex { get; set; }
    public double Bulge { get; set; }
  }
}
