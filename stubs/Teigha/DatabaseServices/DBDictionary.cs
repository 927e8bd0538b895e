// Stand-in for Teigha.DatabaseServices.DBDictionary (ODA Teigha .NET API); not the real product.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
  /// <summary>Objects kept under case-insensitive keys, in insertion order; erased ones are skipped.</summary>
  public partial class DBDictionary : DBObject, IEnumerable<DBDictionaryEntry>
  {
    readonly List<DBDictionaryEntry> m_entries = new List<DBDictionaryEntry>();

    int IndexOf(string key) => m_entries.FindIndex(e => !e.Value.IsErased && string.Equals(e.Key, key, StringComparison.OrdinalIgnoreCase));

    /// <summary>Puts value under key (making it resident in this dictionary's database); an object already there under that key is erased.</summary>
    public ObjectId SetAt(string searchKey, DBObject newValue)
    {
      ObjectId id = newValue.Database == null ? Database.AddDBObject(newValue, ObjectId) : newValue.ObjectId;
      newValue.OwnerId = ObjectId;
      int i = IndexOf(searchKey);
      if (i < 0)
        m_entries.Add(new DBDictionaryEntry(searchKey, id));
      else
      {
        if (m_entries[i].Value != id) m_entries[i].Value.Object.Erase();
        m_entries[i] = new DBDictionaryEntry(searchKey, id);
      }
      return id;
    }

    public ObjectId GetAt(string entryName)
    {
      int i = IndexOf(entryName);
      return i < 0 ? throw new Teigha.Runtime.Exception(ErrorStatus.KeyNotFound, entryName) : m_entries[i].Value;
    }

    public bool Contains(string entryName) => IndexOf(entryName) >= 0;

    public ObjectId Remove(string key)
    {
      int i = IndexOf(key);
      if (i < 0) throw new Teigha.Runtime.Exception(ErrorStatus.KeyNotFound, key);
      ObjectId id = m_entries[i].Value;
      m_entries.RemoveAt(i);
      return id;
    }

    public IEnumerator<DBDictionaryEntry> GetEnumerator() => m_entries.Where(e => !e.Value.IsErased).GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
