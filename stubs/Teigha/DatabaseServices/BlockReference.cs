// Stand-in for Teigha.DatabaseServices.BlockReference (ODA Teigha .NET API); not the real product.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>An insert of a block (INSERT) and its attributes.</summary>
  public partial class BlockReference : Entity
  {
    AttributeCollection m_attributes;

    public BlockReference(Point3d position, ObjectId blockTableRecord)
    {
      Position = position;
      BlockTableRecord = blockTableRecord;
    }

    public Point3d Position { get; set; }

    public ObjectId BlockTableRecord { get; set; }

    public AttributeCollection AttributeCollection => m_attributes ?? (m_attributes = new AttributeCollection(this));
  }
}
