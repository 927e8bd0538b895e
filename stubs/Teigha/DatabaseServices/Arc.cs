// Stand-in for Teigha.DatabaseServices.Arc (ODA Teigha .NET API); not the real product.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>An arc counter-clockwise (about its normal) from StartAngle to EndAngle, angles from the X axis of its plane.</summary>
  public partial class Arc : Curve
  {
    public Arc() { }

    public Arc(Point3d center, double radius, double startAngle, double endAngle) : this(center, Vector3d.ZAxis, radius, startAngle, endAngle) { }

    public Arc(Point3d center, Vector3d normal, double radius, double startAngle, double endAngle)
    {
      Center = center;
      Normal = normal;
      Radius = radius;
      StartAngle = startAngle;
      EndAngle = endAngle;
    }

    public Point3d Center { get; set; }
    public double Radius { get; set; }
    public Vector3d Normal { get; set; } = Vector3d.ZAxis;
    public double Thickness { get; set; }

    double m_start, m_end;
    public double StartAngle { get => m_start; set => m_start = Norm(value); }
    public double EndAngle { get => m_end; set => m_end = Norm(value); }

    static double Norm(double a)
    {
      a %= 2 * Math.PI;
      return a < 0 ? a + 2 * Math.PI : a;
    }

    public double TotalAngle => m_end > m_start ? m_end - m_start : m_end - m_start + 2 * Math.PI;

    public double Length => TotalAngle * Radius;

    Vector3d XDir => Normal.IsEqualTo(Vector3d.ZAxis) ? Vector3d.XAxis : CircularArc3d.Perpendicular(Normal);

    /// <summary>The object coordinate system: its columns are the arc's X axis (where angles start), Y axis and normal.</summary>
    public override Matrix3d Ecs
    {
      get
      {
        Vector3d z = Normal.GetNormal(), x = XDir, y = z.CrossProduct(x);
        return new Matrix3d(new[] { x.X, y.X, z.X, 0, x.Y, y.Y, z.Y, 0, x.Z, y.Z, z.Z, 0, 0, 0, 0, 1 });
      }
    }

    public override Curve3d GetGeCurve() => new CircularArc3d(Center, Normal, XDir, Radius, m_start, m_start + TotalAngle);

    public override void TransformBy(Matrix3d transform)
    {
      Point3d s = transform * StartPoint, e = transform * EndPoint;
      Vector3d n = (transform * Normal).GetNormal();
      // Only the scale along the arc's X direction is used here, so a non-uniform scale still
      // leaves a circular arc in this stub, unlike Teigha, which refuses to transform an arc by a
      // non-uniform scale.
      double scale = (transform * (XDir * Radius)).Length / Radius;
      // A reflection turns the arc round: keep it counter-clockwise by swapping its ends.
      bool mirrored = (transform * XDir).CrossProduct(transform * Normal.CrossProduct(XDir)).DotProduct(n) < 0;
      if (mirrored) { n = -n; (s, e) = (e, s); }
      Center = transform * Center;
      Normal = n;
      Radius *= scale;
      m_start = AngleOf(s);
      m_end = AngleOf(e);
    }

    double AngleOf(Point3d p)
    {
      Vector3d v = p - Center, x = XDir, y = Normal.CrossProduct(x);
      return Norm(Math.Atan2(v.DotProduct(y), v.DotProduct(x)));
    }

    internal override Curve Piece(double fromParam, double toParam) => CopyProps(new Arc(Center, Normal, Radius, fromParam, toParam));

    public override DBObjectCollection GetOffsetCurves(double offsetDist) =>
      Radius + offsetDist <= 0 ? new DBObjectCollection() : new DBObjectCollection { CopyProps(new Arc(Center, Normal, Radius + offsetDist, m_start, m_end)) };

    public override void Extend(bool extendStart, Point3d toPoint)
    {
      if (extendStart) StartAngle = AngleOf(toPoint); else EndAngle = AngleOf(toPoint);
    }
  }
}
