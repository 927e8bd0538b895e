/*
 * Mirrors drawing layers between HmLayer objects and the Teigha layer table of a document's
 * database. Add creates a layer. Update and UpdateTeigha overwrite an existing layer found by
 * name. GetItembyName, GetCurrent and GetItemsByLabel read layers back into new HmLayer objects.
 * Each operation runs inside its own Teigha transaction; the writing ones call StartUndo on the
 * document first and commit at the end. A layer's label is not a layer property but the first
 * string of its Label XData, which is written through EntityControl.SetLabel and read back through
 * XDataManager.GetXData.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Teigha.DatabaseServices;

namespace LanriLix
{
    internal class LayerControl : SymbolTableControl
    {
        /// <summary>
        /// Returns false only when the record is not an HmLayer. When a layer of that name already
        /// exists, nothing is written and the result is still true.
        /// </summary>
        public override bool Add(DravoTo i_document, HmSymbolTableRecord hmTableRecord)
        {
            HmLayer hmLayer = hmTableRecord as HmLayer;
            if (hmLayer == null)
                return false;

            Database database = i_document.GetDatabase();
            i_document.StartUndo();
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                // The layer table is opened for write up front, even when the name turns out to
                // exist and nothing is added.
                using (LayerTable layerTable = trans.GetObject(database.LayerTableId, OpenMode.ForWrite) as LayerTable)
                {
                    if (!layerTable.Has(hmLayer.Name))
                    {
                        using (LayerTableRecord layer = new LayerTableRecord())
                        {
                            layer.Name = hmLayer.Name;
                            HmColor color = hmLayer.HmColor;
                            // A color marked IsNone leaves the new record's default color in
                            // place. Otherwise IsByColor selects a true color built from the Red,
                            // Green and Blue components. Any other case uses hmLayer.ColorIndex as
                            // an AutoCAD Color Index, narrowed to short.
                            if(!color.IsNone)
                            {
                                if (color.IsByColor)
                                {
                                    layer.Color = Teigha.Colors.Color.FromRgb(color.Red,
                                        color.Green, color.Blue);
                                }
                                else
                                {
                                    layer.Color = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci,
                                        (short)hmLayer.ColorIndex);
                                }
                            }

                            using (LinetypeTable linetypeTable = trans.GetObject(database.LinetypeTableId,
                                OpenMode.ForRead) as LinetypeTable)
                            {
                                // The linetype is looked up by name directly in the table, with no
                                // fallback. CreateTeighaSymbolTableRecord and UpdateTeigha use
                                // LinetypeControl.GetLinetypeId instead, which falls back to the
                                // current linetype.
                                layer.LinetypeObjectId = linetypeTable[hmLayer.Linetype];
                            }
                            layer.IsLocked = hmLayer.IsLocked;
                            layer.IsFrozen = hmLayer.IsFrozen;
                            layer.IsHidden = hmLayer.IsHidden;
                            layer.IsOff = hmLayer.IsOff;
                            layer.IsPlottable = hmLayer.IsPlottable;
                            layer.LineWeight = hmLayer.LineWeight;

                            // Adding the record to the table gives it its ObjectId. The handle
                            // write-back, the label and the current-layer steps below all depend
                            // on that id, so they must stay after this call.
                            ObjectId handleId = layerTable.Add(layer);
                            trans.AddNewlyCreatedDBObject(layer, true);

                            // 支持透明度
                            layer.Transparency = new Teigha.Colors.Transparency(hmLayer.Trans.Alpha);

                            // The new handle is written back into the caller's HmLayer, so the
                            // same object can address the created layer afterwards.
                            hmLayer.Handle = handleId.Handle.Value;

                            // 添加Label操作
                            if (!string.IsNullOrEmpty(hmLayer.Label))
                            {
                                // The label is attached as Label XData on the new layer's
                                // ObjectId, and only when it is non-empty.
                                EntityControl.SetLabel(handleId, XDataTableType.Label.ToString(), hmLayer.Label);
                            }

                            // A layer flagged IsDefault becomes the database's current layer
                            // (Clayer) once it exists in the table.
                            if (hmLayer.IsDefault)
                                database.Clayer = layer.Id;
                        }
                    }
                }
                trans.Commit();
            }
            return true;
        }

        /// <summary>
        /// Builds a detached LayerTableRecord from the HmLayer without adding it to any table.
        /// Returns null when the input is not an HmLayer or a layer of that name already exists.
        /// The existence check uses a read-only transaction that is left uncommitted. The record
        /// itself is filled outside any transaction, and the caller receives it unattached.
        /// </summary>
        public override SymbolTableRecord CreateTeighaSymbolTableRecord(HmSymbolTableRecord hmStr)
        {
            HmLayer hmLayer = hmStr as HmLayer;
            if (hmLayer == null)
                return null;

            Database database = Document.GetDatabase();
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                using (LayerTable layerTable = trans.GetObject(database.LayerTableId, OpenMode.ForRead) as LayerTable)
                {
                    if (layerTable.Has(hmLayer.Name))
                        return null;
                }
            }

            LayerTableRecord layer = new LayerTableRecord();
            if(!hmLayer.HmColor.IsNone)
            {
                if (hmLayer.HmColor.IsByColor)
                {
                    layer.Color = Teigha.Colors.Color.FromRgb(hmLayer.HmColor.Red,
                        hmLayer.HmColor.Green, hmLayer.HmColor.Blue);
                }
                else
                {
                    layer.Color = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci,
                        (short)hmLayer.ColorIndex);
                }
            }
            // GetLinetypeId returns the id of the current linetype (Celtype) when hmLayer.Linetype
            // is not in the table, so an unknown linetype name yields Celtype's id.
            layer.LinetypeObjectId = LinetypeControl.GetLinetypeId(database, hmLayer.Linetype);
            layer.IsLocked = hmLayer.IsLocked;
            layer.IsFrozen = hmLayer.IsFrozen;
            layer.IsHidden = hmLayer.IsHidden;
            layer.IsOff = hmLayer.IsOff;
            layer.IsPlottable = hmLayer.IsPlottable;
            layer.LineWeight = hmLayer.LineWeight;
            layer.Transparency = new Teigha.Colors.Transparency(hmLayer.Trans.Alpha);

            return layer;
        }

        /// <summary>
        /// Writes the HmLayer's properties onto the layer of the same name in this control's
        /// Document. Returns false for a wrong input type or an unknown name. The str argument is
        /// only type-checked; the record actually changed is the one looked up by hmLayer.Name.
        /// </summary>
        public bool UpdateTeigha(SymbolTableRecord str, HmSymbolTableRecord hmStr)
        {
            HmLayer hmLayer = hmStr as HmLayer;
            if (hmLayer == null)
                return false;

            if (!(str is LayerTableRecord layer))
                return false;

            Database database = Document.GetDatabase();
            Document.StartUndo();
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                using (LayerTable layerTable = trans.GetObject(database.LayerTableId, OpenMode.ForRead) as LayerTable)
                {
                    // Returning here leaves the transaction uncommitted, so it is rolled back when
                    // disposed. StartUndo has already been called by this point.
                    if (!layerTable.Has(hmLayer.Name))
                        return false;

                    using (LayerTableRecord ltr = trans.GetObject(layerTable[hmLayer.Name], OpenMode.ForWrite) as LayerTableRecord)
                    { 
                        ltr.Name = hmLayer.Name;
                        if(!hmLayer.HmColor.IsNone)
                        {
                            if (hmLayer.HmColor.IsByColor)
                            {
                                ltr.Color = Teigha.Colors.Color.FromRgb(hmLayer.HmColor.Red,
                                    hmLayer.HmColor.Green, hmLayer.HmColor.Blue);
                            }
                            else
                            {
                                ltr.Color = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci,
                                    (short)hmLayer.ColorIndex);
                            }
                        }
                        
                        // GetLinetypeId opens its own transaction, nested in this one, and falls
                        // back to the current linetype for an unknown name.
                        ltr.LinetypeObjectId = LinetypeControl.GetLinetypeId(database, hmLayer.Linetype);
                        // Each flag, the transparency and the line weight are assigned only when
                        // they differ from the stored value, so unchanged properties are not
                        // rewritten.
                        if (ltr.IsLocked != hmLayer.IsLocked)
                            ltr.IsLocked = hmLayer.IsLocked;

                        if (ltr.IsFrozen != hmLayer.IsFrozen)
                            ltr.IsFrozen = hmLayer.IsFrozen;

                        if (ltr.IsHidden != hmLayer.IsHidden)
                            ltr.IsHidden = hmLayer.IsHidden;
                        if (ltr.IsOff != hmLayer.IsOff)
                            ltr.IsOff = hmLayer.IsOff;
                        if (ltr.IsPlottable != hmLayer.IsPlottable)
                            ltr.IsPlottable = hmLayer.IsPlottable;
                        if (ltr.Transparency.Alpha != hmLayer.Trans.Alpha)
                            ltr.Transparency = new Teigha.Colors.Transparency(hmLayer.Trans.Alpha);
                        if (ltr.LineWeight != hmLayer.LineWeight)
                            ltr.LineWeight = hmLayer.LineWeight;

                        // 更新图层Label
                        List<string> labelList = new List<string>();
                        XDataManager.GetXData(ltr.Id,
                            XDataTableType.Label.ToString(), ref labelList);
                        // The label is rewritten when the stored first label differs from the new
                        // one, or when none is stored and the new one is non-empty. For example:
                        // stored "A" with new "B" rewrites; nothing stored with new "" does
                        // nothing; stored "A" with new null calls SetLabel, because
                        // "A".Equals(null) is false.
                        if ((labelList.Count > 0 && !labelList[0].Equals(hmLayer.Label)) ||
                            (labelList.Count == 0 && !string.IsNullOrEmpty(hmLayer.Label)))
                        {
                            EntityControl.SetLabel(ltr.Id, XDataTableType.Label.ToString(), hmLayer.Label);
                        }
                    }
                }
                trans.Commit();
            }
            return true;
        }

        /// <summary>
        /// Reads the layer named name into a new HmLayer, stores it in outItem and returns true.
        /// When no such layer exists, it returns false and outItem keeps whatever the caller passed
        /// in.
        /// </summary>
        public override bool GetItembyName(DravoTo i_document, string name, ref HmSymbolTableRecord outItem)
        {
            HmLayer outLayer = null;
            Database database = i_document.GetDatabase();
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                using (LayerTable layerTable = trans.GetObject(database.LayerTableId, OpenMode.ForRead) as LayerTable)
                {
                    if (!layerTable.Has(name))
                        return false;

                    using (LayerTableRecord ltr = trans.GetObject(layerTable[name], OpenMode.ForRead) as LayerTableRecord)
                    {
                        if (ltr == null)
                            return false;

                        outLayer = new HmLayer(ltr.Name);
                        outLayer.Handle = ltr.Id.Handle.Value;
                        // Color and ColorIndex are copied only when the record's color value
                        // differs from the one the new HmLayer starts with.
                        if (outLayer.Color != ltr.Color.ColorValue)
                        {
                            outLayer.Color = ltr.Color.ColorValue;
                            outLayer.ColorIndex = ltr.Color.ColorIndex;
                        }
                        // The linetype record is opened with openErased set to true. Linetype
                        // keeps its initial value when the linetype id itself is erased.
                        if (!ltr.LinetypeObjectId.IsErased)
                        {
                            using (LinetypeTableRecord ltyRecord = trans.GetObject(ltr.LinetypeObjectId,
                                OpenMode.ForRead, true) as LinetypeTableRecord)
                            {
                                if (ltyRecord.Name != outLayer.Linetype)
                                    outLayer.Linetype = ltyRecord.Name;
                            }
                        }

                        // 获取图层Label
                        List<string> labelList = new List<string>();
                        // Only the first string of the Label XData becomes the label; any further
                        // entries are ignored.
                        XDataManager.GetXData(ltr.Id, XDataTableType.Label.ToString(), ref labelList);
                        if (labelList.Count > 0)
                            outLayer.Label = labelList[0];

                        outLayer.IsLocked = ltr.IsLocked;
                        outLayer.LineWeight = ltr.LineWeight;
                        outLayer.IsFrozen = ltr.IsFrozen;
                        outLayer.IsHidden = ltr.IsHidden;
                        outLayer.IsOff = ltr.IsOff;
                        outLayer.IsPlottable = ltr.IsPlottable;
                        outLayer.Trans = new HmTransparency();
                        outLayer.Trans.Alpha = ltr.Transparency.Alpha;
                    }
                }
                trans.Commit();
            }
            outItem = outLayer;
            if (outItem != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Performs the same read as GetItembyName, but for the database's current layer (Clayer),
        /// so no name lookup is needed. Here only Color is copied, not ColorIndex, and the linetype
        /// is opened without openErased.
        /// </summary>
        public override bool GetCurrent(DravoTo i_document, ref HmSymbolTableRecord outItem)
        {
            HmLayer outLayer = null;
            List<string> listLabel = null;
            
            Database database = i_document.GetDatabase();
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                using (LayerTableRecord ltr = trans.GetObject(database.Clayer, OpenMode.ForRead) as LayerTableRecord)
                {
                    outLayer = new HmLayer(ltr.Name);
                    outLayer.Handle = ltr.Id.Handle.Value;
                    if (outLayer.Color != ltr.Color.ColorValue)
                    {
                        outLayer.Color = ltr.Color.ColorValue;
                    }
                    if (!ltr.LinetypeObjectId.IsErased)
                    {
                        using (LinetypeTableRecord ltyRecord = trans.GetObject(ltr.LinetypeObjectId,
                            OpenMode.ForRead) as LinetypeTableRecord)
                        {
                            if (ltyRecord.Name != outLayer.Linetype)
                                outLayer.Linetype = ltyRecord.Name;
                        }
                    }

                    // 获取图层Label
                    listLabel = new List<string>();
                    XDataManager.GetXData(ltr.Id, XDataTableType.Label.ToString(), ref listLabel);
                    if (listLabel.Count > 0)
                        outLayer.Label = listLabel[0];

                    outLayer.IsLocked = ltr.IsLocked;
                    outLayer.LineWeight = ltr.LineWeight;
                    outLayer.IsFrozen = ltr.IsFrozen;
                    outLayer.IsHidden = ltr.IsHidden;
                    outLayer.IsOff = ltr.IsOff;
                    outLayer.IsPlottable = ltr.IsPlottable;
                    outLayer.Trans = new HmTransparency();
                    outLayer.Trans.Alpha = ltr.Transparency.Alpha;

                }
                trans.Commit();
            }
            outItem = outLayer;
            if (outItem != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Collects every layer whose label equals label exactly (string.Equals, ordinal and
        /// case-sensitive). For example, with label "A", layers labelled "A", "a" and "" yield only
        /// the first. Layers with no label are skipped, so an empty label argument matches nothing.
        /// outItems is always a new, possibly empty list, and the result is always true.
        /// </summary>
        public override bool GetItemsByLabel(DravoTo i_document, string label, ref List<HmSymbolTableRecord> outItems)
        {
            List<HmLayer> layerList = new List<HmLayer>();
            Database database = i_document.GetDatabase();
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                using (LayerTable layerTable = (LayerTable)trans.GetObject(database.LayerTableId, OpenMode.ForRead))
                {
                    foreach (ObjectId id in layerTable)
                    {
                        using (LayerTableRecord layer = trans.GetObject(id, OpenMode.ForRead) as LayerTableRecord)
                        {
                            // The record starts as a plain HmSymbolTableRecord. GetItembyName
                            // replaces it with a fully read HmLayer, using its own transaction
                            // nested inside the one enumerating the table.
                            HmSymbolTableRecord hmLayer = new HmSymbolTableRecord(layer.Name);
                            GetItembyName(i_document, layer.Name, ref hmLayer);
                            if (string.IsNullOrEmpty(hmLayer.Label) || !hmLayer.Label.Equals(label))
                                continue;

                            layerList.Add(hmLayer as HmLayer);
                        }
                    }
                }
                trans.Commit();
            }
            outItems = layerList.Cast<HmSymbolTableRecord>().ToList();
            if (outItems != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Performs the same update as UpdateTeigha, but against the given document. Returns false
        /// when the document has no database, the input is not an HmLayer, or no layer of that name
        /// exists.
        /// </summary>
        public override bool Update(DravoTo i_document, HmSymbolTableRecord hmTableRecord)
        {
            HmLayer hmLayer = hmTableRecord as HmLayer;
            Database database = i_document.GetDatabase();
            if (database == null || hmLayer == null)
                return false;

            i_document.StartUndo();
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                using (LayerTable layerTable = trans.GetObject(database.LayerTableId, OpenMode.ForWrite) as LayerTable)
                {
                    if (!layerTable.Has(hmLayer.Name))
                    {
                        // The transaction is aborted explicitly before returning, after StartUndo
                        // has already been called.
                        trans.Abort();
                        return false;
                    }
                    using (LayerTableRecord ltr = trans.GetObject(layerTable[hmLayer.Name], OpenMode.ForWrite) as LayerTableRecord)
                    {
                        ltr.Name = hmLayer.Name;

                        HmColor hmColor = hmLayer.HmColor;
                        if(!hmColor.IsNone)
                        {
                            if (hmColor.IsByColor)
                            {
                                ltr.Color = Teigha.Colors.Color.FromRgb(hmColor.Red,
                                    hmColor.Green, hmColor.Blue);
                            }
                            else
                            {
                                ltr.Color = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci,
                                    (short)hmLayer.ColorIndex);
                            }
                        }
                        
                        // Unlike UpdateTeigha, the linetype id comes straight from the table
                        // indexer by name, with no fallback to the current linetype.
                        using (LinetypeTable linetypeTable = trans.GetObject(database.LinetypeTableId, OpenMode.ForWrite) as LinetypeTable)
                        {
                            ltr.LinetypeObjectId = linetypeTable[hmLayer.Linetype];
                        }
                        if (ltr.IsLocked != hmLayer.IsLocked)
                            ltr.IsLocked = hmLayer.IsLocked;
                        if (ltr.IsFrozen != hmLayer.IsFrozen)
                            ltr.IsFrozen = hmLayer.IsFrozen;
                        if (ltr.IsHidden != hmLayer.IsHidden)
                            ltr.IsHidden = hmLayer.IsHidden;
                        if (ltr.IsOff != hmLayer.IsOff)
                            ltr.IsOff = hmLayer.IsOff;
                        if (ltr.IsPlottable != hmLayer.IsPlottable)
                            ltr.IsPlottable = hmLayer.IsPlottable;
                        if (ltr.Transparency.Alpha != hmLayer.Trans.Alpha)
                            ltr.Transparency = new Teigha.Colors.Transparency(hmLayer.Trans.Alpha);
                        if (ltr.LineWeight != hmLayer.LineWeight)
                            ltr.LineWeight = hmLayer.LineWeight;

                        // 更新图层Label
                        List<string> labelList = new List<string>();
                        XDataManager.GetXData(ltr.Id,
                            XDataTableType.Label.ToString(), ref labelList);
                        // The same rule as in UpdateTeigha applies: a label that differs from the
                        // stored one, or a new non-empty label where none is stored, triggers
                        // SetLabel.
                        if ((labelList.Count > 0 && !labelList[0].Equals(hmLayer.Label)) ||
                            (labelList.Count == 0 && !string.IsNullOrEmpty(hmLayer.Label)))
                        {
                            EntityControl.SetLabel(ltr.Id, XDataTableType.Label.ToString(), hmLayer.Label);
                        }
                    }
                }
                trans.Commit();
            }
            return true;
        }
    }   // end of LayerControl
}   // end of namespace
