// Stand-in for Teigha.DatabaseServices.Database (ODA Teigha .NET API); not the real product.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  public enum MeasurementValue
  {
    English = 0,
    Metric = 1,
  }

  /// <summary>
  /// Header variables as plain properties, and the standard dictionaries and current records, which are made on first
  /// use when the drawing does not have them yet.
  /// </summary>
  public sealed partial class Database
  {
    internal sealed partial class Store
    {
      internal string Filename = "";
      internal ObjectId Clayer, Celtype, Textstyle, Dimstyle, MLeaderstyle, CurrentViewport, UcsBase;
      internal int Lunits = 2, Aunits, Luprec = 4;
      internal ScaleUnits Insunits = ScaleUnits.Millimeter;
      internal MeasurementValue Measurement = MeasurementValue.Metric;
      internal double Ltscale = 1, Textsize = 2.5, Elevation, Pelevation;
      internal bool LineWeightDisplay, Visretain = true, Plinegen, TileMode = true;
      internal Vector3d Ucsxdir = Vector3d.XAxis, Ucsydir = Vector3d.YAxis, Pucsxdir = Vector3d.XAxis, Pucsydir = Vector3d.YAxis;
      internal Point3d Extmin = new Point3d(1e20, 1e20, 1e20), Extmax = new Point3d(-1e20, -1e20, -1e20);
    }

    public string Filename { get => m_store.Filename; internal set => m_store.Filename = value; }

    public int Lunits { get => m_store.Lunits; set => m_store.Lunits = value; }
    public int Aunits { get => m_store.Aunits; set => m_store.Aunits = value; }
    public ScaleUnits Insunits { get => m_store.Insunits; set => m_store.Insunits = value; }
    public MeasurementValue Measurement { get => m_store.Measurement; set => m_store.Measurement = value; }
    public double Ltscale { get => m_store.Ltscale; set => m_store.Ltscale = value; }
    public double Textsize { get => m_store.Textsize; set => m_store.Textsize = value; }
    public double Elevation { get => m_store.Elevation; set => m_store.Elevation = value; }
    public double Pelevation { get => m_store.Pelevation; set => m_store.Pelevation = value; }
    public bool LineWeightDisplay { get => m_store.LineWeightDisplay; set => m_store.LineWeightDisplay = value; }
    public bool Visretain { get => m_store.Visretain; set => m_store.Visretain = value; }
    public bool Plinegen { get => m_store.Plinegen; set => m_store.Plinegen = value; }
    public bool TileMode { get => m_store.TileMode; set => m_store.TileMode = value; }
    public Vector3d Ucsxdir => m_store.Ucsxdir;
    public Vector3d Ucsydir => m_store.Ucsydir;
    public Vector3d Pucsxdir => m_store.Pucsxdir;
    public Vector3d Pucsydir => m_store.Pucsydir;
    public ObjectId UcsBase { get => m_store.UcsBase; set => m_store.UcsBase = value; }

    /// <summary>The extents of model space (recomputed from its entities).</summary>
    public Point3d Extmin { get { UpdateExtents(); return m_store.Extmin; } }
    public Point3d Extmax { get { UpdateExtents(); return m_store.Extmax; } }

    /// <summary>
    /// In Teigha, Extmin and Extmax return the stored header values, which change only when the
    /// extents are updated; this stub recomputes them on each read from the bounds of the
    /// model-space entities. When no entity has bounds, the last values stay. A new drawing
    /// therefore reads a minimum of (1e20, 1e20, 1e20) above a maximum of (-1e20, -1e20, -1e20),
    /// which is why ThumbnailBitmap tests min.X &lt;= max.X.
    /// </summary>
    void UpdateExtents()
    {
      Extents3d? all = null;
      var space = (BlockTableRecord)((BlockTable)BlockTableId.Object)[BlockTableRecord.ModelSpace].Object;
      foreach (ObjectId id in space)
      {
        Extents3d? e = (id.Object as Entity)?.Bounds;
        if (!e.HasValue) continue;
        if (all == null) all = e;
        else { var a = all.Value; a.AddExtents(e.Value); all = a; }
      }
      if (all.HasValue) { m_store.Extmin = all.Value.MinPoint; m_store.Extmax = all.Value.MaxPoint; }
    }

    public ObjectId Clayer
    {
      get => Current(ref m_store.Clayer, LayerTableId, "0", () => new LayerTableRecord { Name = "0" });
      set => m_store.Clayer = value;
    }

    public ObjectId Celtype
    {
      get => Current(ref m_store.Celtype, LinetypeTableId, "ByLayer", () => new LinetypeTableRecord { Name = "ByLayer" });
      set => m_store.Celtype = value;
    }

    public ObjectId Textstyle
    {
      get => Current(ref m_store.Textstyle, TextStyleTableId, "Standard", () => new TextStyleTableRecord { Name = "Standard" });
      set => m_store.Textstyle = value;
    }

    public ObjectId Dimstyle
    {
      get => Current(ref m_store.Dimstyle, DimStyleTableId, "Standard", () => new DimStyleTableRecord { Name = "Standard" });
      set => m_store.Dimstyle = value;
    }

    public ObjectId CurrentViewportTableRecordId =>
      Current(ref m_store.CurrentViewport, ViewportTableId, "*Active", () => new ViewportTableRecord { Name = "*Active", Height = 297, Width = 420 });

    public ObjectId MLeaderstyle
    {
      get
      {
        if (!m_store.MLeaderstyle.IsNull && !m_store.MLeaderstyle.IsErased) return m_store.MLeaderstyle;
        var dict = (DBDictionary)MLeaderStyleDictionaryId.Object;
        if (!dict.Contains("Standard")) dict.SetAt("Standard", new MLeaderStyle { Name = "Standard" });
        return m_store.MLeaderstyle = dict.GetAt("Standard");
      }
      set => m_store.MLeaderstyle = value;
    }

    /// <summary>The current record of a table: the one set, or the named default (made when missing).</summary>
    ObjectId Current(ref ObjectId current, ObjectId tableId, string defaultName, Func<SymbolTableRecord> make)
    {
      if (!current.IsNull && !current.IsErased) return current;
      var table = (SymbolTable)tableId.Object;
      current = table.Has(defaultName) ? table[defaultName] : table.Add(make());
      return current;
    }

    public ObjectId GroupDictionaryId => NamedDictionary("ACAD_GROUP");
    public ObjectId MLeaderStyleDictionaryId => NamedDictionary("ACAD_MLEADERSTYLE");
    public ObjectId MaterialDictionaryId => NamedDictionary("ACAD_MATERIAL");

    /// <summary>The layouts: Model (for model space) and Layout1 (for paper space) are made with the dictionary.</summary>
    public ObjectId LayoutDictionaryId
    {
      get
      {
        var nod = (DBDictionary)NamedObjectsDictionaryId.Object;
        if (nod.Contains("ACAD_LAYOUT")) return nod.GetAt("ACAD_LAYOUT");
        ObjectId id = NamedDictionary("ACAD_LAYOUT");
        var dict = (DBDictionary)id.Object;
        var blocks = (BlockTable)BlockTableId.Object;
        var model = new Layout { LayoutName = "Model", TabOrder = 0, ModelType = true };
        dict.SetAt("Model", model);
        model.BlockTableRecordId = blocks[BlockTableRecord.ModelSpace];
        var paper = new Layout { LayoutName = "Layout1", TabOrder = 1 };
        dict.SetAt("Layout1", paper);
        paper.BlockTableRecordId = blocks[BlockTableRecord.PaperSpace];
        return id;
      }
    }

    ObjectId NamedDictionary(string key)
    {
      var nod = (DBDictionary)NamedObjectsDictionaryId.Object;
      return nod.Contains(key) ? nod.GetAt(key) : nod.SetAt(key, new DBDictionary());
    }

    public DimStyleTableRecord GetDimstyleData()
    {
      var copy = new DimStyleTableRecord();
      copy.CopyFrom((DimStyleTableRecord)Dimstyle.Object);
      return copy;
    }

    public void SetDimstyleData(DimStyleTableRecord style) => ((DimStyleTableRecord)Dimstyle.Object).CopyFrom(style);
  }
}
