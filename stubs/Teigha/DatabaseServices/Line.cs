// Stand-in for Teigha.DatabaseServices.Line (ODA Teigha .NET API); not the real product.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  public partial class Line : Curve
  {
    Point3d m_start, m_end;

    public Line(Point3d pointer1, Point3d pointer2)
    {
      m_start = pointer1;
      m_end = pointer2;
    }

    public override Point3d StartPoint { get => m_start; set => m_start = value; }
    public override Point3d EndPoint { get => m_end; set => m_end = value; }
    public double Thickness { get; set; }
    public Vector3d Normal { get; set; } = Vector3d.ZAxis;
    public double Length => m_start.DistanceTo(m_end);

    public override Curve3d GetGeCurve() => new LineSegment3d(m_start, m_end);

    public override Extents3d GeometricExtents => new Extents3d(m_start, m_end);

    /// <summary>
    /// Here the transform moves only the end points, and Normal and Thickness stay as they were; in
    /// Teigha, as in AutoCAD, transforming a line also carries its normal.
    /// </summary>
    public override void TransformBy(Matrix3d transform)
    {
      m_start = transform * m_start;
      m_end = transform * m_end;
    }

    internal override Curve Piece(double fromParam, double toParam)
    {
      Curve3d c = GetGeCurve();
      return CopyProps(new Line(c.EvaluatePoint(fromParam), c.EvaluatePoint(toParam)));
    }

    public override DBObjectCollection GetOffsetCurves(double offsetDist)
    {
      Vector3d side = (m_end - m_start).CrossProduct(Normal).GetNormal() * offsetDist;
      return new DBObjectCollection { CopyProps(new Line(m_start + side, m_end + side)) };
    }

    public override void Extend(bool extendStart, Point3d toPoint)
    {
      if (extendStart) m_start = toPoint; else m_end = toPoint;
    }
  }
}
