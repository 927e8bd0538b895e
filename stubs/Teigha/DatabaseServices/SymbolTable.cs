// Stand-in for Teigha.DatabaseServices.SymbolTable (ODA Teigha .NET API); not the real product.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
  /// <summary>Records looked up by name (case-insensitive); erased records are skipped.</summary>
  public abstract partial class SymbolTable : DBObject, IEnumerable<ObjectId>
  {
    readonly List<ObjectId> m_records = new List<ObjectId>();

    /// <summary>The record named <paramref name="name"/>, or ObjectId.Null when there is none.</summary>
    internal ObjectId Find(string name) =>
      m_records.FirstOrDefault(id => !id.IsErased && string.Equals(((SymbolTableRecord)id.Object).Name, name, StringComparison.OrdinalIgnoreCase));

    public bool Has(string name) => !Find(name).IsNull;

    public ObjectId this[string name]
    {
      get
      {
        ObjectId id = Find(name);
        return id.IsNull ? throw new Teigha.Runtime.Exception(ErrorStatus.KeyNotFound, name) : id;
      }
    }

    public ObjectId Add(SymbolTableRecord record)
    {
      if (Has(record.Name)) throw new Teigha.Runtime.Exception(ErrorStatus.DuplicateRecordName, record.Name);
      ObjectId id = Database.AddDBObject(record, ObjectId);
      m_records.Add(id);
      return id;
    }

    public IEnumerator<ObjectId> GetEnumerator() => m_records.Where(id => !id.IsErased).GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
