// Stand-in for the members of Teigha.DatabaseServices.MText (ODA Teigha .NET API); not the real product.
using System;
using System.Linq;
using System.Text;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>
  /// Multiline text held as plain properties. Its box: the given width (else the longest line at one text height per
  /// character), one text height per line plus 5/3 of a height times the spacing factor between lines, placed on the
  /// location by the attachment point and turned by the rotation.
  /// </summary>
  public partial class MText
  {
    /// <summary>The format code that sets the width factor of the characters after it (ends with ';').</summary>
    public static readonly string WidthChange = "\\W";

    string m_textStyleName = "Standard";

    public MText() { }

    public Point3d Location { get; set; } = Point3d.Origin;

    public double TextHeight { get; set; } = 2.5;

    public string Contents { get; set; } = "";

    public AttachmentPoint Attachment { get; set; } = AttachmentPoint.TopLeft;

    /// <summary>Radians, counter-clockwise from the X axis.</summary>
    public double Rotation { get; set; }

    public double Width { get; set; }

    public double LineSpacingFactor { get; set; } = 1.0;

    public LineSpacingStyle LineSpacingStyle { get; set; } = LineSpacingStyle.AtLeast;

    public bool BackgroundFill { get; set; }

    public Color BackgroundFillColor { get; set; } = Color.FromColorIndex(ColorMethod.ByAci, 7);

    public double BackgroundScaleFactor { get; set; } = 1.5;

    public bool UseBackgroundColor { get; set; }

    public string TextStyleName => m_textStyleName;

    public ObjectId TextStyleId
    {
      get => (Database?.TextStyleTableId.Object as TextStyleTable)?.Find(m_textStyleName) ?? ObjectId.Null;
      set => m_textStyleName = ((TextStyleTableRecord)value.Object).Name;
    }

    /// <summary>The contents without format codes; a paragraph break (\P) becomes a line break.</summary>
    public string Text
    {
      get
      {
        var text = new StringBuilder();
        string s = Contents ?? "";
        for (int i = 0; i < s.Length; i++)
        {
          char c = s[i];
          if (c == '{' || c == '}') continue;
          if (c != '\\' || i + 1 == s.Length) { text.Append(c); continue; }
          char code = s[++i];
          if (code == 'P') text.Append("\r\n");
          else if (code == '~') text.Append('\u00A0');
          else if (code == '\\' || code == '{' || code == '}') text.Append(code);
          else if ("LlOoKk".IndexOf(code) < 0)
          {
            int end = s.IndexOf(';', i);
            i = end < 0 ? s.Length : end;
          }
        }
        return text.ToString();
      }
    }

    /// <summary>The corners of the text's box: top left, top right, bottom left, bottom right.</summary>
    public Point3dCollection GetBoundingPoints()
    {
      // The box is estimated from character counts and a fixed line pitch, unlike Teigha, which
      // measures the text with the style's font.
      string[] lines = Text.Split(new[] { "\r\n" }, StringSplitOptions.None);
      double width = Width;
      if (width <= 0)
        foreach (string line in lines) width = Math.Max(width, line.Length * TextHeight);
      double height = TextHeight + (lines.Length - 1) * TextHeight * 5.0 / 3.0 * LineSpacingFactor;

      int a = (int)Attachment - 1;
      double left = a % 3 == 0 ? 0 : a % 3 == 1 ? -width / 2 : -width;
      double top = a / 3 == 0 ? 0 : a / 3 == 1 ? height / 2 : height;
      Matrix3d place = Matrix3d.Displacement(Location.GetAsVector()) * Matrix3d.Rotation(Rotation, Vector3d.ZAxis, Point3d.Origin);
      return new Point3dCollection(new[]
      {
        new Point3d(left, top, 0), new Point3d(left + width, top, 0),
        new Point3d(left, top - height, 0), new Point3d(left + width, top - height, 0),
      }.Select(p => p.TransformBy(place)).ToArray());
    }

    public override Extents3d GeometricExtents
    {
      get
      {
        var extents = new Extents3d();
        foreach (Point3d p in GetBoundingPoints()) extents.AddPoint(p);
        return extents;
      }
    }

    /// <summary>Moves the location, turns the text and scales its height and width by the matrix's scale in X.</summary>
    public override void TransformBy(Matrix3d transform)
    {
      Vector3d direction = new Vector3d(Math.Cos(Rotation), Math.Sin(Rotation), 0).TransformBy(transform);
      Location = Location.TransformBy(transform);
      Rotation = Vector3d.XAxis.GetAngleTo(direction, Vector3d.ZAxis);
      TextHeight *= direction.Length;
      Width *= direction.Length;
    }
  }
}
