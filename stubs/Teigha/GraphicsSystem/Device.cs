// Stand-in for Teigha.GraphicsSystem.Device (ODA Teigha .NET API); not the real product.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Teigha.GraphicsSystem
{
  /// <summary>
  /// A bitmap device: a size, a background and a palette, with one view. It draws the curves of the block it shows
  /// (each in its colour) into a bitmap of its size.
  /// </summary>
  public partial class Device : Teigha.Runtime.RXObject
  {
    readonly List<View> m_views = new List<View>();
    internal ObjectId BlockId;

    public Device() { m_views.Add(new View(this)); }

    public static Color[] LightPalette => Palette(Color.Black);
    public static Color[] DarkPalette => Palette(Color.White);

    /// <summary>The index palette, colour 7 drawn in the given foreground.</summary>
    static Color[] Palette(Color foreground)
    {
      var p = new Color[256];
      for (int i = 1; i < 256; i++) p[i] = Teigha.Colors.Color.AciPalette(i);
      p[0] = p[7] = foreground;
      return p;
    }

    public Teigha.Runtime.Dictionary Properties { get; } = new Teigha.Runtime.Dictionary("BitPerPixel", "EnableMultithread");

    public Color BackgroundColor { get; set; } = Color.White;
    internal Color[] LogicalPalette { get; private set; } = LightPalette;
    internal int Width { get; private set; } = 100;
    internal int Height { get; private set; } = 100;

    public void SetLogicalPalette(Color[] logicalPalette) => LogicalPalette = logicalPalette;

    public void OnSize(Rectangle outputRect)
    {
      Width = Math.Max(1, outputRect.Width);
      Height = Math.Max(1, outputRect.Height);
    }

    public int NumViews => m_views.Count;
    public View ViewAt(int viewIndex) => m_views[viewIndex];
    public View ActiveView => m_views[0];

    /// <summary>Draws the transient drawables of every view (View.LastFrame); the database graphics are drawn by Render.</summary>
    public void Update()
    {
      foreach (View view in m_views) view.DrawTransients();
    }

    public Bitmap GetSnapshot(Rectangle area)
    {
      OnSize(area);
      return Render();
    }

    /// <summary>The picture: background, then every curve of the shown block.</summary>
    internal Bitmap Render()
    {
      var bitmap = new Bitmap(Width, Height);
      using (Graphics g = Graphics.FromImage(bitmap))
      {
        g.Clear(BackgroundColor);
        if (BlockId.IsNull || BlockId.IsErased) return bitmap;
        View view = ActiveView;
        foreach (ObjectId id in (BlockTableRecord)BlockId.Object)
        {
          if (!(id.Object is Curve curve) || !curve.Visible) continue;
          Curve3d c;
          try { c = curve.GetGeCurve(); } catch (Teigha.Runtime.Exception) { continue; }
          var pts = Enumerable.Range(0, 65).Select(i => view.ToPixel(c.EvaluatePoint(c.StartParam + (c.EndParam - c.StartParam) * i / 64.0))).ToArray();
          using (var pen = new Pen(ColorOf(curve)))
          {
            try { g.DrawLines(pen, pts); } catch (OverflowException) { }
          }
        }
      }
      return bitmap;
    }

    Color ColorOf(Entity entity)
    {
      Teigha.Colors.Color c = entity.Color;
      if (c.IsByLayer && !entity.LayerId.IsNull) c = ((LayerTableRecord)entity.LayerId.Object).Color;
      if (c.IsByColor) return Color.FromArgb(c.Red, c.Green, c.Blue);
      int index = c.ColorIndex > 0 && c.ColorIndex < 256 ? c.ColorIndex : 7;
      return LogicalPalette[index];
    }
  }
}
