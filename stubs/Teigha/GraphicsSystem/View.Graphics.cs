// Stand-in for Teigha.GraphicsSystem.View (ODA Teigha .NET API), transient drawables, panning and selection; not the real product.
using System.Collections.Generic;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

namespace Teigha.GraphicsSystem
{
  public partial class View
  {
    readonly List<Drawable> m_drawables = new List<Drawable>();
    byte[] m_lineweights = new byte[0];

    public double LineweightToDcScale { get; set; }

    public double LinetypeScaleMultiplier { get; set; } = 1;

    public void SetLineweights(byte[] lineweights) => m_lineweights = (byte[])lineweights.Clone();

    /// <summary>World to device pixels.</summary>
    public Matrix3d WorldToDeviceMatrix => ScreenMatrix * ProjectionMatrix * ViewingMatrix;

    /// <summary>The primitives the transient drawables drew at the device's last update.</summary>
    public IReadOnlyList<Teigha.GraphicsInterface.Geometry.Primitive> LastFrame { get; private set; } = new List<Teigha.GraphicsInterface.Geometry.Primitive>();

    /// <summary>Has each transient drawable draw: its world part and, when it asks for one, its viewport part (in this view's transforms).</summary>
    internal void DrawTransients()
    {
      var frame = new List<Teigha.GraphicsInterface.Geometry.Primitive>();
      var viewport = new Teigha.GraphicsInterface.Viewport { WorldToEyeTransform = ViewingMatrix, EyeToWorldTransform = ViewingMatrix.Inverse() };
      foreach (Drawable drawable in m_drawables.ToList())
      {
        if (drawable.IsDisposed) continue;
        var traits = new SubEntityTraits();
        var geometry = new ViewportGeometry { Traits = traits, Viewport = viewport };
        geometry.Draw(drawable);
        frame.AddRange(geometry.Primitives);
      }

      LastFrame = frame;
    }

    /// <summary>Adds a transient drawable to the view.</summary>
    public void Add(Drawable sceneGraph)
    {
      if (!m_drawables.Contains(sceneGraph)) m_drawables.Add(sceneGraph);
    }

    public bool Erase(Drawable sceneGraph) => m_drawables.Remove(sceneGraph);

    public void Invalidate() => Device.Invalidate();

    /// <summary>Moves camera and target by <paramref name="dollyVector"/> given in eye coordinates (x right, y up).</summary>
    public void Dolly(Vector3d dollyVector)
    {
      Vector3d eyeZ = (Position - Target).IsZeroLength() ? Vector3d.ZAxis : (Position - Target).GetNormal();
      Vector3d eyeX = UpVector.CrossProduct(eyeZ).GetNormal(), eyeY = eyeZ.CrossProduct(eyeX);
      Vector3d move = eyeX * dollyVector.X + eyeY * dollyVector.Y + eyeZ * dollyVector.Z;
      SetView(Position + move, Target + move, UpVector, FieldWidth, FieldHeight);
    }

    /// <summary>
    /// Reports to <paramref name="reactor"/> the visible entities of the database's current space whose extents, in device pixels, lie inside
    /// (Window) or touch (other modes) the rectangle of <paramref name="points"/>; each is described by a DrawableDesc whose parent describes the space.
    /// </summary>
    public void Select(Point2dCollection points, SelectionReactor reactor, SelectionMode mode)
    {
      Database db = (Device as LayoutHelperDevice)?.Context.Database;
      if (db == null || points.Count == 0) return;
      double xMin = points.Cast<Point2d>().Min(p => p.X), xMax = points.Cast<Point2d>().Max(p => p.X);
      double yMin = points.Cast<Point2d>().Min(p => p.Y), yMax = points.Cast<Point2d>().Max(p => p.Y);
      Matrix3d toDevice = WorldToDeviceMatrix;
      BlockTableRecord space = (BlockTableRecord)db.CurrentSpaceId.Object;
      DrawableDesc spaceDesc = new DrawableDesc(null, space.StubPtr);
      foreach (ObjectId id in space.Cast<ObjectId>().ToList())
      {
        if (!(id.Object is Entity entity) || !entity.Visible || !IsLayerShown(entity)) continue;
        Extents3d? extents = entity.Bounds;
        if (!extents.HasValue) continue;
        Point3d min = extents.Value.MinPoint, max = extents.Value.MaxPoint;
        double exMin = double.MaxValue, exMax = double.MinValue, eyMin = double.MaxValue, eyMax = double.MinValue;
        foreach (Point3d corner in new[] { min, max, new Point3d(min.X, max.Y, min.Z), new Point3d(max.X, min.Y, max.Z) })
        {
          Point3d d = toDevice * corner;
          exMin = System.Math.Min(exMin, d.X); exMax = System.Math.Max(exMax, d.X);
          eyMin = System.Math.Min(eyMin, d.Y); eyMax = System.Math.Max(eyMax, d.Y);
        }

        bool hit = mode == SelectionMode.Window
          ? exMin >= xMin && exMax <= xMax && eyMin >= yMin && eyMax <= yMax
          : exMax >= xMin && exMin <= xMax && eyMax >= yMin && eyMin <= yMax;
        if (hit && !reactor.Selected(new DrawableDesc(spaceDesc, entity.StubPtr))) break;
      }
    }

    static bool IsLayerShown(Entity entity)
    {
      LayerTableRecord layer = entity.LayerId.IsNull ? null : entity.LayerId.Object as LayerTableRecord;
      return layer == null || !layer.IsOff && !layer.IsFrozen;
    }
  }
}
