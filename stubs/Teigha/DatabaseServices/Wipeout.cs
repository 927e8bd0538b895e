// Stand-in for Teigha.DatabaseServices.Wipeout (ODA Teigha .NET API); not the real product.
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>An area that hides what is under it: a polygon in drawing units, kept as the frame of an image.</summary>
  public partial class Wipeout : RasterImage
  {
    Point2d[] m_points = new Point2d[0];

    public Point3d Position => Orientation.Origin;

    /// <summary>Sets the polygon (in drawing units); the frame becomes the box around it.</summary>
    public void SetFrom(Point2dCollection points, Vector3d normal)
    {
      m_points = points.ToArray();
      if (m_points.Length == 0) return;
      double minX = m_points.Min(p => p.X), minY = m_points.Min(p => p.Y), maxX = m_points.Max(p => p.X), maxY = m_points.Max(p => p.Y);
      Orientation = new CoordinateSystem3d(new Point3d(minX, minY, 0), new Vector3d(maxX - minX, 0, 0), new Vector3d(0, maxY - minY, 0));
    }

    /// <summary>The polygon in drawing units (world coordinates), closed.</summary>
    public Point3dCollection GetVertices()
    {
      var pts = m_points.Select(p => new Point3d(p.X, p.Y, 0)).ToList();
      if (pts.Count > 0 && pts[0] != pts[pts.Count - 1]) pts.Add(pts[0]);
      return new Point3dCollection(pts.ToArray());
    }

    public override void TransformBy(Matrix3d transform)
    {
      m_points = m_points.Select(p => { Point3d q = transform * new Point3d(p.X, p.Y, 0); return new Point2d(q.X, q.Y); }).ToArray();
      base.TransformBy(transform);
    }
  }
}
