// Stand-in for Teigha.Geometry.BoundBlock3d (ODA Teigha .NET API); not the real product.
using Teigha.DatabaseServices;

namespace Teigha.Geometry
{
  /// <summary>An axis-aligned box: base point (minimum) and the three edge vectors along X, Y and Z.</summary>
  public partial class BoundBlock3d : Entity3d
  {
    Point3d m_min, m_max;

    public BoundBlock3d() { }

    public Point3d BasePoint => m_min;
    public Vector3d Direction1 => new Vector3d(m_max.X - m_min.X, 0, 0);
    public Vector3d Direction2 => new Vector3d(0, m_max.Y - m_min.Y, 0);
    public Vector3d Direction3 => new Vector3d(0, 0, m_max.Z - m_min.Z);

    public Point3d GetMinimumPoint() => m_min;
    public Point3d GetMaximumPoint() => m_max;

    public BoundBlock3d Set(Point3d point1, Point3d point2)
    {
      m_min = new Point3d(System.Math.Min(point1.X, point2.X), System.Math.Min(point1.Y, point2.Y), System.Math.Min(point1.Z, point2.Z));
      m_max = new Point3d(System.Math.Max(point1.X, point2.X), System.Math.Max(point1.Y, point2.Y), System.Math.Max(point1.Z, point2.Z));
      return this;
    }

    /// <summary>Transforms the corners and takes the box around them.</summary>
    public BoundBlock3d TransformBy(Matrix3d transform)
    {
      var ext = new Extents3d(m_min, m_max);
      ext.TransformBy(transform);
      return Set(ext.MinPoint, ext.MaxPoint);
    }
  }
}
