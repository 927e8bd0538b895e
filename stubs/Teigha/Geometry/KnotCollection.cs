// Stand-in for Teigha.Geometry.KnotCollection (ODA Teigha .NET API); not the real product.
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Teigha.Geometry
{
  /// <summary>A managed list of double values.</summary>
  public partial class KnotCollection : Collection<double>, IDisposable
  {
    public KnotCollection() { }

    public KnotCollection(double[] values) : base(values.ToList()) { }

    public double[] ToArray() => this.ToList().ToArray();

    public void Dispose() { }
  }
}
