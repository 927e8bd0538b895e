// Stand-in for Teigha.DatabaseServices.Polyline2d (ODA Teigha .NET API); not the real product.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>
  /// A 2D polyline whose vertices (Vertex2d) are database objects it owns; vertices appended before the polyline is in a
  /// database become resident with it. Enumerating gives the vertex ids.
  /// </summary>
  public partial class Polyline2d : Curve, IEnumerable<ObjectId>
  {
    readonly List<Vertex2d> m_vertices = new List<Vertex2d>();
    readonly List<ObjectId> m_ids = new List<ObjectId>();
    bool m_closed;

    public Polyline2d() { }

    public override bool Closed { get => m_closed; set => m_closed = value; }
    public Poly2dType PolyType { get; set; }
    public double Elevation { get; set; }
    public Vector3d Normal { get; set; } = Vector3d.ZAxis;
    public double Thickness { get; set; }
    public double DefaultStartWidth { get; set; }
    public double DefaultEndWidth { get; set; }
    public bool LinetypeGenerationOn { get; set; }

    public ObjectId AppendVertex(Vertex2d vertexToAdd)
    {
      m_vertices.Add(vertexToAdd);
      return Resident();
    }

    /// <summary>Makes pending vertices resident once the polyline is; the id of the last vertex.</summary>
    ObjectId Resident()
    {
      if (Database == null) return ObjectId.Null;
      while (m_ids.Count < m_vertices.Count) m_ids.Add(Database.AddDBObject(m_vertices[m_ids.Count], ObjectId));
      return m_ids[m_ids.Count - 1];
    }

    List<Vertex2d> Live => m_vertices.Where(v => !v.IsErased).ToList();

    public Point3d VertexPosition(Vertex2d vertex) => new Point3d(vertex.Position.X, vertex.Position.Y, Elevation);

    public override Curve3d GetGeCurve()
    {
      var v = Live;
      int n = v.Count < 2 ? 0 : m_closed ? v.Count : v.Count - 1;
      return new CompositeCurve3d(Enumerable.Range(0, n).Select(i => Polyline.Segment(VertexPosition(v[i]), VertexPosition(v[(i + 1) % v.Count]), v[i].Bulge)).ToArray());
    }

    public override void TransformBy(Matrix3d transform)
    {
      bool flip = (transform * Vector3d.XAxis).CrossProduct(transform * Vector3d.YAxis).Z < 0;
      foreach (Vertex2d v in m_vertices)
      {
        v.Position = transform * VertexPosition(v);
        if (flip) v.Bulge = -v.Bulge;
      }
      if (m_vertices.Count > 0) Elevation = m_vertices[0].Position.Z;
    }

    public override void Explode(DBObjectCollection entitySet)
    {
      var lw = new Polyline { Elevation = Elevation, Closed = m_closed };
      var v = Live;
      for (int i = 0; i < v.Count; i++) lw.AddVertexAt(i, new Point2d(v[i].Position.X, v[i].Position.Y), v[i].Bulge, 0, 0);
      lw.Explode(entitySet);
      foreach (DBObject o in entitySet) CopyProps((Entity)o);
    }

    public IEnumerator<ObjectId> GetEnumerator()
    {
      Resident();
      return m_ids.Where(id => !id.IsErased).ToList().GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
