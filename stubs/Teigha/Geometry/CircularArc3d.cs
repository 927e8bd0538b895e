// Stand-in for Teigha.Geometry.CircularArc3d (ODA Teigha .NET API); not the real product.
using System;

namespace Teigha.Geometry
{
  /// <summary>A circle or arc: the parameter is the angle from the reference vector, counter-clockwise about the normal.</summary>
  public partial class CircularArc3d : Curve3d
  {
    public CircularArc3d(Point3d center, Vector3d normal, double radius)
      : this(center, normal, Perpendicular(normal), radius, 0, 2 * Math.PI) { }

    public CircularArc3d(Point3d center, Vector3d normal, Vector3d referenceVector, double radius, double startAngle, double endAngle)
    {
      Center = center;
      Normal = normal.GetNormal();
      ReferenceVector = referenceVector.GetNormal();
      Radius = radius;
      StartAngle = startAngle;
      EndAngle = endAngle;
    }

    /// <summary>The arc from startPoint through point to endPoint.</summary>
    public CircularArc3d(Point3d startPoint, Point3d point, Point3d endPoint)
    {
      Vector3d a = startPoint - endPoint, b = point - endPoint;
      Vector3d axb = a.CrossProduct(b);
      double den = 2 * axb.DotProduct(axb);
      if (den < 1e-24) throw new Teigha.Runtime.Exception(Teigha.Runtime.ErrorStatus.InvalidInput, "Points are colinear");
      Vector3d toCenter = (b * a.DotProduct(a) - a * b.DotProduct(b)).CrossProduct(axb) / den;
      Center = endPoint + toCenter;
      Normal = (point - startPoint).CrossProduct(endPoint - point).GetNormal();
      ReferenceVector = (startPoint - Center).GetNormal();
      Radius = Center.DistanceTo(startPoint);
      StartAngle = 0;
      EndAngle = AngleOf(endPoint);
    }

    /// <summary>A unit vector perpendicular to n (the X axis for the Z axis).</summary>
    internal static Vector3d Perpendicular(Vector3d n)
    {
      n = n.GetNormal();
      Vector3d x = Math.Abs(n.X) < 1.0 / 64 && Math.Abs(n.Y) < 1.0 / 64 ? Vector3d.YAxis.CrossProduct(n) : Vector3d.ZAxis.CrossProduct(n);
      return x.GetNormal();
    }

    public Point3d Center { get; }
    public Vector3d Normal { get; }
    public Vector3d ReferenceVector { get; }
    public double Radius { get; }
    public double StartAngle { get; }
    public double EndAngle { get; }

    internal override double StartParam => StartAngle;
    internal override double EndParam => EndAngle;

    Vector3d YDir => Normal.CrossProduct(ReferenceVector);

    public override Point3d EvaluatePoint(double param) => Center + ReferenceVector * (Radius * Math.Cos(param)) + YDir * (Radius * Math.Sin(param));

    /// <summary>The angle of point about the center, in [StartAngle, StartAngle + 2π).</summary>
    internal double AngleOf(Point3d point)
    {
      Vector3d v = point - Center;
      double a = Math.Atan2(v.DotProduct(YDir), v.DotProduct(ReferenceVector));
      while (a < StartAngle) a += 2 * Math.PI;
      while (a >= StartAngle + 2 * Math.PI) a -= 2 * Math.PI;
      return a;
    }

    internal override double ClosestParameter(Point3d point)
    {
      double a = AngleOf(point);
      if (a <= EndAngle) return a;
      // Outside the arc: the nearer end.
      return EvaluatePoint(StartAngle).DistanceTo(point) <= EvaluatePoint(EndAngle).DistanceTo(point) ? StartAngle : EndAngle;
    }

    public override double GetLength(double fromParameter, double toParameter, double tolerance) => Math.Abs(toParameter - fromParameter) * Radius;

    public override double GetParameterAtLength(double parameter, double length, bool isForward, double tolerance)
    {
      double t = parameter + (isForward ? 1 : -1) * length / Radius;
      return Math.Max(StartParam, Math.Min(EndParam, t));
    }

    public override Curve3d GetReverseParameterCurve()
    {
      Vector3d reference = (EndPoint - Center).GetNormal();
      return new CircularArc3d(Center, -Normal, reference, Radius, 0, EndAngle - StartAngle);
    }
  }
}
