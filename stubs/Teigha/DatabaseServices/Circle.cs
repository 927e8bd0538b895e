// Stand-in for Teigha.DatabaseServices.Circle (ODA Teigha .NET API); not the real product.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  public partial class Circle : Curve
  {
    public Circle(Point3d center, Vector3d normal, double radius)
    {
      Center = center;
      Normal = normal;
      Radius = radius;
    }

    public Point3d Center { get; set; }
    public double Radius { get; set; }
    public Vector3d Normal { get; set; } = Vector3d.ZAxis;
    public double Thickness { get; set; }
    public override bool Closed { get => true; set { } }

    public override Curve3d GetGeCurve() => new CircularArc3d(Center, Normal, Radius);

    /// <summary>
    /// The box spans Radius in X and Y only and ignores Normal, unlike Teigha, where the extents of
    /// a tilted circle follow its plane.
    /// </summary>
    public override Extents3d GeometricExtents => new Extents3d(Center - new Vector3d(Radius, Radius, 0), Center + new Vector3d(Radius, Radius, 0));

    public override void TransformBy(Matrix3d transform)
    {
      Vector3d r = transform * (CircularArc3d.Perpendicular(Normal) * Radius);
      Center = transform * Center;
      Normal = (transform * Normal).GetNormal();
      Radius = r.Length;
    }

    internal override Curve Piece(double fromParam, double toParam) => CopyProps(new Arc(Center, Normal, Radius, fromParam, toParam));

    public override DBObjectCollection GetOffsetCurves(double offsetDist) =>
      Radius + offsetDist <= 0 ? new DBObjectCollection() : new DBObjectCollection { CopyProps(new Circle(Center, Normal, Radius + offsetDist)) };
  }
}
