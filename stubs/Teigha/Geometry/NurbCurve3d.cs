// Stand-in for Teigha.Geometry.NurbCurve3d (ODA Teigha .NET API); not the real product.
using System.Collections.Generic;
using System.Linq;

namespace Teigha.Geometry
{
  /// <summary>A (rational) B-spline: evaluated with de Boor's algorithm in homogeneous coordinates.</summary>
  public partial class NurbCurve3d : SplineEntity3d
  {
    readonly double[] m_knots;
    readonly Point3d[] m_points;
    readonly double[] m_weights;

    public NurbCurve3d(int degree, KnotCollection knots, Point3dCollection controlPoints, DoubleCollection weights, bool isPeriodic)
    {
      Degree = degree;
      m_knots = knots.ToArray();
      m_points = controlPoints.ToArray();
      m_weights = weights == null || weights.Count == 0 ? m_points.Select(p => 1.0).ToArray() : weights.ToArray();
      IsPeriodic = isPeriodic;
    }

    public int Degree { get; }
    public bool IsPeriodic { get; }
    public int NumControlPoints => m_points.Length;
    public Point3d ControlPointAt(int index) => m_points[index];
    public double WeightAt(int index) => m_weights[index];
    public KnotCollection Knots => new KnotCollection(m_knots);

    internal override double StartParam => m_knots[Degree];
    internal override double EndParam => m_knots[m_knots.Length - Degree - 1];

    public override Point3d EvaluatePoint(double param)
    {
      int p = Degree, n = m_points.Length - 1;
      int k = p;
      while (k < n && param >= m_knots[k + 1]) k++;
      var d = new double[p + 1][];
      for (int j = 0; j <= p; j++)
      {
        Point3d c = m_points[j + k - p];
        double w = m_weights[j + k - p];
        d[j] = new[] { c.X * w, c.Y * w, c.Z * w, w };
      }
      for (int r = 1; r <= p; r++)
      {
        for (int j = p; j >= r; j--)
        {
          double den = m_knots[j + 1 + k - r] - m_knots[j + k - p];
          double a = den == 0 ? 0 : (param - m_knots[j + k - p]) / den;
          for (int c = 0; c < 4; c++) d[j][c] = (1 - a) * d[j - 1][c] + a * d[j][c];
        }
      }
      return new Point3d(d[p][0] / d[p][3], d[p][1] / d[p][3], d[p][2] / d[p][3]);
    }

    public override Curve3d GetReverseParameterCurve()
    {
      double a = StartParam, b = EndParam;
      var knots = new KnotCollection(m_knots.Reverse().Select(t => a + b - t).ToArray());
      return new NurbCurve3d(Degree, knots, new Point3dCollection(m_points.Reverse().ToArray()), new DoubleCollection(m_weights.Reverse().ToArray()), IsPeriodic);
    }
  }
}
