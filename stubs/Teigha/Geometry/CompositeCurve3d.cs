// Stand-in for Teigha.Geometry.CompositeCurve3d (ODA Teigha .NET API); not the real product.
using System.Linq;

namespace Teigha.Geometry
{
  /// <summary>Curves joined end to end; parameter i + s lies on the i-th curve at the fraction s of its range.</summary>
  public partial class CompositeCurve3d : Curve3d
  {
    readonly Curve3d[] m_curves;

    public CompositeCurve3d(Curve3d[] curves) { m_curves = curves; }

    public Curve3d[] GetCurves() => (Curve3d[])m_curves.Clone();

    internal override double StartParam => 0;
    internal override double EndParam => m_curves.Length;

    public override Point3d EvaluatePoint(double param)
    {
      int i = System.Math.Max(0, System.Math.Min(m_curves.Length - 1, (int)System.Math.Floor(param)));
      Curve3d c = m_curves[i];
      return c.EvaluatePoint(c.StartParam + (param - i) * (c.EndParam - c.StartParam));
    }

    public override Curve3d GetReverseParameterCurve() => new CompositeCurve3d(m_curves.Reverse().Select(c => c.GetReverseParameterCurve()).ToArray());
  }
}
