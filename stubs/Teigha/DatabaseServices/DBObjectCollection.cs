// Stand-in for Teigha.DatabaseServices.DBObjectCollection (ODA Teigha .NET API); not the real product.
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Teigha.DatabaseServices
{
  /// <summary>A managed list of DBObject values.</summary>
  public partial class DBObjectCollection : Collection<DBObject>, IDisposable
  {
    public DBObjectCollection() { }

    public void Dispose() { }
  }
}
