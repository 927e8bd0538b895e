// Stand-in for Teigha.Geometry.LinearEntity3d (ODA Teigha .NET API); not the real product.
using System;

namespace Teigha.Geometry
{
  /// <summary>A line through a point with a direction; the parameter t gives PointOnLine + t·Direction.</summary>
  public abstract partial class LinearEntity3d : Curve3d
  {
    internal Point3d m_origin;
    internal Vector3d m_direction;

    protected LinearEntity3d(Point3d point1, Point3d point2)
    {
      m_origin = point1;
      m_direction = point2 - point1;
    }

    public Point3d PointOnLine => m_origin;

    public Vector3d Direction => m_direction.GetNormal();

    public override Point3d EvaluatePoint(double param) => m_origin + m_direction * param;

    internal override double ClosestParameter(Point3d point)
    {
      double len2 = m_direction.DotProduct(m_direction);
      double t = len2 == 0 ? 0 : (point - m_origin).DotProduct(m_direction) / len2;
      // For a Line3d the ±1e6 parameter range clamps the projection here, unlike Teigha, whose
      // unbounded line takes any parameter.
      return Math.Max(StartParam, Math.Min(EndParam, t));
    }

    public override double GetLength(double fromParameter, double toParameter, double tolerance) => Math.Abs(toParameter - fromParameter) * m_direction.Length;

    public override double GetParameterAtLength(double parameter, double length, bool isForward, double tolerance)
    {
      double t = parameter + (isForward ? 1 : -1) * length / m_direction.Length;
      return Math.Max(StartParam, Math.Min(EndParam, t));
    }
  }
}
