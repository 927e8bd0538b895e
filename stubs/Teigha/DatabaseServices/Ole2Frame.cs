// Stand-in for Teigha.DatabaseServices.Ole2Frame (ODA Teigha .NET API); not the real product.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>An embedded OLE object's frame: its corners, size and scale.</summary>
  public partial class Ole2Frame : Entity
  {
    public Rectangle3d Position3d { get; set; }
    public Point3d Location => Position3d.UpperLeft;
    public double Rotation { get; set; }
    public double WcsWidth { get; set; }
    public double WcsHeight { get; set; }
    public double ScaleWidth { get; set; } = 1;
    public double ScaleHeight { get; set; } = 1;
    public bool LockAspect { get; set; }

    public override Extents3d GeometricExtents
    {
      get
      {
        var ext = new Extents3d(Position3d.LowerLeft, Position3d.LowerLeft);
        ext.AddPoint(Position3d.LowerRight);
        ext.AddPoint(Position3d.UpperLeft);
        ext.AddPoint(Position3d.UpperRight);
        return ext;
      }
    }

    public override void TransformBy(Matrix3d transform)
    {
      var r = Position3d;
      Position3d = new Rectangle3d(transform * r.UpperLeft, transform * r.UpperRight, transform * r.LowerLeft, transform * r.LowerRight);
    }
  }
}
