// Stand-in for Teigha.GraphicsInterface.FontDescriptor (ODA Teigha .NET API); not the real product.
namespace Teigha.GraphicsInterface
{
  /// <summary>A TrueType font: type face, bold, italic, character set and pitch/family.</summary>
  public partial struct FontDescriptor
  {
    public FontDescriptor(string typeFace, bool bold, bool italic, int characterSet, int pitchAndFamily)
    {
      TypeFace = typeFace;
      Bold = bold;
      Italic = italic;
      CharacterSet = characterSet;
      PitchAndFamily = pitchAndFamily;
    }

    public string TypeFace { get; }
    public bool Bold { get; }
    public bool Italic { get; }
    public int CharacterSet { get; }
    public int PitchAndFamily { get; }
  }
}
