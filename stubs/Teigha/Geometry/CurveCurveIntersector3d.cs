// Stand-in for Teigha.Geometry.CurveCurveIntersector3d (ODA Teigha .NET API); not the real product.
using System;
using System.Collections.Generic;

namespace Teigha.Geometry
{
  /// <summary>
  /// The points where two curves cross, seen along planeNormal (the curves are projected on the plane through the
  /// origin with that normal; the points returned lie on the first curve). Lines and circular arcs are intersected
  /// exactly; other curves through fine polyline approximations.
  /// </summary>
  public partial class CurveCurveIntersector3d : Teigha.Runtime.DisposableWrapper
  {
    readonly List<Point3d> m_points = new List<Point3d>();
    [ThreadStatic] static Vector3d s_u, s_v;

    public CurveCurveIntersector3d(Curve3d curve1, Curve3d curve2, Vector3d planeNormal)
    {
      Vector3d n = planeNormal.GetNormal();
      Vector3d u = CircularArc3d.Perpendicular(n), v = n.CrossProduct(u);
      s_u = u;
      s_v = v;
      Func<Point3d, Vector2d> flat = p => new Vector2d(p.GetAsVector().DotProduct(u), p.GetAsVector().DotProduct(v));

      foreach (double t in Params(curve1, curve2, flat))
      {
        Point3d p = curve1.EvaluatePoint(t);
        if (!m_points.Exists(q => q.IsEqualTo(p, new Tolerance(1e-9, 1e-7)))) m_points.Add(p);
      }
    }

    public int NumberOfIntersectionPoints => m_points.Count;

    public Point3d GetIntersectionPoint(int index) => m_points[index];

    /// <summary>Parameters on c1 of the crossings.</summary>
    static IEnumerable<double> Params(Curve3d c1, Curve3d c2, Func<Point3d, Vector2d> flat)
    {
      var result = new List<double>();
      var seg1 = Pieces(c1);
      var seg2 = Pieces(c2);
      foreach (var a in seg1)
      {
        foreach (var b in seg2)
        {
          foreach (double s in CrossPiece(a, b, flat)) result.Add(s);
        }
      }
      return result;
    }

    /// <summary>A curve as exact pieces (line or arc) or, for other kinds, as many short line pieces with their parameter ranges.</summary>
    static List<Piece> Pieces(Curve3d c)
    {
      var list = new List<Piece>();
      if (c is LinearEntity3d || c is CircularArc3d) { list.Add(new Piece(c, c.StartParam, c.EndParam, false)); return list; }
      const int n = 256;
      for (int i = 0; i < n; i++)
      {
        double t0 = c.StartParam + (c.EndParam - c.StartParam) * i / n, t1 = c.StartParam + (c.EndParam - c.StartParam) * (i + 1) / n;
        list.Add(new Piece(new LineSegment3d(c.EvaluatePoint(t0), c.EvaluatePoint(t1)), t0, t1, true));
      }
      return list;
    }

    sealed class Piece
    {
      public Piece(Curve3d curve, double t0, double t1, bool approx) { Curve = curve; T0 = t0; T1 = t1; Approx = approx; }
      public Curve3d Curve; public double T0, T1; public bool Approx;
      /// <summary>The parameter of the original curve for a parameter of the piece.</summary>
      public double Map(double t) => Approx ? T0 + (T1 - T0) * t : t;
    }

    static IEnumerable<double> CrossPiece(Piece a, Piece b, Func<Point3d, Vector2d> flat)
    {
      var ts = new List<double>();
      foreach (var pair in Cross2d(a.Curve, b.Curve, flat)) ts.Add(a.Map(pair));
      return ts;
    }

    const double Eps = 1e-9;

