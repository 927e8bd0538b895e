// Stand-in for Teigha.DatabaseServices.Database (ODA Teigha .NET API); not the real product.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>
  /// Saving and reading (in the stand-in's own text format, DrawingFile), undo by snapshots, inserting another drawing
  /// as a block, external references, purging, cloning and loading linetypes.
  /// </summary>
  public sealed partial class Database
  {
    internal sealed partial class Store
    {
      internal readonly List<XElement> UndoStack = new List<XElement>();
      internal readonly List<XElement> RedoStack = new List<XElement>();
      internal bool UndoDisabled;
    }

    // ---- files ----

    /// <summary>Reads a drawing written by SaveAs (the stand-in's format, also as the item "Drawing" of a container file; it does not read real DWG files).</summary>
    public void ReadDwgFile(string fileName, FileOpenMode mode, bool allowCPConversion, string password) => Read(fileName);

    public void ReadDwgFile(string fileName, FileOpenMode mode, bool allowCPConversion, string password, bool partialLoad) => Read(fileName);

    public void ReadDwgFile(string fileName, FileShare shareMode, bool allowCPConversion, string password) => Read(fileName);

    public void DxfIn(string fileName, string logFilename) => Read(fileName);

    void Read(string fileName)
    {
      if (!File.Exists(fileName)) throw new Teigha.Runtime.Exception(Teigha.Runtime.ErrorStatus.InvalidInput, "File not found: " + fileName);
      XElement root;
      try { root = IsContainer(fileName) ? LoadFromContainer(fileName) : XElement.Load(fileName); }
      catch (System.Xml.XmlException) { throw new Teigha.Runtime.Exception(Teigha.Runtime.ErrorStatus.InvalidInput, "Not a drawing of this stand-in: " + fileName); }
      DrawingFile.Read(root, this, m_store);
      m_store.Filename = fileName;
      m_store.UndoStack.Clear();
      m_store.RedoStack.Clear();
    }

    /// <summary>A compound file (as a *.lanvinex container is) starts with this signature.</summary>
    static readonly byte[] ContainerSignature = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };

    static bool IsContainer(string fileName)
    {
      var head = new byte[ContainerSignature.Length];
      using (var stream = File.OpenRead(fileName))
        return stream.Read(head, 0, head.Length) == head.Length && head.SequenceEqual(ContainerSignature);
    }

    /// <summary>The drawing a container file holds as its item "Drawing".</summary>
    static XElement LoadFromContainer(string fileName)
    {
      using (var container = OpenMcdf.RootStorage.OpenRead(fileName))
      using (var drawing = container.OpenStream("Drawing"))
        return XElement.Load(drawing);
    }

    public void SaveAs(string fileName, DwgVersion version) => Write(fileName);

    public void Save() => Write(Filename);

    /// <summary>The drawing in the stand-in's format (the precision and version are not used).</summary>
    public void DxfOut(string fileName, int precision, DwgVersion dwgVersion) => Write(fileName);

    void Write(string fileName)
    {
      if (string.IsNullOrEmpty(fileName)) throw new Teigha.Runtime.Exception(Teigha.Runtime.ErrorStatus.InvalidInput, "No file name");
      m_store.Filename = fileName;
      DrawingFile.Write(this, m_store).Save(fileName);
    }

    /// <summary>Nothing is kept open on the file, so there is nothing to close.</summary>
    public void CloseInput(bool closeFile) { }

    // ---- undo ----

    public void DisableUndoRecording(bool disable) => m_store.UndoDisabled = disable;

    /// <summary>Marks the state to go back to: a snapshot of the whole drawing.</summary>
    public void StartUndoRecord()
    {
      if (m_store.UndoDisabled) return;
      m_store.UndoStack.Add(DrawingFile.Write(this, m_store));
      m_store.RedoStack.Clear();
    }

    public bool HasUndo => m_store.UndoStack.Count > 0;
    public bool HasRedo => m_store.RedoStack.Count > 0;

    public void Undo() => Swap(m_store.UndoStack, m_store.RedoStack);

    public void Redo() => Swap(m_store.RedoStack, m_store.UndoStack);

    void Swap(List<XElement> from, List<XElement> to)
    {
      if (from.Count == 0) return;
      XElement state = from[from.Count - 1];
      from.RemoveAt(from.Count - 1);
      to.Add(DrawingFile.Write(this, m_store));
      string name = m_store.Filename;
      DrawingFile.Read(state, this, m_store);
      m_store.Filename = name;
    }

    // ---- blocks from other drawings ----

    /// <summary>Copies the model space of another drawing into a new block (layers and linetypes it uses come along).</summary>
    public ObjectId Insert(string blockName, Database dataBase, bool preserveSourceDatabase)
    {
      var blocks = (BlockTable)BlockTableId.Object;
      var btr = new BlockTableRecord { Name = blockName };
      ObjectId id = blocks.Add(btr);
      var sourceSpace = (BlockTableRecord)((BlockTable)dataBase.BlockTableId.Object)[BlockTableRecord.ModelSpace].Object;
      foreach (ObjectId sid in sourceSpace)
      {
        var ent = (Entity)sid.Object;
        CopyRecord<LayerTable, LayerTableRecord>(LayerTableId, dataBase.LayerTableId, ent.Layer);
        CopyRecord<LinetypeTable, LinetypeTableRecord>(LinetypeTableId, dataBase.LinetypeTableId, ent.Linetype);
        btr.AppendEntity((Entity)ent.Clone());
      }
      return id;
    }

    void CopyRecord<TTable, TRecord>(ObjectId tableId, ObjectId sourceTableId, string name) where TTable : SymbolTable where TRecord : SymbolTableRecord
    {
      var table = (TTable)tableId.Object;
      var source = (TTable)sourceTableId.Object;
      if (string.IsNullOrEmpty(name) || table.Has(name) || !source.Has(name)) return;
      table.Add((TRecord)((TRecord)source[name].Object).Clone());
    }

    /// <summary>Makes a block that refers to another drawing file and shows its model space.</summary>
    public ObjectId AttachXref(string fileName, string blockName)
    {
      var source = new Database(false, true);
      source.ReadDwgFile(fileName, FileOpenMode.OpenForReadAndAllShare, true, "");
      ObjectId id = Insert(blockName, source, true);
      ((BlockTableRecord)id.Object).PathName = fileName;
      return id;
    }

    /// <summary>Forgets the file: the block stays as an ordinary block.</summary>
    public void DetachXref(ObjectId xrefId) => ((BlockTableRecord)xrefId.Object).PathName = "";

    /// <summary>Reads the referenced files again.</summary>
    public void ReloadXrefs(ObjectIdCollection xrefIds)
    {
      foreach (ObjectId id in xrefIds)
      {
        var btr = (BlockTableRecord)id.Object;
        if (!btr.IsFromExternalReference || !File.Exists(btr.PathName)) continue;
        foreach (ObjectId eid in btr) eid.Object.Erase();
        var source = new Database(false, true);
        source.ReadDwgFile(btr.PathName, FileOpenMode.OpenForReadAndAllShare, true, "");
        foreach (ObjectId sid in (BlockTableRecord)((BlockTable)source.BlockTableId.Object)[BlockTableRecord.ModelSpace].Object)
          btr.AppendEntity((Entity)((Entity)sid.Object).Clone());
      }
    }

    /// <summary>The host drawing and, below it, one node per external reference block (resolved when its file exists).</summary>
    public XrefGraph GetHostDwgXrefGraph(bool includeGhosts)
    {
      var graph = new XrefGraph(IntPtr.Zero, false);
      var root = new GraphNode();
      graph.m_nodes.Add(root);
      foreach (ObjectId id in (BlockTable)BlockTableId.Object)
      {
        var btr = (BlockTableRecord)id.Object;
        if (!btr.IsFromExternalReference) continue;
        var node = new XrefGraphNode(id, File.Exists(btr.PathName) ? XrefStatus.Resolved : XrefStatus.FileNotFound);
        graph.m_nodes.Add(node);
        root.AddOut(node);
      }
      return graph;
    }

    // ---- purge and clone ----

    /// <summary>Leaves in ids only the objects nothing in the drawing uses (so they can be erased).</summary>
    public void Purge(ObjectIdCollection ids)
    {
      var used = new HashSet<ObjectId>();
      foreach (DBObject obj in m_store.Objects.Values.Where(o => !o.IsErased).ToList())
      {
        if (obj is Entity e)
        {
          used.Add(e.LayerId);
          var lts = (LinetypeTable)LinetypeTableId.Object;
          if (lts.Has(e.Linetype)) used.Add(lts[e.Linetype]);
          if (e is BlockReference br) used.Add(br.BlockTableRecord);
          if (e is DBText t) used.Add(t.TextStyleId);
          if (e is MText m) used.Add(m.TextStyleId);
          if (e is Dimension d) { used.Add(d.DimensionStyle); used.Add(d.TextStyleId); }
        }
        if (obj is LayerTableRecord layer) used.Add(layer.LinetypeObjectId);
        if (obj is BlockTableRecord b && (b.Name.StartsWith("*") || b.IsFromExternalReference)) used.Add(b.ObjectId);
        if (obj is SymbolTableRecord r && (r.Name == "0" || r.Name.Equals("Standard", StringComparison.OrdinalIgnoreCase)
          || r.Name.Equals("ByLayer", StringComparison.OrdinalIgnoreCase) || r.Name.Equals("ByBlock", StringComparison.OrdinalIgnoreCase)
          || r.Name.Equals("Continuous", StringComparison.OrdinalIgnoreCase))) used.Add(r.ObjectId);
      }
      used.Add(Clayer);
      used.Add(Celtype);
      used.Add(Textstyle);
      used.Add(Dimstyle);
      foreach (ObjectId id in ids.Cast<ObjectId>().Where(used.Contains).ToList()) ids.Remove(id);
    }

    /// <summary>Copies the entities into the owner block, recording source → copy in the mapping.</summary>
    public void DeepCloneObjects(ObjectIdCollection identifiers, ObjectId id, IdMapping mapping, bool deferXlation)
    {
      var owner = (BlockTableRecord)id.Object;
      foreach (ObjectId source in identifiers)
      {
        var copy = (Entity)((Entity)source.Object).Clone();
        mapping.Add(source, owner.AppendEntity(copy));
      }
    }

    // ---- linetypes ----

    /// <summary>
    /// Loads linetypes from a .lin file ("*NAME,description" then "A,dash,gap,…"; positive dashes, negative gaps, 0 dots).
    /// The pattern "*" loads every linetype; existing ones are kept.
    /// </summary>
    public void LoadLineTypeFile(string ltname, string filename)
    {
      var table = (LinetypeTable)LinetypeTableId.Object;
      string[] lines = File.ReadAllLines(filename);
      for (int i = 0; i < lines.Length; i++)
      {
        string line = lines[i].Trim();
        if (!line.StartsWith("*")) continue;
        int comma = line.IndexOf(',');
        string name = comma < 0 ? line.Substring(1) : line.Substring(1, comma - 1);
        string description = comma < 0 ? "" : line.Substring(comma + 1);
        if (ltname != "*" && !name.Equals(ltname, StringComparison.OrdinalIgnoreCase) || table.Has(name)) continue;
        var dashes = new List<double>();
        if (i + 1 < lines.Length && lines[i + 1].TrimStart().StartsWith("A", StringComparison.OrdinalIgnoreCase))
        {
          foreach (string part in lines[i + 1].Split(',').Skip(1))
            if (double.TryParse(part.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) dashes.Add(d);
        }
        var record = new LinetypeTableRecord { Name = name, AsciiDescription = description, NumDashes = dashes.Count, PatternLength = dashes.Sum(Math.Abs) };
        for (int k = 0; k < dashes.Count; k++) record.SetDashLengthAt(k, dashes[k]);
        table.Add(record);
      }
    }

    // ---- preview ----

    /// <summary>A 256 × 192 picture of model space on a white background.</summary>
    public System.Drawing.Bitmap ThumbnailBitmap
    {
      get
      {
        var device = new Teigha.GraphicsSystem.Device { BackgroundColor = System.Drawing.Color.White };
        device.OnSize(new System.Drawing.Rectangle(0, 0, 256, 192));
        device.BlockId = ((BlockTable)BlockTableId.Object)[BlockTableRecord.ModelSpace];
        Point3d min = Extmin, max = Extmax;
        if (min.X <= max.X) device.ActiveView.ZoomExtents(min, max);
        return device.Render();
      }
    }
  }
}
