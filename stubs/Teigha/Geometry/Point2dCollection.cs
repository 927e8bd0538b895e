// Stand-in for Teigha.Geometry.Point2dCollection (ODA Teigha .NET API); not the real product.
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Teigha.Geometry
{
  /// <summary>A managed list of Point2d values.</summary>
  public partial class Point2dCollection : Collection<Point2d>, IDisposable
  {
    public Point2dCollection() { }

    public Point2dCollection(int capacity) { }

    public Point2dCollection(Point2d[] values) : base(values.ToList()) { }

    public Point2d[] ToArray() => this.ToList().ToArray();

    public void Dispose() { }
  }
}
