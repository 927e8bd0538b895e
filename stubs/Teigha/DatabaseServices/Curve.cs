// Stand-in for Teigha.DatabaseServices.Curve (ODA Teigha .NET API); not the real product.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
  /// <summary>
  /// A curve entity. Its geometry is the math curve GetGeCurve() returns; start/end points, parameters, extents and
  /// splitting come from it. Each kind makes its own copies for offsets, splits and transforms.
  /// </summary>
  public abstract partial class Curve : Entity
  {
    protected Curve() { }

    public virtual Curve3d GetGeCurve() => throw new Teigha.Runtime.Exception(ErrorStatus.NotApplicable);

    public virtual bool Closed
    {
      get => GetGeCurve().IsClosed();
      set => throw new Teigha.Runtime.Exception(ErrorStatus.NotApplicable);
    }

    public virtual Point3d StartPoint { get => GetGeCurve().StartPoint; set => throw new Teigha.Runtime.Exception(ErrorStatus.NotApplicable); }

    public virtual Point3d EndPoint { get => GetGeCurve().EndPoint; set => throw new Teigha.Runtime.Exception(ErrorStatus.NotApplicable); }

    public double StartParam => GetGeCurve().StartParam;

    public double EndParam => GetGeCurve().EndParam;

    /// <summary>The box around the curve: its ends and points sampled along it.</summary>
    public override Extents3d GeometricExtents
    {
      get
      {
        Curve3d c = GetGeCurve();
        var ext = new Extents3d(c.StartPoint, c.StartPoint);
        const int n = 128;
        // Only sampled points form this box: the start plus 128 steps, 129 in all. A bulge between
        // two samples can stick out of it, while the real class takes the box from the curve
        // itself.
        for (int i = 1; i <= n; i++) ext.AddPoint(c.EvaluatePoint(c.StartParam + (c.EndParam - c.StartParam) * i / n));
        return ext;
      }
    }

    /// <summary>Curves at a distance: positive to the right of the direction of travel (outward for circles and arcs).</summary>
    public virtual DBObjectCollection GetOffsetCurves(double offsetDist) => throw new Teigha.Runtime.Exception(ErrorStatus.NotApplicable);

    /// <summary>The pieces between the given points (ordered along the curve).</summary>
    public DBObjectCollection GetSplitCurves(Point3dCollection points)
    {
      Curve3d c = GetGeCurve();
      var ps = points.Cast<Point3d>().Select(p => c.GetParameterOf(p))
        .Where(t => t > c.StartParam + 1e-10 && t < c.EndParam - 1e-10).Distinct().OrderBy(t => t).ToList();
      ps.Insert(0, c.StartParam);
      ps.Add(c.EndParam);
      var result = new DBObjectCollection();
      for (int i = 0; i + 1 < ps.Count; i++) result.Add(Piece(ps[i], ps[i + 1]));
      return result;
    }

    /// <summary>A new curve of the same kind and properties between two parameters.</summary>
    internal virtual Curve Piece(double fromParam, double toParam) => throw new Teigha.Runtime.Exception(ErrorStatus.NotApplicable);

    /// <summary>Lengthens the start or the end of the curve to reach toPoint.</summary>
    public virtual void Extend(bool extendStart, Point3d toPoint) => throw new Teigha.Runtime.Exception(ErrorStatus.NotApplicable);

    /// <summary>Copies the common entity properties to a new piece.</summary>
    internal T CopyProps<T>(T target) where T : Entity
    {
      target.Layer = Layer;
      target.Color = Color;
      target.Linetype = Linetype;
      target.LinetypeScale = LinetypeScale;
      target.LineWeight = LineWeight;
      target.Visible = Visible;
      target.Transparency = Transparency;
      return target;
    }
  }
}
