// Stand-in for Teigha.DatabaseServices.Polyline3d (ODA Teigha .NET API); not the real product.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>A 3D polyline of straight segments; its vertices (PolylineVertex3d) are database objects it owns.</summary>
  public partial class Polyline3d : Curve, IEnumerable<ObjectId>
  {
    readonly List<PolylineVertex3d> m_vertices = new List<PolylineVertex3d>();
    readonly List<ObjectId> m_ids = new List<ObjectId>();
    bool m_closed;

    public Polyline3d() { }

    public override bool Closed { get => m_closed; set => m_closed = value; }
    public Poly3dType PolyType { get; set; }

    public ObjectId AppendVertex(PolylineVertex3d vertexToAdd)
    {
      m_vertices.Add(vertexToAdd);
      return Resident();
    }

    ObjectId Resident()
    {
      if (Database == null) return ObjectId.Null;
      while (m_ids.Count < m_vertices.Count) m_ids.Add(Database.AddDBObject(m_vertices[m_ids.Count], ObjectId));
      return m_ids[m_ids.Count - 1];
    }

    public override Curve3d GetGeCurve()
    {
      var v = m_vertices.Where(x => !x.IsErased).ToList();
      int n = v.Count < 2 ? 0 : m_closed ? v.Count : v.Count - 1;
      return new CompositeCurve3d(Enumerable.Range(0, n).Select(i => (Curve3d)new LineSegment3d(v[i].Position, v[(i + 1) % v.Count].Position)).ToArray());
    }

    public override void TransformBy(Matrix3d transform)
    {
      foreach (PolylineVertex3d v in m_vertices) v.TransformBy(transform);
    }

    public override void Explode(DBObjectCollection entitySet)
    {
      foreach (Curve3d s in ((CompositeCurve3d)GetGeCurve()).GetCurves()) entitySet.Add(CopyProps(new Line(s.StartPoint, s.EndPoint)));
    }

    public IEnumerator<ObjectId> GetEnumerator()
    {
      Resident();
      return m_ids.Where(id => !id.IsErased).ToList().GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
