// Stand-in for Teigha.DatabaseServices.ViewportTableRecord (ODA Teigha .NET API); not the real product.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>A model-space view: the view centre (relative to Target), its size in drawing units, direction and twist.</summary>
  public partial class ViewportTableRecord
  {
    public Point2d CenterPoint { get; set; }
    public double Height { get; set; } = 1;
    public double Width { get; set; } = 1;
    public Point3d Target { get; set; }
    public Vector3d ViewDirection { get; set; } = Vector3d.ZAxis;
    public double ViewTwist { get; set; }
    public CoordinateSystem3d Ucs { get; set; } = new CoordinateSystem3d(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis);
  }
}
