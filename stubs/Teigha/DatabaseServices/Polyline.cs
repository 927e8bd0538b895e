// Stand-in for Teigha.DatabaseServices.Polyline (ODA Teigha .NET API); not the real product.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
  /// <summary>
  /// A lightweight polyline: 2D vertices at an elevation, each with the bulge (tan of a quarter of the included angle,
  /// positive counter-clockwise) and widths of the segment that starts there. Parameter i + s lies on segment i.
  /// </summary>
  public partial class Polyline : Curve
  {
    sealed class V
    {
      public Point2d P; public double Bulge, StartWidth, EndWidth;
      public V Copy() => (V)MemberwiseClone();
    }

    List<V> m_v = new List<V>();
    bool m_closed;

    public Polyline() { }

    public int NumberOfVertices => m_v.Count;
    public override bool Closed { get => m_closed; set => m_closed = value; }
    public double Elevation { get; set; }
    public Vector3d Normal { get; set; } = Vector3d.ZAxis;
    public double Thickness { get; set; }
    public bool Plinegen { get; set; }
    public bool HasBulges => m_v.Any(v => v.Bulge != 0);

    /// <summary>The common width of all segments (-1 when they differ); setting it sets every width.</summary>
    public double ConstantWidth
    {
      get
      {
        if (m_v.Count == 0) return 0;
        double w = m_v[0].StartWidth;
        return m_v.All(v => v.StartWidth == w && v.EndWidth == w) ? w : -1;
      }
      set { foreach (V v in m_v) v.StartWidth = v.EndWidth = value; }
    }

    public int NumberOfSegments => m_v.Count < 2 ? 0 : m_closed ? m_v.Count : m_v.Count - 1;

    public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth) =>
      m_v.Insert(index, new V { P = pt, Bulge = bulge, StartWidth = startWidth, EndWidth = endWidth });

    public void RemoveVertexAt(int index) => m_v.RemoveAt(index);

    /// <summary>Removes the vertices, or (reuse) all but the first numVerts.</summary>
    public void Reset(bool reuse, int numVerts)
    {
      if (reuse) { if (numVerts < m_v.Count) m_v.RemoveRange(numVerts, m_v.Count - numVerts); }
      else m_v.Clear();
    }

    public Point2d GetPoint2dAt(int index) => m_v[index].P;
    /// <summary>
    /// The point is taken as (X, Y, Elevation) and Normal is disregarded; Teigha maps the vertex
    /// from the polyline's own coordinate system to world coordinates, which differs whenever
    /// Normal is not the Z axis.
    /// </summary>
    public Point3d GetPoint3dAt(int index) => new Point3d(m_v[index].P.X, m_v[index].P.Y, Elevation);
    public void SetPointAt(int index, Point2d pt) => m_v[index].P = pt;
    public double GetBulgeAt(int index) => m_v[index].Bulge;
    public void SetBulgeAt(int index, double bulge) => m_v[index].Bulge = bulge;
    public double GetStartWidthAt(int index) => m_v[index].StartWidth;
    public double GetEndWidthAt(int index) => m_v[index].EndWidth;
    public void SetStartWidthAt(int index, double startWidth) => m_v[index].StartWidth = startWidth;
    public void SetEndWidthAt(int index, double endWidth) => m_v[index].EndWidth = endWidth;

    Point3d P3(int i) => GetPoint3dAt(i % m_v.Count);

    public LineSegment3d GetLineSegmentAt(int index) => new LineSegment3d(P3(index), P3(index + 1));

    public CircularArc3d GetArcSegmentAt(int index) => (CircularArc3d)Segment(P3(index), P3(index + 1), m_v[index].Bulge);

    /// <summary>The segment from p1 to p2 with a bulge: a line, or the arc counter-clockwise (bulge &gt; 0) or clockwise.</summary>
    internal static Curve3d Segment(Point3d p1, Point3d p2, double bulge)
    {
      if (Math.Abs(bulge) < 1e-12) return new LineSegment3d(p1, p2);
      Vector3d chord = p2 - p1;
      double len = chord.Length;
      Vector3d left = new Vector3d(-chord.Y, chord.X, 0) / len;
      Point3d mid = p1 + chord / 2;
      Point3d center = mid + left * (len * (1 - bulge * bulge) / (4 * bulge));
      double sweep = 4 * Math.Atan(Math.Abs(bulge));
      return new CircularArc3d(center, bulge > 0 ? Vector3d.ZAxis : -Vector3d.ZAxis, (p1 - center).GetNormal(), center.DistanceTo(p1), 0, sweep);
    }

    internal Curve3d[] Segments() => Enumerable.Range(0, NumberOfSegments).Select(i => Segment(P3(i), P3(i + 1), m_v[i].Bulge)).ToArray();

    public override Curve3d GetGeCurve()
    {
      Curve3d[] segs = Segments();
      if (segs.Length == 0) throw new Teigha.Runtime.Exception(ErrorStatus.InvalidInput, "The polyline has fewer than two vertices");
      return new CompositeCurve3d(segs);
    }

    public double Length => Segments().Sum(s => s.GetLength(s.StartParam, s.EndParam, 0));

    public override Extents3d GeometricExtents
    {
      get
      {
        if (m_v.Count == 0) throw new Teigha.Runtime.Exception(ErrorStatus.InvalidExtents);
        if (m_v.Count == 1) return new Extents3d(P3(0), P3(0));
        return base.GeometricExtents;
      }
    }

    public override void Explode(DBObjectCollection entitySet)
    {
      foreach (Curve3d s in Segments())
      {
        if (s is CircularArc3d a)
        {
          bool ccw = a.Normal.Z > 0;
          Point3d from = ccw ? a.StartPoint : a.EndPoint, to = ccw ? a.EndPoint : a.StartPoint;
          var arc = new Arc { Center = a.Center, Radius = a.Radius };
          arc.StartAngle = Math.Atan2(from.Y - a.Center.Y, from.X - a.Center.X);
          arc.EndAngle = Math.Atan2(to.Y - a.Center.Y, to.X - a.Center.X);
          entitySet.Add(CopyProps(arc));
        }
        else entitySet.Add(CopyProps(new Line(s.StartPoint, s.EndPoint)));
      }
    }

    /// <summary>
    /// Only the vertex points, the elevation and, for a mirroring transform, the bulge signs change
    /// here; Normal and the segment widths are kept, whereas in Teigha a scaling transform also
    /// scales the widths and the normal is transformed with the polyline.
    /// </summary>
    public override void TransformBy(Matrix3d transform)
    {
      Vector3d x = transform * Vector3d.XAxis, y = transform * Vector3d.YAxis;
      bool flip = x.CrossProduct(y).Z < 0;
      double? elevation = null;
      foreach (V v in m_v)
      {
        Point3d p = transform * new Point3d(v.P.X, v.P.Y, Elevation);
        v.P = new Point2d(p.X, p.Y);
        elevation = elevation ?? p.Z;
        if (flip) v.Bulge = -v.Bulge;
      }
      Elevation = elevation ?? Elevation;
    }

    /// <summary>The part between two parameters (vertex index + fraction), as a polyline.</summary>
    internal override Curve Piece(double fromParam, double toParam)
    {
      var piece = CopyProps(new Polyline { Elevation = Elevation, Normal = Normal, Thickness = Thickness, Plinegen = Plinegen });
      int i0 = (int)Math.Floor(fromParam), i1 = (int)Math.Ceiling(toParam);
      var geo = GetGeCurve();
      double t = fromParam;
      int k = 0;
      while (t < toParam - 1e-12)
      {
        int seg = Math.Min((int)Math.Floor(t + 1e-12), NumberOfSegments - 1);
        double next = Math.Min(seg + 1, toParam);
        double frac = next - t;
        Point3d p = geo.EvaluatePoint(t);
        double b = Math.Tan(Math.Atan(m_v[seg].Bulge) * frac);
        piece.AddVertexAt(k++, new Point2d(p.X, p.Y), b, m_v[seg].StartWidth, m_v[seg].EndWidth);
        t = next;
      }
      Point3d end = geo.EvaluatePoint(toParam);
      piece.AddVertexAt(k, new Point2d(end.X, end.Y), 0, 0, 0);
      return piece;
    }

    public override object Clone()
    {
      var copy = (Polyline)base.Clone();
      copy.m_v = m_v.Select(v => v.Copy()).ToList();
      return copy;
    }
  }
}
