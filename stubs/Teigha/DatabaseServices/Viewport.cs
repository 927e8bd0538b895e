// Stand-in for Teigha.DatabaseServices.Viewport (ODA Teigha .NET API); not the real product.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>A paper-space viewport (number 1 is the paper-space view itself).</summary>
  public partial class Viewport : Entity
  {
    public int Number { get; set; } = 1;
    public Point3d CenterPoint { get; set; }
    public double Width { get; set; } = 297;
    public double Height { get; set; } = 210;
    public Point2d ViewCenter { get; set; }
    public double ViewHeight { get; set; } = 210;
    public Point3d ViewTarget { get; set; }
    public Vector3d ViewDirection { get; set; } = Vector3d.ZAxis;

    public override Extents3d GeometricExtents =>
      new Extents3d(CenterPoint - new Vector3d(Width / 2, Height / 2, 0), CenterPoint + new Vector3d(Width / 2, Height / 2, 0));
  }
}
