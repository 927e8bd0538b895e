// Stand-in for Teigha.DatabaseServices.LayerTableRecord (ODA Teigha .NET API); not the real product.
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
  public partial class LayerTableRecord
  {
    public Color Color { get; set; } = Color.FromColorIndex(ColorMethod.ByAci, 7);
    public bool IsFrozen { get; set; }
    public bool IsHidden { get; set; }
    public bool IsLocked { get; set; }
    public bool IsOff { get; set; }
    public bool IsPlottable { get; set; } = true;
    public LineWeight LineWeight { get; set; } = LineWeight.ByLineWeightDefault;
    public Transparency Transparency { get; set; } = new Transparency(255);

    ObjectId m_linetype;

    /// <summary>The layer's linetype (Continuous of the database when none was set).</summary>
    public ObjectId LinetypeObjectId
    {
      get => m_linetype.IsNull && Database != null ? Database.ContinuousLinetype : m_linetype;
      set => m_linetype = value;
    }
  }
}
