// Stand-in for Teigha.Geometry.Curve3dCollection (ODA Teigha .NET API); not the real product.
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Teigha.Geometry
{
  /// <summary>A managed list of Curve3d values.</summary>
  public partial class Curve3dCollection : Collection<Curve3d>, IDisposable
  {
    public void Dispose() { }
  }
}
