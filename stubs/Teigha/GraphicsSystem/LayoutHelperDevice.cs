// Stand-in for Teigha.GraphicsSystem.LayoutHelperDevice (ODA Teigha .NET API); not the real product.
using Teigha.DatabaseServices;
using Teigha.GraphicsInterface;

namespace Teigha.GraphicsSystem
{
  /// <summary>A device showing a layout of a database through an underlying device.</summary>
  public partial class LayoutHelperDevice : Device
  {
    LayoutHelperDevice(Device underlying, ContextForDbDatabase context, ObjectId blockId)
    {
      Underlying = underlying;
      Context = context;
      BlockId = blockId;
      BackgroundColor = underlying.BackgroundColor;
    }

    public Device Underlying { get; }
    internal ContextForDbDatabase Context { get; }

    /// <summary>Shows the current space; the view is that of the active viewport record (model space).</summary>
    public static LayoutHelperDevice SetupActiveLayoutViews(Device device, ContextForDbDatabase context)
    {
      Database db = context.Database;
      var helper = new LayoutHelperDevice(device, context, db.CurrentSpaceId);
      var vtr = (ViewportTableRecord)db.CurrentViewportTableRecordId.Object;
      var center = new Teigha.Geometry.Point3d(vtr.Target.X + vtr.CenterPoint.X, vtr.Target.Y + vtr.CenterPoint.Y, vtr.Target.Z);
      helper.ActiveView.SetView(center + vtr.ViewDirection, center, Teigha.Geometry.Vector3d.YAxis, vtr.Width, vtr.Height);
      return helper;
    }

    /// <summary>Shows the block of the given layout, zoomed to its extents.</summary>
    public static LayoutHelperDevice SetupLayoutViews(ObjectId layoutId, Device device, ContextForDbDatabase context)
    {
      if (!(layoutId.Object is Layout layout)) return null;
      var helper = new LayoutHelperDevice(device, context, layout.BlockTableRecordId);
      var ext = layout.Extents;
      helper.ActiveView.ZoomExtents(ext.MinPoint, ext.MaxPoint);
      return helper;
    }
  }
}
