// Stand-in for Teigha.DatabaseServices.BulgeVertexCollection (ODA Teigha .NET API); not the real product.
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Teigha.DatabaseServices
{
  /// <summary>A managed list of BulgeVertex values.</summary>
  public partial class BulgeVertexCollection : Collection<BulgeVertex>, IDisposable
  {
    public BulgeVertexCollection() { }

    public void Dispose() { }
  }
}
