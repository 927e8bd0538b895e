// Stand-in for Teigha.DatabaseServices.AbstractViewPE (ODA Teigha .NET API); not the real product.
using System;
using Teigha.Geometry;
using Teigha.GraphicsSystem;

namespace Teigha.DatabaseServices
{
  /// <summary>
  /// Reads and sets the view of a graphics view, a viewport table record or a viewport (plan views): target, direction
  /// and field size. View extents are those of the shown block's entities, relative to the target.
  /// </summary>
  public partial class AbstractViewPE : Teigha.Runtime.RXObject
  {
    readonly object m_view;

    public AbstractViewPE(object viewObject) { m_view = viewObject; }

    public Point3d Target
    {
      get => m_view is View v ? v.Target : m_view is ViewportTableRecord r ? r.Target : m_view is Viewport p ? p.ViewTarget : Point3d.Origin;
    }

    public Vector3d Direction
    {
      get => m_view is View v ? v.Position - v.Target : m_view is ViewportTableRecord r ? r.ViewDirection : m_view is Viewport p ? p.ViewDirection : Vector3d.ZAxis;
    }

    public double FieldWidth => m_view is View v ? v.FieldWidth : m_view is ViewportTableRecord r ? r.Width : m_view is Viewport p ? p.ViewHeight * p.Width / p.Height : 1;

    public double FieldHeight => m_view is View v ? v.FieldHeight : m_view is ViewportTableRecord r ? r.Height : m_view is Viewport p ? p.ViewHeight : 1;

    /// <summary>Eye (target at the origin) to world.</summary>
    public Matrix3d EyeToWorld => Matrix3d.Displacement(Target.GetAsVector());

    public void SetView(Point3d target, Vector3d direction, Vector3d upVector, double fieldWidth, double fieldHeight, bool isPerspective, Vector2d viewOffset)
    {
      if (m_view is View v) v.SetView(target + direction, target, upVector, fieldWidth, fieldHeight);
      else if (m_view is ViewportTableRecord r)
      {
        r.Target = target;
        r.ViewDirection = direction;
        r.CenterPoint = new Point2d(viewOffset.X, viewOffset.Y);
        r.Width = fieldWidth;
        r.Height = fieldHeight;
        r.ViewTwist = upVector.GetAngleTo(Vector3d.YAxis, direction); // plan views: the turn from the up vector to the Y axis
      }
      else if (m_view is Viewport p)
      {
        p.ViewTarget = target;
        p.ViewDirection = direction;
        p.ViewCenter = new Point2d(viewOffset.X, viewOffset.Y);
        p.ViewHeight = fieldHeight;
      }
    }

    Database Db => m_view is View v ? (v.Device as LayoutHelperDevice)?.Context.Database : (m_view as DBObject)?.Database;

    ObjectId Block => m_view is View v ? v.Device.BlockId : Db == null ? ObjectId.Null : m_view is Viewport ? ((BlockTable)Db.BlockTableId.Object)[BlockTableRecord.ModelSpace] : Db.CurrentSpaceId;

    /// <summary>The box around the shown entities, relative to the target; false when there are none.</summary>
    public bool GetViewExtents(BoundBlock3d extents)
    {
      ObjectId block = Block;
      if (block.IsNull) return false;
      Extents3d? all = null;
      foreach (ObjectId id in (BlockTableRecord)block.Object)
      {
        Extents3d? e = (id.Object as Entity)?.Bounds;
        if (!e.HasValue) continue;
        if (all == null) all = e; else { var a = all.Value; a.AddExtents(e.Value); all = a; }
      }
      if (!all.HasValue) return false;
      Vector3d t = Target.GetAsVector();
      extents.Set(all.Value.MinPoint - t, all.Value.MaxPoint - t);
      return true;
    }

    /// <summary>Centres the view on the box (relative to the target) and sizes the field to it.</summary>
    public void ZoomExtents(BoundBlock3d extents)
    {
      Point3d min = extents.GetMinimumPoint() + Target.GetAsVector(), max = extents.GetMaximumPoint() + Target.GetAsVector();
      double w = Math.Max(Math.Abs(max.X - min.X), 1e-9), h = Math.Max(Math.Abs(max.Y - min.Y), 1e-9);
      var center = new Point3d((min.X + max.X) / 2, (min.Y + max.Y) / 2, (min.Z + max.Z) / 2);
      if (m_view is View v) v.ZoomExtents(min, max);
      else SetView(center, Direction, m_view is ViewportTableRecord r ? Matrix3d.Rotation(-r.ViewTwist, r.ViewDirection, Point3d.Origin) * Vector3d.YAxis : Vector3d.YAxis, w, h, false, new Vector2d());
    }
  }
}
