// Stand-in for Teigha.Geometry.Curve2dCollection (ODA Teigha .NET API); not the real product.
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Teigha.Geometry
{
  /// <summary>A managed list of Curve2d values.</summary>
  public partial class Curve2dCollection : Collection<Curve2d>, IDisposable
  {
    public Curve2dCollection() { }

    public void Dispose() { }
  }
}
