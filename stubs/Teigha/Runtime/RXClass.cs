// Stand-in for Teigha.Runtime.RXClass (ODA Teigha .NET API); not the real product.
using System;
using System.Collections.Generic;

namespace Teigha.Runtime
{
  /// <summary>Run-time class of a managed type: its native name (from [Wrapper]) and its DXF name.</summary>
  public sealed partial class RXClass : RXObject
  {
    static readonly Dictionary<Type, RXClass> s_classes = new Dictionary<Type, RXClass>();
    static readonly Dictionary<string, string> s_dxfNames = new Dictionary<string, string>
    {
      { "BlockReference", "INSERT" }, { "DBText", "TEXT" }, { "DBPoint", "POINT" }, { "Polyline", "LWPOLYLINE" },
      { "Polyline2d", "POLYLINE" }, { "Polyline3d", "POLYLINE" }, { "AttributeReference", "ATTRIB" },
      { "AttributeDefinition", "ATTDEF" }, { "BlockTableRecord", "BLOCK_RECORD" }, { "LayerTableRecord", "LAYER" },
      { "LinetypeTableRecord", "LTYPE" }, { "TextStyleTableRecord", "STYLE" }, { "RegAppTableRecord", "APPID" },
      { "DimStyleTableRecord", "DIMSTYLE" }, { "DBDictionary", "DICTIONARY" }, { "MLeader", "MULTILEADER" }, { "Table", "ACAD_TABLE" },
    };

    RXClass(Type type)
    {
      Type = type;
      var wrapper = (WrapperAttribute)Attribute.GetCustomAttribute(type, typeof(WrapperAttribute), false);
      Name = wrapper != null ? wrapper.Name : "AcDb" + type.Name;
      // A type missing from the table gets its upper-cased type name here, whereas Teigha reports
      // the DXF name registered for the native class.
      DxfName = s_dxfNames.TryGetValue(type.Name, out string dxf) ? dxf : type.Name.ToUpperInvariant();
    }

    internal Type Type { get; }

    public string Name { get; }

    public string DxfName { get; }

    internal static RXClass Of(Type type)
    {
      lock (s_classes)
      {
        if (!s_classes.TryGetValue(type, out RXClass cls))
          s_classes[type] = cls = new RXClass(type);
        return cls;
      }
    }

    public override string ToString() => Name;
  }
}
