// Stand-in for Teigha.DatabaseServices.Extents3d (ODA Teigha .NET API); not the real product.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  public partial struct Extents3d
  {
    bool m_used;

    public Extents3d(Point3d min, Point3d max)
    {
      MinPoint = min;
      MaxPoint = max;
      m_used = true;
    }

    internal unsafe Extents3d(OdGeExtents3d* native) : this(new Point3d((OdGePoint3d*)native), new Point3d((OdGePoint3d*)((double*)native + 3))) { }

    public Point3d MinPoint { get; private set; }

    public Point3d MaxPoint { get; private set; }

    public void AddPoint(Point3d point)
    {
      // m_used is false only for a default-constructed value, so the first point added sets both
      // corners instead of being merged with the origin.
      if (!m_used)
      {
        MinPoint = MaxPoint = point;
      }
      else
      {
        MinPoint = new Point3d(Math.Min(MinPoint.X, point.X), Math.Min(MinPoint.Y, point.Y), Math.Min(MinPoint.Z, point.Z));
        MaxPoint = new Point3d(Math.Max(MaxPoint.X, point.X), Math.Max(MaxPoint.Y, point.Y), Math.Max(MaxPoint.Z, point.Z));
      }
      m_used = true;
    }

    public void AddExtents(Extents3d extents)
    {
      AddPoint(extents.MinPoint);
      AddPoint(extents.MaxPoint);
    }

    /// <summary>Bounds of the eight transformed corners.</summary>
    public void TransformBy(Matrix3d m)
    {
      Point3d a = MinPoint, b = MaxPoint;
      var result = new Extents3d();
      for (int i = 0; i < 8; i++)
        result.AddPoint(m * new Point3d((i & 1) == 0 ? a.X : b.X, (i & 2) == 0 ? a.Y : b.Y, (i & 4) == 0 ? a.Z : b.Z));
      this = result;
    }

    public override string ToString() => "(" + MinPoint + "," + MaxPoint + ")";
  }
}
