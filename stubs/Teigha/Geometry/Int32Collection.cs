// Stand-in for Teigha.Geometry.Int32Collection (ODA Teigha .NET API); not the real product.
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Teigha.Geometry
{
  /// <summary>A managed list of int values.</summary>
  public partial class Int32Collection : Collection<int>, IDisposable
  {
    public Int32Collection() { }

    public Int32Collection(int[] values) : base(values.ToList()) { }

    public int[] ToArray() => this.ToList().ToArray();

    public void Dispose() { }
  }
}
