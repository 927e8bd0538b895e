// Stand-in for Teigha.DatabaseServices.ObjectIdCollection (ODA Teigha .NET API); not the real product.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Teigha.DatabaseServices
{
  public sealed partial class ObjectIdCollection : Collection<ObjectId>
  {
    public ObjectIdCollection() { }

    public ObjectIdCollection(ObjectId[] ids) : base(new List<ObjectId>(ids)) { }

    internal ObjectIdCollection(System.IntPtr p0, bool p1) { }
  }
}
