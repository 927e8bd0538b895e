// Stand-in for Teigha.Geometry.EllipticalArc3d (ODA Teigha .NET API); not the real product.
using System;

namespace Teigha.Geometry
{
  /// <summary>An ellipse or elliptical arc; the parameter is the eccentric angle from the major axis.</summary>
  public partial class EllipticalArc3d : Curve3d
  {
    public EllipticalArc3d(Point3d center, Vector3d majorAxis, Vector3d minorAxis, double majorRadius, double minorRadius, double startAngle, double endAngle)
    {
      Center = center;
      MajorAxis = majorAxis.GetNormal();
      MinorAxis = minorAxis.GetNormal();
      MajorRadius = majorRadius;
      MinorRadius = minorRadius;
      StartAngle = startAngle;
      EndAngle = endAngle;
    }

    public Point3d Center { get; }
    public Vector3d MajorAxis { get; }
    public Vector3d MinorAxis { get; }
    public double MajorRadius { get; }
    public double MinorRadius { get; }
    public double StartAngle { get; }
    public double EndAngle { get; }

    internal override double StartParam => StartAngle;
    internal override double EndParam => EndAngle;

    public override Point3d EvaluatePoint(double param) =>
      Center + MajorAxis * (MajorRadius * Math.Cos(param)) + MinorAxis * (MinorRadius * Math.Sin(param));

    public override Curve3d GetReverseParameterCurve() =>
      new EllipticalArc3d(Center, MajorAxis, -MinorAxis, MajorRadius, MinorRadius, -EndAngle, -StartAngle);
  }
}
