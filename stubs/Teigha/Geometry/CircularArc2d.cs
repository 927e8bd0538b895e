// Stand-in for Teigha.Geometry.CircularArc2d (ODA Teigha .NET API); not the real product.
using System;

namespace Teigha.Geometry
{
  /// <summary>A circle or arc in the plane; the parameter is the angle from the X axis (decreasing for a clockwise arc).</summary>
  public partial class CircularArc2d : Curve2d
  {
    double m_start, m_end;

    public CircularArc2d(Point2d center, double radius)
    {
      Center = center;
      Radius = radius;
      m_start = 0;
      m_end = 2 * Math.PI;
    }

    /// <summary>The arc from startPoint through point to endPoint.</summary>
    public CircularArc2d(Point2d startPoint, Point2d point, Point2d endPoint)
    {
      double ax = startPoint.X, ay = startPoint.Y, bx = point.X, by = point.Y, cx = endPoint.X, cy = endPoint.Y;
      double d = 2 * (ax * (by - cy) + bx * (cy - ay) + cx * (ay - by));
      if (Math.Abs(d) < 1e-14) throw new Teigha.Runtime.Exception(Teigha.Runtime.ErrorStatus.InvalidInput, "Points are colinear");
      double ux = ((ax * ax + ay * ay) * (by - cy) + (bx * bx + by * by) * (cy - ay) + (cx * cx + cy * cy) * (ay - by)) / d;
      double uy = ((ax * ax + ay * ay) * (cx - bx) + (bx * bx + by * by) * (ax - cx) + (cx * cx + cy * cy) * (bx - ax)) / d;
      Center = new Point2d(ux, uy);
      Radius = Center.GetDistanceTo(startPoint);
      double s = Angle(startPoint), m = Angle(point), e = Angle(endPoint);
      bool ccw = d > 0;
      m_start = s;
      if (ccw) { while (e <= s) e += 2 * Math.PI; }
      else { while (e >= s) e -= 2 * Math.PI; }
      m_end = e;
    }

    double Angle(Point2d p) => Math.Atan2(p.Y - Center.Y, p.X - Center.X);

    public Point2d Center { get; }
    public double Radius { get; }

    internal override double StartParam => m_start;
    internal override double EndParam => m_end;

    public override Point2d EvaluatePoint(double param) => new Point2d(Center.X + Radius * Math.Cos(param), Center.Y + Radius * Math.Sin(param));

    /// <summary>The angle of point about the center, in [0, 2π).</summary>
    public double GetParameterOf(Point2d point)
    {
      double a = Angle(point);
      return a < 0 ? a + 2 * Math.PI : a;
    }
  }
}
