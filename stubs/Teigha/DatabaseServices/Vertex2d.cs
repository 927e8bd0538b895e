// Stand-in for Teigha.DatabaseServices.Vertex2d (ODA Teigha .NET API); not the real product.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  public partial class Vertex2d : Vertex
  {
    public Vertex2d() { }

    public Vertex2d(Point3d position, double bulge, double startWidth, double endWidth, double tangent)
    {
      Position = position;
      Bulge = bulge;
      StartWidth = startWidth;
      EndWidth = endWidth;
      Tangent = tangent;
    }

    public Point3d Position { get; set; }
    public double Bulge { get; set; }
    public double StartWidth { get; set; }
    public double EndWidth { get; set; }
    public double Tangent { get; set; }

    public override void TransformBy(Matrix3d transform) => Position = transform * Position;
  }
}
