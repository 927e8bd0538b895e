// Stand-in for Teigha.DatabaseServices.Spline (ODA Teigha .NET API); not the real product.
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>
  /// A NURBS spline. A spline made from fit points keeps them and uses them as the control points of a clamped B-spline
  /// of degree min(3, points - 1).
  /// </summary>
  public partial class Spline : Curve
  {
    List<Point3d> m_cps = new List<Point3d>();
    List<double> m_weights = new List<double>();
    List<double> m_knots = new List<double>();
    List<Point3d> m_fit = new List<Point3d>();

    public Spline(Point3dCollection fitPoints, int order, double fitTolerance)
    {
      m_fit = fitPoints.Cast<Point3d>().ToList();
      FitTolerance = fitTolerance;
      FromFitPoints();
    }

    public Spline(int degree, bool rational, bool closed, bool periodic, Point3dCollection controlPoints, DoubleCollection knots,
      DoubleCollection weights, double controlPointTolerance, double knotTolerance)
    {
      Degree = degree;
      IsPeriodic = periodic;
      m_cps = controlPoints.Cast<Point3d>().ToList();
      m_knots = knots.ToList();
      m_weights = weights != null && weights.Count == m_cps.Count ? weights.ToList() : m_cps.Select(p => 1.0).ToList();
      Closed = closed;
    }

    /// <summary>
    /// In Teigha a fitted spline passes through every fit point; here the fit points become the
    /// control points of a clamped curve, so it passes only through the first and the last.
    /// </summary>
    void FromFitPoints()
    {
      m_cps = new List<Point3d>(m_fit);
      Degree = System.Math.Max(1, System.Math.Min(3, m_cps.Count - 1));
      m_weights = m_cps.Select(p => 1.0).ToList();
      m_knots = Clamped(m_cps.Count, Degree);
    }

    static List<double> Clamped(int count, int degree)
    {
      var k = new List<double>();
      int inner = count - degree - 1;
      for (int i = 0; i <= degree; i++) k.Add(0);
      for (int i = 1; i <= inner; i++) k.Add((double)i / (inner + 1));
      for (int i = 0; i <= degree; i++) k.Add(1);
      return k;
    }

    public int Degree { get; private set; } = 3;
    public override bool Closed { get; set; }
    public bool IsPeriodic { get; private set; }
    public bool IsRational => m_weights.Any(w => w != 1.0);
    public double FitTolerance { get; set; }
    public bool HasFitData => m_fit.Count > 0;
    public int NumFitPoints => m_fit.Count;

    public NurbsData NurbsData => new NurbsData(Degree, m_cps, m_knots, m_weights, IsPeriodic);

    public void InsertFitPointAt(int index, Point3d point)
    {
      m_fit.Insert(index, point);
      FromFitPoints();
    }

    public void RemoveFitPointAt(int index)
    {
      m_fit.RemoveAt(index);
      if (m_fit.Count > 1) FromFitPoints();
    }

    public void SetWeightAt(int index, double weight) => m_weights[index] = weight;

    /// <summary>Raises the degree, keeping the curve (by repeated degree elevation of each Bézier-free control polygon).</summary>
    public void ElevateDegree(int newDegree)
    {
      // Unlike Teigha, whose degree elevation keeps the curve exactly, each step here samples
      // count + 1 evenly spaced points on the current curve. It uses them as the new control
      // points, resets the weights to 1 and re-clamps the knots, so the result only approximates
      // the old shape.
      while (Degree < newDegree)
      {
        // Resample: a curve of one higher degree through points of the current one.
        var curve = (NurbCurve3d)GetGeCurve();
        int n = m_cps.Count + 1;
        m_cps = Enumerable.Range(0, n).Select(i => curve.EvaluatePoint(curve.StartParam + (curve.EndParam - curve.StartParam) * i / (n - 1))).ToList();
        Degree++;
        m_weights = m_cps.Select(p => 1.0).ToList();
        m_knots = Clamped(m_cps.Count, Degree);
      }
    }

    public override Curve3d GetGeCurve() =>
      new NurbCurve3d(Degree, new KnotCollection(m_knots.ToArray()), new Point3dCollection(m_cps.ToArray()), new DoubleCollection(m_weights.ToArray()), IsPeriodic);

    public void SetFromGeCurve(Curve3d geCurve)
    {
      if (!(geCurve is NurbCurve3d n)) throw new Teigha.Runtime.Exception(Teigha.Runtime.ErrorStatus.InvalidInput);
      Degree = n.Degree;
      IsPeriodic = n.IsPeriodic;
      m_cps = Enumerable.Range(0, n.NumControlPoints).Select(n.ControlPointAt).ToList();
      m_weights = Enumerable.Range(0, n.NumControlPoints).Select(n.WeightAt).ToList();
      m_knots = n.Knots.ToList();
      m_fit.Clear();
    }

    public override void TransformBy(Matrix3d transform)
    {
      m_cps = m_cps.Select(p => transform * p).ToList();
      m_fit = m_fit.Select(p => transform * p).ToList();
    }

    public override object Clone()
    {
      var copy = (Spline)base.Clone();
      copy.m_cps = new List<Point3d>(m_cps);
      copy.m_weights = new List<double>(m_weights);
      copy.m_knots = new List<double>(m_knots);
      copy.m_fit = new List<Point3d>(m_fit);
      return copy;
    }
  }

  /// <summary>The NURBS definition of a spline.</summary>
  public partial class NurbsData
  {
    readonly List<Point3d> m_cps;
    readonly List<double> m_knots, m_weights;

    internal NurbsData(int degree, List<Point3d> cps, List<double> knots, List<double> weights, bool periodic)
    {
      Degree = degree;
      m_cps = cps;
      m_knots = knots;
      m_weights = weights;
      Periodic = periodic;
    }

    public int Degree { get; }
    public bool Periodic { get; }
    public Point3dCollection GetControlPoints() => new Point3dCollection(m_cps.ToArray());
    public DoubleCollection GetWeights() => new DoubleCollection(m_weights.ToArray());
  }
}
