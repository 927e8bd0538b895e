// Stand-in for Teigha.DatabaseServices.RasterImage (ODA Teigha .NET API); not the real product.
using System;
using System.IO;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>
  /// An image placed by its orientation (origin at the lower left, X and Y vectors the full width and height), using an
  /// image definition. The clip boundary is in pixels of the image (Y downward).
  /// </summary>
  public partial class RasterImage : Image
  {
    Point2dCollection m_clip;
    string m_name;

    public RasterImage() { }

    public CoordinateSystem3d Orientation { get; set; } = new CoordinateSystem3d(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis);
    public ObjectId ImageDefId { get; set; }
    public ImageDisplayOptions DisplayOptions { get; set; } = ImageDisplayOptions.Show;
    public bool ShowImage { get; set; } = true;
    public bool ImageTransparency { get; set; }
    public double Rotation { get; set; }

    public double Width => Orientation.Xaxis.Length;
    public double Height => Orientation.Yaxis.Length;

    RasterImageDef Def => ImageDefId.IsNull ? null : ImageDefId.Object as RasterImageDef;
    public double ImageWidth => Def?.Size.X ?? 1;
    public double ImageHeight => Def?.Size.Y ?? 1;

    public string Path => Def?.SourceFileName ?? "";

    /// <summary>The key of the definition in the image dictionary.</summary>
    public string Name
    {
      set => m_name = value;
      get
      {
        if (m_name != null) return m_name;
        var dict = Def?.OwnerId.Object as DBDictionary;
        return dict?.Cast<DBDictionaryEntry>().FirstOrDefault(e => e.Value == ImageDefId).Key ?? System.IO.Path.GetFileNameWithoutExtension(Path);
      }
    }

    public bool IsClipped => m_clip != null && m_clip.Count > 2;

    /// <summary>The clip polygon, closed (its first point repeated at the end); the image corners when not clipped.</summary>
    public Point2dCollection GetClipBoundary()
    {
      if (IsClipped) return new Point2dCollection(m_clip.ToArray());
      return new Point2dCollection(new[] { new Point2d(0, 0), new Point2d(ImageWidth, 0), new Point2d(ImageWidth, ImageHeight), new Point2d(0, ImageHeight), new Point2d(0, 0) });
    }

    public void SetClipBoundary(ClipBoundaryType type, Point2dCollection boundary)
    {
      var pts = boundary.ToArray().ToList();
      if (type == ClipBoundaryType.Rectangle && pts.Count == 2)
        pts = new[] { pts[0], new Point2d(pts[1].X, pts[0].Y), pts[1], new Point2d(pts[0].X, pts[1].Y) }.ToList();
      if (pts.Count > 0 && pts[0] != pts[pts.Count - 1]) pts.Add(pts[0]);
      m_clip = new Point2dCollection(pts.ToArray());
    }

    public override Extents3d GeometricExtents
    {
      get
      {
        Point3d o = Orientation.Origin;
        var ext = new Extents3d(o, o);
        ext.AddPoint(o + Orientation.Xaxis);
        ext.AddPoint(o + Orientation.Yaxis);
        ext.AddPoint(o + Orientation.Xaxis + Orientation.Yaxis);
        return ext;
      }
    }

    public override void TransformBy(Matrix3d transform)
    {
      Vector3d x = transform * Orientation.Xaxis;
      Orientation = new CoordinateSystem3d(transform * Orientation.Origin, x, transform * Orientation.Yaxis);
      Rotation = Math.Atan2(x.Y, x.X);
    }
  }
}
