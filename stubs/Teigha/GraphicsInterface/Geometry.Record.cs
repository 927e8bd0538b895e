// Stand-in for Teigha.GraphicsInterface.Geometry (ODA Teigha .NET API), the primitives the view's drawables draw; not the real product.
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.GraphicsInterface
{
  /// <summary>
  /// The drawing primitives. The stand-in renders nothing: each primitive drawn is recorded (kind, points, text, the traits' colour) in
  /// <see cref="Primitives"/>; a drawable given to Draw draws into the same geometry.
  /// </summary>
  public partial class Geometry : Teigha.Runtime.RXObject
  {
    /// <summary>A recorded primitive.</summary>
    public sealed class Primitive
    {
      public string Kind { get; internal set; }
      public Point3d[] Points { get; internal set; }
      public string Text { get; internal set; }
      public short Color { get; internal set; }
    }

    /// <summary>The traits the primitives are drawn with (those of the draw context the geometry belongs to).</summary>
    public SubEntityTraits Traits { get; set; }

    public List<Primitive> Primitives { get; } = new List<Primitive>();

    internal void Record(string kind, IEnumerable<Point3d> points, string text = null) =>
      Primitives.Add(new Primitive { Kind = kind, Points = points.ToArray(), Text = text, Color = Traits?.Color ?? 0 });

    /// <summary>The viewport the geometry draws in (null when drawn outside a view).</summary>
    public Viewport Viewport { get; set; }

    /// <summary>Has <paramref name="drawable"/> draw into this geometry: its world part, and its viewport part when it asks for one.</summary>
    void DrawInto(Drawable drawable)
    {
      WorldDraw wd = new WorldDraw { SubEntityTraits = Traits, Geometry = new WorldGeometry { Traits = Traits, Viewport = Viewport } };
      bool done = drawable.WorldDraw(wd);
      Primitives.AddRange(wd.Geometry.Primitives);
      if (done) return;
      ViewportDraw vd = new ViewportDraw { SubEntityTraits = Traits, Viewport = Viewport, Geometry = new ViewportGeometry { Traits = Traits, Viewport = Viewport } };
      drawable.ViewportDraw(vd);
      Primitives.AddRange(vd.Geometry.Primitives);
    }

    /// <summary>An arc about <paramref name="center"/> from the direction <paramref name="startVector"/> turning by <paramref name="sweepAngle"/> (counterclockwise about <paramref name="normal"/>).</summary>
    public void CircularArc(Point3d center, double radius, Vector3d normal, Vector3d startVector, double sweepAngle) => RecordArc(center, radius, normal, startVector, sweepAngle);

    void RecordArc(Point3d center, double radius, Vector3d normal, Vector3d startVector, double sweepAngle)
    {
      Vector3d start = startVector.GetNormal() * radius;
      Record("Arc", Enumerable.Range(0, 17).Select(k => center + start.TransformBy(Matrix3d.Rotation(sweepAngle * k / 16, normal, Point3d.Origin))));
    }

    public void Text(Point3d position, Vector3d normal, Vector3d direction, string message, bool raw, TextStyle textStyle) =>
      Record("Text", new[] { position }, message);
  }

  public partial class ViewportGeometry : Geometry
  {
    /// <summary>An elliptical arc about <paramref name="center"/> (radii along the x axis turned by <paramref name="tiltAngle"/> and across it), from <paramref name="startAngle"/> to <paramref name="endAngle"/>.</summary>
    public void EllipticalArc(Point3d center, Vector3d normal, double majorRadius, double minorRadius, double startAngle, double endAngle, double tiltAngle, ArcType arcType)
    {
      Matrix3d tilt = Matrix3d.Rotation(tiltAngle, normal, center);
      Record("EllipticalArc", Enumerable.Range(0, 33).Select(k =>
      {
        double a = startAngle + (endAngle - startAngle) * k / 32;
        return new Point3d(center.X + majorRadius * System.Math.Cos(a), center.Y + minorRadius * System.Math.Sin(a), center.Z).TransformBy(tilt);
      }));
    }
  }

  public partial class WorldGeometry : Geometry { }
}
