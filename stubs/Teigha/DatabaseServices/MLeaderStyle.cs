// Stand-in for Teigha.DatabaseServices.MLeaderStyle (ODA Teigha .NET API); not the real product.
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  public enum LeaderType { InVisibleLeader, StraightLeader, SplineLeader }
  public enum ContentType { NoneContent, BlockContent, MTextContent, ToleranceContent }
  public enum AngleConstraint { DegreesAny, Degrees015, Degrees030, Degrees045, Degrees060, Degrees090 = 6, DegreesHorz = 12 }
  public enum TextAttachmentDirection { AttachmentHorizontal, AttachmentVertical }

  /// <summary>A multileader style: its settings as plain properties.</summary>
  public partial class MLeaderStyle : DBObject
  {
    /// <summary>
    /// Setters here store values without the write-open check that the real object makes when it is
    /// in a database.
    /// </summary>
    public string Name { get; set; } = "";
    public LeaderType LeaderLineType { get; set; } = LeaderType.StraightLeader;
    public ObjectId LeaderLineTypeId { get; set; }
    public LineWeight LeaderLineWeight { get; set; } = LineWeight.ByBlock;
    public Color LeaderLineColor { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
    public double Scale { get; set; } = 1;
    public ObjectId ArrowSymbolId { get; set; }
    public double ArrowSize { get; set; } = 4;
    public double BreakSize { get; set; } = 3.75;
    public AngleConstraint FirstSegmentAngleConstraint { get; set; }
    public AngleConstraint SecondSegmentAngleConstraint { get; set; }
    public bool EnableLanding { get; set; } = true;
    public double DoglegLength { get; set; } = 8;
    public ContentType ContentType { get; set; } = ContentType.MTextContent;
    public ObjectId TextStyleId { get; set; }
    public double TextHeight { get; set; } = 4;
    public Color TextColor { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
    public bool EnableFrameText { get; set; }
    public TextAttachmentDirection TextAttachmentDirection { get; set; }
    public double LandingGap { get; set; } = 2;
    public ObjectId BlockId { get; set; }
    public Color BlockColor { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
    public Scale3d BlockScale { get; set; } = new Scale3d(1);
  }
}
