// Stand-in for Teigha.DatabaseServices.BlockReference (ODA Teigha .NET API); not the real product.
using System;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>An insert of a block at a position, scaled and rotated about the Z axis; its attributes are objects it owns.</summary>
  public partial class BlockReference : Entity
  {
    public BlockReference(Point3d position, ObjectId blockTableRecord)
    {
      Position = position;
      BlockTableRecord = blockTableRecord;
      AttributeCollection = new AttributeCollection(this);
    }

    public Point3d Position { get; set; }
    public ObjectId BlockTableRecord { get; set; }
    public double Rotation { get; set; }
    public Scale3d ScaleFactors { get; set; } = new Scale3d(1);
    public AttributeCollection AttributeCollection { get; private set; }

    public string Name => BlockTableRecord.IsNull ? "" : ((BlockTableRecord)BlockTableRecord.Object).Name;
    public string BlockName => Name;

    BlockTableRecord Block => (BlockTableRecord)BlockTableRecord.Object;

    /// <summary>Block coordinates to world: scale, rotate, then move the block origin to the position.</summary>
    public Matrix3d BlockTransform
    {
      get
      {
        var s = ScaleFactors;
        var scale = new Matrix3d(new double[] { s.X, 0, 0, 0, 0, s.Y, 0, 0, 0, 0, s.Z, 0, 0, 0, 0, 1 });
        return Matrix3d.Displacement(Position.GetAsVector()) * Matrix3d.Rotation(Rotation, Vector3d.ZAxis, Point3d.Origin) * scale
          * Matrix3d.Displacement(-Block.Origin.GetAsVector());
      }
    }

    public override Extents3d GeometricExtents
    {
      get
      {
        Extents3d? all = null;
        // Attribute references in AttributeCollection are not added to this box, unlike Teigha,
        // where the attributes of a block reference count toward its extents.
        foreach (ObjectId id in Block)
        {
          Extents3d? e = (id.Object as Entity)?.Bounds;
          if (!e.HasValue || id.Object is AttributeDefinition) continue;
          var t = e.Value;
          t.TransformBy(BlockTransform);
          if (all == null) all = t; else { var a = all.Value; a.AddExtents(t); all = a; }
        }
        return all ?? throw new Teigha.Runtime.Exception(Teigha.Runtime.ErrorStatus.InvalidExtents);
      }
    }

    public Extents3d GeometryExtentsBestFit() => GeometricExtents;

    public override void TransformBy(Matrix3d transform)
    {
      Vector3d x = transform * new Vector3d(Math.Cos(Rotation), Math.Sin(Rotation), 0);
      Position = transform * Position;
      Rotation = Math.Atan2(x.Y, x.X);
      double f = x.Length;
      ScaleFactors = new Scale3d(ScaleFactors.X * f, ScaleFactors.Y * f, ScaleFactors.Z * f);
      foreach (ObjectId id in AttributeCollection) ((Entity)id.Object).TransformBy(transform);
    }

    /// <summary>Copies of the block's entities placed by the block transform (attribute definitions included).</summary>
    public override void Explode(DBObjectCollection entitySet)
    {
      foreach (ObjectId id in Block)
      {
        var copy = (Entity)((Entity)id.Object).Clone();
        copy.TransformBy(BlockTransform);
        if (copy.Layer == "0") copy.Layer = Layer;
        entitySet.Add(copy);
      }
    }

    public override object Clone()
    {
      var copy = (BlockReference)base.Clone();
      copy.AttributeCollection = new AttributeCollection(copy);
      return copy;
    }
  }
}
