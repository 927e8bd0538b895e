// Stand-in for Teigha.DatabaseServices.Curve (ODA Teigha .NET API), distances along the curve, object snap points, reversing; not the real product.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  public abstract partial class Curve
  {
    /// <summary>The length of the curve from its start to the point of it nearest to <paramref name="point"/>.</summary>
    public double GetDistAtPoint(Point3d point)
    {
      Curve3d curve = GetGeCurve();
      return curve.GetLength(curve.StartParam, curve.GetParameterOf(point), 0);
    }

    /// <summary>The point at the length <paramref name="dist"/> from the start.</summary>
    public Point3d GetPointAtDist(double dist)
    {
      Curve3d curve = GetGeCurve();
      return curve.EvaluatePoint(curve.GetParameterAtLength(curve.StartParam, dist, true, 0));
    }

    /// <summary>Reverses the direction of the curve (start and end swap).</summary>
    public virtual void ReverseCurve() => throw new Teigha.Runtime.Exception(Teigha.Runtime.ErrorStatus.NotApplicable);

    /// <summary>
    /// Adds to <paramref name="snapPoints"/> the snap points of the one <paramref name="snapMode"/>: the ends of the curve (its pieces' ends
    /// for a polyline), their middles, or the center of a circle or arc.
    /// </summary>
    public void GetObjectSnapPoints(ObjectSnapModes snapMode, int gsSelectionMark, Point3d pickPoint, Point3d lastPoint, Matrix3d viewTransform,
      Point3dCollection snapPoints, IntegerCollection geometryIds)
    {
      DBObjectCollection pieces = new DBObjectCollection();
      if (this is Polyline) Explode(pieces);
      else pieces.Add(this);
      foreach (Curve piece in pieces)
      {
        Curve3d curve = piece.GetGeCurve();
        switch (snapMode)
        {
          case ObjectSnapModes.ModeEnd:
            snapPoints.Add(curve.StartPoint);
            if (!curve.IsClosed()) snapPoints.Add(curve.EndPoint);
            break;
          case ObjectSnapModes.ModeMid:
            snapPoints.Add(curve.EvaluatePoint(curve.GetParameterAtLength(curve.StartParam, curve.GetLength(curve.StartParam, curve.EndParam, 0) / 2, true, 0)));
            break;
          case ObjectSnapModes.ModeCenter:
            if (piece is Circle circle) snapPoints.Add(circle.Center);
            else if (piece is Arc arc) snapPoints.Add(arc.Center);
            break;
        }
      }
    }
  }

  /// <summary>The kind of a polyline segment.</summary>
  public enum SegmentType
  {
    Line = 0,
    Arc = 1,
    Coincident = 2,
    Point = 3,
    Empty = 4,
  }

  public partial class Polyline
  {
    /// <summary>The area enclosed by the polyline (arc segments included), as if it were closed.</summary>
    public double Area
    {
      get
      {
        double area = 0;
        for (int i = 0; i < m_v.Count; i++)
        {
          Point2d a = m_v[i].P, b = m_v[(i + 1) % m_v.Count].P;
          area += (a.X * b.Y - b.X * a.Y) / 2;
          double bulge = m_closed || i < m_v.Count - 1 ? m_v[i].Bulge : 0;
          if (bulge != 0)
          {
            // the circular segment between the chord and the arc
            double chord = a.GetDistanceTo(b), sweep = 4 * Math.Atan(bulge), radius = chord / (2 * Math.Sin(Math.Abs(sweep) / 2));
            area += Math.Sign(bulge) * radius * radius * (Math.Abs(sweep) - Math.Sin(Math.Abs(sweep))) / 2;
          }
        }

        return Math.Abs(area);
      }
    }

    public SegmentType GetSegmentType(int index)
    {
      if (index < 0 || index >= NumberOfSegments) return SegmentType.Empty;
      if (m_v.Count == 1) return SegmentType.Point;
      if (m_v[index].P.IsEqualTo(m_v[(index + 1) % m_v.Count].P)) return SegmentType.Coincident;
      return m_v[index].Bulge == 0 ? SegmentType.Line : SegmentType.Arc;
    }

    /// <summary>Reverses the vertex order; each segment keeps its arc (bulges change sign and move to the other end).</summary>
    public override void ReverseCurve()
    {
      int n = m_v.Count;
      if (n < 2) return;
      double[] bulges = new double[n];
      for (int i = 0; i < n; i++)
      {
        int segment = m_closed ? (2 * n - 2 - i) % n : n - 2 - i;
        bulges[i] = segment >= 0 ? -m_v[segment].Bulge : 0;
      }

      m_v.Reverse();
      for (int i = 0; i < n; i++) m_v[i].Bulge = bulges[i];
    }
  }

  public partial class Polyline3d
  {
    public override void ReverseCurve() => m_vertices.Reverse();
  }

  public partial class Circle
  {
    public double Circumference => 2 * Math.PI * Radius;

    public double Area => Math.PI * Radius * Radius;
  }

  public partial class DrawOrderTable
  {
    /// <summary>The sort handle of an entity of the block: later in the drawing order gives a larger value.</summary>
    public Handle GetSortHandle(ObjectId id) => new Handle(Order.IndexOf(id) + 1);
  }
}