    /// <summary>Parameters on c1 (line or arc) where it meets c2 (line or arc) in the plane.</summary>
    static List<double> Cross2d(Curve3d c1, Curve3d c2, Func<Point3d, Vector2d> flat)
    {
      var res = new List<double>();
      var pts = new List<Vector2d>();
      if (c1 is LinearEntity3d l1 && c2 is LinearEntity3d l2)
      {
        Vector2d p = flat(l1.EvaluatePoint(0)), r = flat(l1.EvaluatePoint(1)) - p;
        Vector2d q = flat(l2.EvaluatePoint(0)), s = flat(l2.EvaluatePoint(1)) - q;
        double den = r.X * s.Y - r.Y * s.X;
        if (Math.Abs(den) < 1e-14) return res;
        Vector2d qp = q - p;
        double t = (qp.X * s.Y - qp.Y * s.X) / den, w = (qp.X * r.Y - qp.Y * r.X) / den;
        if (In(l1, t) && In(l2, w)) res.Add(t);
        return res;
      }
      if (c1 is LinearEntity3d line && c2 is CircularArc3d arc)
      {
        Vector2d p = flat(line.EvaluatePoint(0)), d = flat(line.EvaluatePoint(1)) - p, c = flat(arc.Center);
        double A = d.DotProduct(d), B = 2 * d.DotProduct(p - c), C = (p - c).DotProduct(p - c) - arc.Radius * arc.Radius;
        double disc = B * B - 4 * A * C;
        if (A == 0 || disc < -Eps) return res;
        disc = Math.Max(0, disc);
        foreach (double t in new[] { (-B - Math.Sqrt(disc)) / (2 * A), (-B + Math.Sqrt(disc)) / (2 * A) })
        {
          if (In(line, t) && OnArc(arc, line.EvaluatePoint(t), flat) && !res.Exists(x => Math.Abs(x - t) < 1e-12)) res.Add(t);
        }
        return res;
      }
      if (c1 is CircularArc3d a1 && c2 is LinearEntity3d l)
      {
        foreach (double t in Cross2d(l, a1, flat)) res.Add(a1.AngleOf(l.EvaluatePoint(t)));
        return res;
      }
      if (c1 is CircularArc3d k1 && c2 is CircularArc3d k2)
      {
        Vector2d o1 = flat(k1.Center), o2 = flat(k2.Center);
        double dist = (o2 - o1).Length, r1 = k1.Radius, r2 = k2.Radius;
        if (dist < Eps || dist > r1 + r2 + Eps || dist < Math.Abs(r1 - r2) - Eps) return res;
        double x = (dist * dist + r1 * r1 - r2 * r2) / (2 * dist);
        double h = Math.Sqrt(Math.Max(0, r1 * r1 - x * x));
        Vector2d e = (o2 - o1) / dist, f = new Vector2d(-e.Y, e.X);
        foreach (Vector2d pt in new[] { o1 + e * x + f * h, o1 + e * x - f * h })
        {
          // Back to space: the point of the first arc's plane over pt.
          Vector2d w = pt - o1;
          Point3d back = k1.Center + s_u * w.X + s_v * w.Y;
          double ang = k1.AngleOf(back);
          if (ang <= k1.EndAngle + 1e-12 && OnArc(k2, k1.EvaluatePoint(ang), flat) && !res.Exists(y => Math.Abs(y - ang) < Eps)) res.Add(ang);
        }
        return res;
      }
      return res;
    }

    static bool In(LinearEntity3d l, double t) => t >= l.StartParam - Eps && t <= l.EndParam + Eps;

    static bool OnArc(CircularArc3d arc, Point3d p, Func<Point3d, Vector2d> flat)
    {
      if (arc.EndAngle - arc.StartAngle >= 2 * Math.PI - 1e-12) return true;
      Vector2d c = flat(arc.Center), v = flat(p) - c;
      Vector2d x = flat(arc.Center + arc.ReferenceVector) - c, y = flat(arc.Center + arc.Normal.CrossProduct(arc.ReferenceVector)) - c;
      double a = Math.Atan2(v.DotProduct(y), v.DotProduct(x));
      while (a < arc.StartAngle - 1e-12) a += 2 * Math.PI;
      while (a > arc.StartAngle + 2 * Math.PI) a -= 2 * Math.PI;
      return a <= arc.EndAngle + Eps;
    }
  }
}
