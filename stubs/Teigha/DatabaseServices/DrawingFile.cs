// Stand-in for the ODA Teigha engine's drawing file reader and writer (ODA Teigha .NET API); not the real product.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace Teigha.DatabaseServices
{
  /// <summary>
  /// The stand-in's own drawing format (it does not read or write real DWG/DXF): an XML text of the database's header
  /// and of every object, field by field. Database-resident objects are written once and referred to by handle; any other
  /// object is written in place. The same text is the snapshot that undo restores.
  /// </summary>
  internal static class DrawingFile
  {
    const string Magic = "LanriLix Teigha stand-in drawing";

    static IEnumerable<FieldInfo> Fields(Type type)
    {
      for (Type t = type; t != null && t != typeof(object) && t != typeof(MarshalByRefObject); t = t.BaseType)
        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
          if (!Skipped(f.FieldType)) yield return f;
    }

    /// <summary>Links to the running session (database, transactions, native pointers, events, undo snapshots) are not part of a drawing.</summary>
    static bool Skipped(Type t) =>
      t == typeof(List<XElement>) || t == typeof(Database) || t == typeof(IntPtr) || typeof(Delegate).IsAssignableFrom(t) || t == typeof(TransactionManager) || t == typeof(Database.Store);

    public static XElement Write(Database db, Database.Store store)
    {
      // The store itself is written as the first value, ahead of every object. Read takes the
      // first v child as that header.
      var root = new XElement("drawing", new XAttribute("format", Magic), Value(store, store, "header"));
      foreach (DBObject obj in store.Objects.Values.OrderBy(o => o.Handle.Value))
        root.Add(Object(obj, store));
      return root;
    }

    static XElement Object(DBObject obj, Database.Store store)
    {
      var e = new XElement("object", new XAttribute("h", obj.Handle.Value), new XAttribute("t", obj.GetType().FullName));
      foreach (FieldInfo f in Fields(obj.GetType())) e.Add(Value(f.GetValue(obj), store, f.DeclaringType.Name + "." + f.Name));
      return e;
    }

    static XElement Value(object v, Database.Store store, string name)
    {
      var e = new XElement("v", new XAttribute("n", name));
      if (v == null) { e.Add(new XAttribute("null", true)); return e; }
      Type t = v.GetType();
      e.Add(new XAttribute("t", t.FullName));
      // Enums are written as their underlying integer, and all scalars use the invariant culture,
      // so the text parses the same under any locale.
      if (t.IsPrimitive || t.IsEnum || v is string || v is decimal)
        e.Value = Convert.ToString(t.IsEnum ? Convert.ChangeType(v, Enum.GetUnderlyingType(t)) : v, CultureInfo.InvariantCulture);
      else if (v is ObjectId id) e.Add(new XAttribute("ref", id.IsNull ? 0 : id.Handle.Value));
      else if (v is DBObject resident && resident.Database != null && store.Objects.TryGetValue(resident.Handle.Value, out DBObject same) && same == resident)
        e.Add(new XAttribute("ref", resident.Handle.Value));
      else if (v is Array array) { foreach (object item in array) e.Add(Value(item, store, "item")); }
      else if (v is IDictionary dict && t.IsGenericType)
      {
        foreach (DictionaryEntry de in dict) e.Add(new XElement("e", Value(de.Key, store, "key"), Value(de.Value, store, "value")));
      }
      else if (v is IList list && t.IsGenericType) { foreach (object item in list) e.Add(Value(item, store, "item")); }
      else if (v == store) { foreach (FieldInfo f in Fields(t)) if (f.Name != "Objects") e.Add(Value(f.GetValue(v), store, f.Name)); }
      else foreach (FieldInfo f in Fields(t)) e.Add(Value(f.GetValue(v), store, f.DeclaringType.Name + "." + f.Name));
      return e;
    }

    /// <summary>Replaces the store's objects and header with those of the text.</summary>
    public static void Read(XElement root, Database db, Database.Store store)
    {
      if ((string)root.Attribute("format") != Magic)
        throw new Teigha.Runtime.Exception(Teigha.Runtime.ErrorStatus.InvalidInput, "Not a drawing of this stand-in");
      store.Objects.Clear();
      var objects = root.Elements("object").ToList();
      foreach (XElement o in objects)
      {
        // Every object is first created empty, without running a constructor, and registered by
        // handle, so that the second pass can resolve references to objects written later.
        var obj = (DBObject)FormatterServices.GetUninitializedObject(Type.GetType((string)o.Attribute("t"), true));
        store.Objects[(long)o.Attribute("h")] = obj;
      }
      foreach (XElement o in objects)
      {
        DBObject obj = store.Objects[(long)o.Attribute("h")];
        var fields = Fields(obj.GetType()).ToDictionary(f => f.DeclaringType.Name + "." + f.Name);
        foreach (XElement v in o.Elements("v"))
          if (fields.TryGetValue((string)v.Attribute("n"), out FieldInfo f)) f.SetValue(obj, Parse(v, store));
        // Database fields are skipped when writing, so the link to db is set again here.
        obj.m_db = db;
      }
      XElement header = root.Element("v");
      foreach (XElement v in header.Elements("v"))
      {
        FieldInfo f = typeof(Database.Store).GetField((string)v.Attribute("n"), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        if (f != null && !f.IsInitOnly) f.SetValue(store, Parse(v, store));
      }
    }

    static object Parse(XElement e, Database.Store store)
    {
      if (e.Attribute("null") != null) return null;
      Type t = Type.GetType((string)e.Attribute("t"), true);
      if (t.IsEnum) return Enum.ToObject(t, Convert.ChangeType(e.Value, Enum.GetUnderlyingType(t), CultureInfo.InvariantCulture));
      if (t.IsPrimitive || t == typeof(string) || t == typeof(decimal)) return Convert.ChangeType(e.Value, t, CultureInfo.InvariantCulture);
      if (e.Attribute("ref") != null)
      {
        long h = (long)e.Attribute("ref");
        // Handle 0, or a handle not in the store, gives ObjectId.Null or a null object.
        DBObject target = h != 0 && store.Objects.TryGetValue(h, out DBObject o) ? o : null;
        return t == typeof(ObjectId) ? (object)(target == null ? ObjectId.Null : new ObjectId(target)) : target;
      }
      if (t.IsArray)
      {
        var items = e.Elements("v").Select(x => Parse(x, store)).ToArray();
        Array array = Array.CreateInstance(t.GetElementType(), items.Length);
        for (int i = 0; i < items.Length; i++) array.SetValue(items[i], i);
        return array;
      }
      if (t.IsGenericType && typeof(IDictionary).IsAssignableFrom(t))
      {
        var dict = (IDictionary)Activator.CreateInstance(t);
        foreach (XElement pair in e.Elements("e")) dict[Parse(pair.Elements("v").First(), store)] = Parse(pair.Elements("v").Last(), store);
        return dict;
      }
      if (t.IsGenericType && typeof(IList).IsAssignableFrom(t))
      {
        var list = (IList)Activator.CreateInstance(t);
        foreach (XElement item in e.Elements("v")) list.Add(Parse(item, store));
        return list;
      }
      // Any other value is built without a constructor and filled field by field. A name in the
      // text that matches no field is ignored.
      object value = FormatterServices.GetUninitializedObject(t);
      var fields = Fields(t).ToDictionary(f => f.DeclaringType.Name + "." + f.Name);
      foreach (XElement v in e.Elements("v"))
        if (fields.TryGetValue((string)v.Attribute("n"), out FieldInfo f)) f.SetValue(value, Parse(v, store));
      return value;
    }
  }
}
