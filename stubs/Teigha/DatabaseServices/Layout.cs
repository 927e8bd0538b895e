// Stand-in for Teigha.DatabaseServices.Layout (ODA Teigha .NET API); not the real product.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>A layout tab: its name, order and block (model or paper space), with its page setup.</summary>
  public partial class Layout : PlotSettings
  {
    public Layout() { }

    internal Layout(System.IntPtr p0, bool p1) { }

    public string LayoutName { get; set; } = "";
    public int TabOrder { get; set; }
    public ObjectId BlockTableRecordId { get; internal set; }

    /// <summary>The viewports of the layout's block.</summary>
    public ObjectIdCollection GetViewports()
    {
      var ids = new ObjectIdCollection();
      foreach (ObjectId id in (BlockTableRecord)BlockTableRecordId.Object)
        if (id.Object is Viewport) ids.Add(id);
      return ids;
    }

    /// <summary>The first viewport of the layout (the paper-space view), or null.</summary>
    public ObjectId CurrentViewportId => GetViewports().Count > 0 ? GetViewports()[0] : ObjectId.Null;

    /// <summary>The extents of the layout's entities.</summary>
    public Extents3d Extents
    {
      get
      {
        Extents3d? all = null;
        foreach (ObjectId id in (BlockTableRecord)BlockTableRecordId.Object)
        {
          Extents3d? e = (id.Object as Entity)?.Bounds;
          if (!e.HasValue) continue;
          if (all == null) all = e;
          else { var a = all.Value; a.AddExtents(e.Value); all = a; }
        }
        return all ?? new Extents3d(Point3d.Origin, Point3d.Origin);
      }
    }
  }
}
