// Stand-in for Teigha.DatabaseServices.DBText (ODA Teigha .NET API); not the real product.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>
  /// Single-line text. Its box: one text height tall and, per character, 0.8 of a height times the width factor wide,
  /// from the position, turned by the rotation (radians).
  /// </summary>
  public partial class DBText : Entity
  {
    string m_textStyleName = "Standard";

    public DBText() { }

    public Point3d Position { get; set; }
    public Point3d AlignmentPoint { get; set; }
    public double Height { get; set; } = 2.5;
    public double Rotation { get; set; }
    public double Oblique { get; set; }
    public double WidthFactor { get; set; } = 1.0;
    public string TextString { get; set; } = "";
    public AttachmentPoint Justify { get; set; } = AttachmentPoint.BaseLeft;
    public Vector3d Normal { get; set; } = Vector3d.ZAxis;

    public string TextStyleName => m_textStyleName;

    public ObjectId TextStyleId
    {
      get => (Database?.TextStyleTableId.Object as TextStyleTable)?.Find(m_textStyleName) ?? ObjectId.Null;
      set => m_textStyleName = ((TextStyleTableRecord)value.Object).Name;
    }

    public override Extents3d GeometricExtents
    {
      get
      {
        double w = Math.Max(1, TextString?.Length ?? 0) * Height * 0.8 * WidthFactor;
        Vector3d x = new Vector3d(Math.Cos(Rotation), Math.Sin(Rotation), 0), y = new Vector3d(-Math.Sin(Rotation), Math.Cos(Rotation), 0);
        var ext = new Extents3d(Position, Position);
        ext.AddPoint(Position + x * w);
        ext.AddPoint(Position + y * Height);
        ext.AddPoint(Position + x * w + y * Height);
        return ext;
      }
    }

    public override void TransformBy(Matrix3d transform)
    {
      Vector3d x = transform * new Vector3d(Math.Cos(Rotation), Math.Sin(Rotation), 0);
      Vector3d y = transform * new Vector3d(-Math.Sin(Rotation), Math.Cos(Rotation), 0);
      Position = transform * Position;
      AlignmentPoint = transform * AlignmentPoint;
      Height *= y.Length;
      Rotation = Math.Atan2(x.Y, x.X);
    }
  }
}
