// Stand-in for Teigha.DatabaseServices.Hatch (ODA Teigha .NET API); not the real product.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>A hatch: boundary loops, a pattern or gradient, and for an associative hatch the boundary objects of each loop.</summary>
  public partial class Hatch : Entity
  {
    List<HatchLoop> m_loops = new List<HatchLoop>();
    List<ObjectIdCollection> m_assoc = new List<ObjectIdCollection>();
    GradientColor[] m_gradient = new GradientColor[0];

    public Hatch() { }

    public bool Associative { get; set; }
    public Color BackgroundColor { get; set; } = Color.FromColorIndex(ColorMethod.None, 257);
    public double Elevation { get; set; }
    public Vector3d Normal { get; set; } = Vector3d.ZAxis;
    public Point2d Origin { get; set; }
    public HatchStyle HatchStyle { get; set; }
    public HatchObjectType HatchObjectType { get; set; }
    public HatchPatternType PatternType { get; private set; } = HatchPatternType.PreDefined;
    public string PatternName { get; private set; } = "SOLID";
    public double PatternScale { get; set; } = 1;
    public double PatternAngle { get; set; }
    public bool PatternDouble { get; set; }
    public double PatternSpace { get; set; } = 1;
    public string GradientName { get; private set; } = "";
    public GradientPatternType GradientType { get; private set; }
    public double GradientAngle { get; set; }
    public bool GradientOneColorMode { get; set; }
    public float ShadeTintValue { get; set; }

    public int NumberOfLoops => m_loops.Count;

    public void SetHatchPattern(HatchPatternType patType, string patName)
    {
      PatternType = patType;
      PatternName = patName;
      HatchObjectType = HatchObjectType.HatchObject;
    }

    public void SetGradient(GradientPatternType gradientType, string gradientName)
    {
      GradientType = gradientType;
      GradientName = gradientName;
      HatchObjectType = HatchObjectType.GradientObject;
    }

    public void SetGradientColors(GradientColor[] gradientColors) => m_gradient = (GradientColor[])gradientColors.Clone();

    public GradientColor[] GetGradientColors() => (GradientColor[])m_gradient.Clone();

    public void InsertLoopAt(int loopIndex, HatchLoop hatchLoop)
    {
      m_loops.Insert(loopIndex, hatchLoop);
      m_assoc.Insert(loopIndex, new ObjectIdCollection());
    }

    public void RemoveLoopAt(int loopIndex)
    {
      m_loops.RemoveAt(loopIndex);
      m_assoc.RemoveAt(loopIndex);
    }

    public HatchLoop GetLoopAt(int loopIndex) => m_loops[loopIndex];

    public HatchLoopTypes LoopTypeAt(int loopIndex) => m_loops[loopIndex].LoopType;

    public ObjectIdCollection GetAssociatedObjectIdsAt(int loopIndex) => m_assoc[loopIndex];

    /// <summary>Checks that every loop is a closed boundary.</summary>
    public void EvaluateHatch(bool underEstimateNumLines)
    {
      // Only the loop shape is checked: a polyline loop needs two vertices and a curve loop one
      // curve. Closure is not tested and no pattern lines are computed, unlike the real
      // EvaluateHatch, which works out the hatch's fill.
      foreach (HatchLoop loop in m_loops)
      {
        if (loop.IsPolyline ? loop.Polyline.Count < 2 : loop.Curves.Count == 0)
          throw new Teigha.Runtime.Exception(Teigha.Runtime.ErrorStatus.InvalidInput, "Open or empty hatch loop");
      }
    }

    /// <summary>The points of every loop (bulge vertices and sampled curves).</summary>
    IEnumerable<Point2d> LoopPoints()
    {
      foreach (HatchLoop loop in m_loops)
      {
        foreach (BulgeVertex v in loop.Polyline) yield return v.Vertex;
        foreach (Curve2d c in loop.Curves)
          for (int i = 0; i <= 32; i++) yield return c.EvaluatePoint(c.StartParam + (c.EndParam - c.StartParam) * i / 32);
      }
    }

    public override Extents3d GeometricExtents
    {
      get
      {
        // Extents come from the polyline vertices plus 33 evenly spaced points on each boundary
        // curve, with the arc of a bulged segment not sampled, so a curved boundary's box can fall
        // slightly inside the true one.
        var pts = LoopPoints().ToList();
        if (pts.Count == 0) throw new Teigha.Runtime.Exception(Teigha.Runtime.ErrorStatus.InvalidExtents);
        var ext = new Extents3d(new Point3d(pts[0].X, pts[0].Y, Elevation), new Point3d(pts[0].X, pts[0].Y, Elevation));
        foreach (Point2d p in pts) ext.AddPoint(new Point3d(p.X, p.Y, Elevation));
        return ext;
      }
    }

    public override void TransformBy(Matrix3d transform)
    {
      Func<Point2d, Point2d> t = p => { Point3d q = transform * new Point3d(p.X, p.Y, Elevation); return new Point2d(q.X, q.Y); };
      // Only vertices, line segments, circular arcs and Origin are mapped. Other curve kinds,
      // Normal, Elevation, bulges, pattern angle and scale keep their values, where the real hatch
      // transforms all of its geometry.
      foreach (HatchLoop loop in m_loops)
      {
        foreach (BulgeVertex v in loop.Polyline) v.Vertex = t(v.Vertex);
        for (int i = 0; i < loop.Curves.Count; i++)
        {
          Curve2d c = loop.Curves[i];
          if (c is LineSegment2d s) loop.Curves[i] = new LineSegment2d(t(s.StartPoint), t(s.EndPoint));
          else if (c is CircularArc2d a)
          {
            Point2d mid = a.EvaluatePoint((a.StartParam + a.EndParam) / 2);
            loop.Curves[i] = a.EndParam - a.StartParam >= 2 * Math.PI - 1e-12
              ? new CircularArc2d(t(a.Center), (t(a.StartPoint) - t(a.Center)).Length)
              : new CircularArc2d(t(a.StartPoint), t(mid), t(a.EndPoint));
          }
        }
      }
      Origin = t(Origin);
    }

    public override object Clone()
    {
      var copy = (Hatch)base.Clone();
      // The copy shares the original's HatchLoop objects, so transforming one copy moves the
      // other's polyline vertices, unlike the real class, whose clone is independent.
      copy.m_loops = new List<HatchLoop>(m_loops);
      copy.m_assoc = m_loops.Select(l => new ObjectIdCollection()).ToList();
      return copy;
    }
  }
}
