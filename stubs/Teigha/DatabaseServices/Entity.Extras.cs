// Stand-in for Teigha.DatabaseServices.Entity (ODA Teigha .NET API); not the real product.
using System;
using System.Collections.Generic;
using Teigha.Colors;
using Teigha.Geometry;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
  public abstract partial class Entity
  {
    readonly List<ObjectId> m_reactors = new List<ObjectId>();

    public double LinetypeScale { get; set; } = 1.0;

    public Transparency Transparency { get; set; } = new Transparency(TransparencyMethod.ByLayer);

    public EntityColor EntityColor => Color.EntityColor;

    /// <summary>The entity's coordinate system (world for the stand-in's entities unless a kind says otherwise).</summary>
    public virtual Matrix3d Ecs => Matrix3d.Identity;

    /// <summary>GeometricExtents, or null for an entity that has none.</summary>
    public Extents3d? Bounds
    {
      get
      {
        try { return GeometricExtents; }
        catch (Teigha.Runtime.Exception) { return null; }
      }
    }

    /// <summary>Takes the current layer and linetype of the database (and, for a dimension, the current dimension style).</summary>
    public void SetDatabaseDefaults(Database db)
    {
      if (db == null) return;
      if (!db.Clayer.IsNull) Layer = ((LayerTableRecord)db.Clayer.Object).Name;
      if (!db.Celtype.IsNull) Linetype = ((LinetypeTableRecord)db.Celtype.Object).Name;
      if (this is Dimension dimension) dimension.DimensionStyle = db.Dimstyle;
    }

    /// <summary>Puts the entity's parts (not database-resident) into entitySet.</summary>
    public virtual void Explode(DBObjectCollection entitySet) => throw new Teigha.Runtime.Exception(ErrorStatus.NotApplicable);

    public ObjectIdCollection GetPersistentReactorIds() => new ObjectIdCollection(m_reactors.ToArray());

    public void AddPersistentReactor(ObjectId id) { if (!m_reactors.Contains(id)) m_reactors.Add(id); }

    public void RemovePersistentReactor(ObjectId id) => m_reactors.Remove(id);

    /// <summary>
    /// Adds to points where this entity and the other cross in the XY plane. Curves are intersected directly; any other
    /// entity through the curves it explodes into. ExtendThis/ExtendArgument/ExtendBoth treat lines and arcs as unbounded.
    /// </summary>
    public void IntersectWith(Entity entityPointer, Intersect intersectType, Point3dCollection points, IntPtr thisGraphicSystemMarker, IntPtr otherGraphicSystemMarker)
    {
      foreach (Curve3d a in GeCurves(this, intersectType == Intersect.ExtendThis || intersectType == Intersect.ExtendBoth))
      {
        foreach (Curve3d b in GeCurves(entityPointer, intersectType == Intersect.ExtendArgument || intersectType == Intersect.ExtendBoth))
        {
          var x = new CurveCurveIntersector3d(a, b, Vector3d.ZAxis);
          for (int i = 0; i < x.NumberOfIntersectionPoints; i++)
          {
            Point3d p = x.GetIntersectionPoint(i);
            bool known = false;
            foreach (Point3d q in points) known |= q.IsEqualTo(p);
            if (!known) points.Add(p);
          }
        }
      }
    }

    static IEnumerable<Curve3d> GeCurves(Entity entity, bool extend)
    {
      if (entity is Curve curve)
      {
        Curve3d c = curve.GetGeCurve();
        if (c is CompositeCurve3d composite) { foreach (Curve3d part in composite.GetCurves()) yield return part; yield break; }
        if (extend && c is LineSegment3d seg) yield return new Line3d(seg.StartPoint, seg.EndPoint);
        else if (extend && c is CircularArc3d arc) yield return new CircularArc3d(arc.Center, arc.Normal, arc.Radius);
        else yield return c;
        yield break;
      }
      var parts = new DBObjectCollection();
      try { entity.Explode(parts); }
      catch (Teigha.Runtime.Exception) { yield break; }
      foreach (DBObject part in parts)
        if (part is Entity e)
          foreach (Curve3d c in GeCurves(e, extend)) yield return c;
    }
  }
}
