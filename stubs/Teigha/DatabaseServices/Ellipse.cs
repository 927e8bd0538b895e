// Stand-in for Teigha.DatabaseServices.Ellipse (ODA Teigha .NET API); not the real product.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>An ellipse (or elliptical arc between two angles measured from the major axis).</summary>
  public partial class Ellipse : Curve
  {
    public Ellipse(Point3d center, Vector3d unitNormal, Vector3d majorAxis, double radiusRatio, double startAngle, double endAngle)
    {
      Set(center, unitNormal, majorAxis, radiusRatio, startAngle, endAngle);
    }

    /// <summary>
    /// Set here accepts any radius ratio and any major axis, checking neither; the real Ellipse
    /// rejects a ratio above 1 or a major axis not perpendicular to the normal with an exception.
    /// </summary>
    public void Set(Point3d center, Vector3d unitNormal, Vector3d majorAxis, double radiusRatio, double startAngle, double endAngle)
    {
      Center = center;
      Normal = unitNormal.GetNormal();
      MajorAxis = majorAxis;
      RadiusRatio = radiusRatio;
      StartAngle = startAngle;
      EndAngle = endAngle;
    }

    public Point3d Center { get; set; }
    public Vector3d Normal { get; set; } = Vector3d.ZAxis;
    /// <summary>From the center to the end of the major axis.</summary>
    public Vector3d MajorAxis { get; set; } = Vector3d.XAxis;
    public double RadiusRatio { get; set; } = 1;
    public double StartAngle { get; set; }
    public double EndAngle { get; set; } = 2 * Math.PI;

    public double MajorRadius => MajorAxis.Length;
    public double MinorRadius => MajorRadius * RadiusRatio;
    public Vector3d MinorAxis => Normal.CrossProduct(MajorAxis).GetNormal() * MinorRadius;

    public override Curve3d GetGeCurve()
    {
      double end = EndAngle <= StartAngle ? EndAngle + 2 * Math.PI : EndAngle;
      return new EllipticalArc3d(Center, MajorAxis, MinorAxis, MajorRadius, MinorRadius, StartAngle, end);
    }

    public override void TransformBy(Matrix3d transform)
    {
      Vector3d major = transform * MajorAxis, minor = transform * MinorAxis;
      Center = transform * Center;
      Normal = major.CrossProduct(minor).GetNormal();
      MajorAxis = major;
      RadiusRatio = minor.Length / major.Length;
    }

    internal override Curve Piece(double fromParam, double toParam) => CopyProps(new Ellipse(Center, Normal, MajorAxis, RadiusRatio, fromParam, toParam));
  }
}
