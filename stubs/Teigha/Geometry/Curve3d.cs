// Stand-in for Teigha.Geometry.Curve3d (ODA Teigha .NET API); not the real product.
using System;

namespace Teigha.Geometry
{
  /// <summary>
  /// A parametric curve. Each kind gives its parameter range and the point at a parameter; lengths, closest points and
  /// parameters of points are computed from those (exactly for lines and arcs, which override them, numerically otherwise).
  /// </summary>
  public abstract partial class Curve3d : Entity3d
  {
    /// <summary>Parameter range; an unbounded curve reports a large finite range for the numeric methods.</summary>
    internal abstract double StartParam { get; }
    internal abstract double EndParam { get; }

    public abstract Point3d EvaluatePoint(double param);

    public virtual bool HasStartPoint => true;
    public virtual bool HasEndPoint => true;

    public Point3d StartPoint => EvaluatePoint(StartParam);
    public Point3d EndPoint => EvaluatePoint(EndParam);

    public virtual bool IsClosed() => HasStartPoint && HasEndPoint && StartPoint.IsEqualTo(EndPoint);

    public abstract Curve3d GetReverseParameterCurve();

    /// <summary>The parameter of the curve point nearest to point.</summary>
    public virtual double GetParameterOf(Point3d point) => ClosestParameter(point);

    /// <summary>Whether point lies on the curve (within the global point tolerance).</summary>
    public bool IsOn(Point3d point) => IsOn(point, Tolerance.Global);

    public bool IsOn(Point3d point, Tolerance tolerance) => EvaluatePoint(ClosestParameter(point)).DistanceTo(point) <= Math.Max(tolerance.EqualPoint, 1e-9);

    public PointOnCurve3d GetClosestPointTo(Point3d point) => new PointOnCurve3d(this, ClosestParameter(point));

    internal virtual double ClosestParameter(Point3d point)
    {
      const int n = 512;
      double a = StartParam, b = EndParam, best = a, bestDist = double.MaxValue;
      for (int i = 0; i <= n; i++)
      {
        double t = a + (b - a) * i / n;
        double d = EvaluatePoint(t).DistanceTo(point);
        if (d < bestDist) { bestDist = d; best = t; }
      }
      double lo = Math.Max(a, best - (b - a) / n), hi = Math.Min(b, best + (b - a) / n);
      for (int k = 0; k < 60; k++)
      {
        double m1 = lo + (hi - lo) / 3, m2 = hi - (hi - lo) / 3;
        if (EvaluatePoint(m1).DistanceTo(point) < EvaluatePoint(m2).DistanceTo(point)) hi = m2; else lo = m1;
      }
      return (lo + hi) / 2;
    }

    /// <summary>Arc length between two parameters (Simpson's rule on the point spacing).</summary>
    public virtual double GetLength(double fromParameter, double toParameter, double tolerance)
    {
      const int n = 256;
      double len = 0;
      Point3d prev = EvaluatePoint(fromParameter);
      for (int i = 1; i <= n; i++)
      {
        Point3d p = EvaluatePoint(fromParameter + (toParameter - fromParameter) * i / n);
        len += prev.DistanceTo(p);
        prev = p;
      }
      return len;
    }

    /// <summary>The parameter at the given arc length from a parameter, going forward or backward.</summary>
    public virtual double GetParameterAtLength(double parameter, double length, bool isForward, double tolerance)
    {
      double limit = isForward ? EndParam : StartParam;
      double lo = parameter, hi = limit;
      if (GetLength(Math.Min(lo, hi), Math.Max(lo, hi), tolerance) <= length) return limit;
      for (int k = 0; k < 80; k++)
      {
        double mid = (lo + hi) / 2;
        double len = GetLength(Math.Min(parameter, mid), Math.Max(parameter, mid), tolerance);
        if (len < length) lo = mid; else hi = mid;
      }
      return (lo + hi) / 2;
    }
  }
}
