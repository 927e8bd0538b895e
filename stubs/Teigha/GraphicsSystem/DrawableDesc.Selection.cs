// Stand-in for Teigha.GraphicsSystem.DrawableDesc (ODA Teigha .NET API), a selected drawable's description; not the real product.
using System;

namespace Teigha.GraphicsSystem
{
  /// <summary>Describes a selected drawable: its database object (PersistId, the object's stub pointer) and the description of its parent.</summary>
  public partial class DrawableDesc
  {
    internal DrawableDesc(DrawableDesc parent, IntPtr persistId)
    {
      Parent = parent;
      this.persistId = persistId;
    }

    public DrawableDesc Parent { get; }

    public IntPtr PersistId => persistId;

    /// <summary>Set by a reactor so that the drawable's children are not reported.</summary>
    public bool MarkedToSkip { get; set; }
  }
}
