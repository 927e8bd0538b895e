// Stand-in for Teigha.DatabaseServices.Entity (ODA Teigha .NET API); not the real product.
using System;
using Teigha.Colors;
using Teigha.Geometry;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
  public abstract partial class Entity : DBObject
  {
    string m_layer = "0";

    protected Entity() { }

    protected internal Entity(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }

    /// <summary>
    /// Layer stores any name without looking it up, while the real setter throws when the name is
    /// not in the database's layer table.
    /// </summary>
    public string Layer { get => m_layer; set => m_layer = value; }

    /// <summary>The record of the entity's layer in its database's layer table.</summary>
    public ObjectId LayerId
    {
      get => (Database?.LayerTableId.Object as LayerTable)?.Find(m_layer) ?? ObjectId.Null;
      set => m_layer = ((LayerTableRecord)value.Object).Name;
    }

    public Color Color { get; set; } = Color.FromColorIndex(ColorMethod.ByLayer, 256);

    public int ColorIndex
    {
      get => Color.ColorIndex;
      set => Color = Color.FromColorIndex(ColorMethod.ByAci, (short)value);
    }

    public string Linetype { get; set; } = "ByLayer";

    public LineWeight LineWeight { get; set; } = LineWeight.ByLayer;

    public bool Visible { get; set; } = true;

    public virtual Extents3d GeometricExtents => throw new Teigha.Runtime.Exception(ErrorStatus.InvalidExtents);

    public virtual void TransformBy(Matrix3d transform) => throw new Teigha.Runtime.Exception(ErrorStatus.NotApplicable);
  }
}
