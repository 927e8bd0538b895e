// Stand-in for Teigha.Geometry.EllipticalArc2d (ODA Teigha .NET API); not the real product.
using System;

namespace Teigha.Geometry
{
  /// <summary>An ellipse or elliptical arc in the plane; the parameter is the eccentric angle from the major axis.</summary>
  public partial class EllipticalArc2d : Curve2d
  {
    public EllipticalArc2d(Point2d center, Vector2d majorAxis, Vector2d minorAxis, double majorRadius, double minorRadius)
      : this(center, majorAxis, minorAxis, majorRadius, minorRadius, 0, 2 * Math.PI) { }

    public EllipticalArc2d(Point2d center, Vector2d majorAxis, Vector2d minorAxis, double majorRadius, double minorRadius, double startAngle, double endAngle)
    {
      Center = center;
      MajorAxis = majorAxis.GetNormal();
      MinorAxis = minorAxis.GetNormal();
      MajorRadius = majorRadius;
      MinorRadius = minorRadius;
      StartAngle = startAngle;
      EndAngle = endAngle;
    }

    public Point2d Center { get; }
    public Vector2d MajorAxis { get; }
    public Vector2d MinorAxis { get; }
    public double MajorRadius { get; }
    public double MinorRadius { get; }
    public double StartAngle { get; }
    public double EndAngle { get; }

    internal override double StartParam => StartAngle;
    internal override double EndParam => EndAngle;

    public override Point2d EvaluatePoint(double param) =>
      Center + MajorAxis * (MajorRadius * Math.Cos(param)) + MinorAxis * (MinorRadius * Math.Sin(param));
  }
}
