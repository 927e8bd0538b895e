/*
 * Mirrors linetypes between HmLinetype objects and the Teigha linetype table. Add and
 * CreateTeighaSymbolTableRecord build records from an HmLinetype's dash pattern. Update rewrites
 * the pattern of an existing linetype found by name. GetItembyName and GetCurrent read a record
 * back into a new HmLinetype. Three static helpers serve other code: GetLinetypeId resolves a name
 * with a fallback to the current linetype (LayerControl relies on it), LoadLinFile reloads
 * linetypes from a file, and GetLineTypeScale reads the global linetype scale.
 */
using System;
using System.Collections.Generic;

using Teigha.DatabaseServices;
using System.IO;

namespace LanriLix
{
    internal class LinetypeControl : SymbolTableControl
    {
        /// <summary>
        /// Creates the linetype when no record of that name exists and writes the new handle back
        /// to hmLinetype. Returns true whether or not anything was added. Unlike the layer and
        /// RegApp writers, it does not call StartUndo.
        /// </summary>
        public override bool Add(DravoTo i_document, HmSymbolTableRecord hmRecord)
        {
            HmLinetype hmLinetype = hmRecord as HmLinetype;
            Database database = i_document.GetDatabase();

            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                using (LinetypeTable linetypeTable = trans.GetObject(database.LinetypeTableId, OpenMode.ForWrite) as LinetypeTable)
                {
                    if (!linetypeTable.Has(hmLinetype.Name))
                    {
                        using (LinetypeTableRecord linetypeRecord = new LinetypeTableRecord())
                        {
                            linetypeRecord.Name = hmLinetype.Name;
                            // NumDashes is assigned before any SetDashLengthAt call. The loop runs
                            // over DashLengths.Count rather than over NumDashes.
                            linetypeRecord.NumDashes = hmLinetype.NumDashes;
                            linetypeRecord.PatternLength = hmLinetype.PatternLength;
                            for (int i = 0; i < hmLinetype.DashLengths.Count; i++)
                            {
                                linetypeRecord.SetDashLengthAt(i, hmLinetype.DashLengths[i]);
                            }
                            ObjectId handleId = linetypeTable.Add(linetypeRecord);
                            trans.AddNewlyCreatedDBObject(linetypeRecord, true);
                            hmLinetype.Handle = handleId.Handle.Value;

                            // 添加Label操作
                            if (!string.IsNullOrEmpty(hmLinetype.Label))
                            {
                                // The label is stored only after the record has been added,
                                // because it is attached to the new ObjectId.
                                EntityControl.SetLabel(handleId, XDataTableType.Label.ToString(), hmLinetype.Label);
                            }
                        }
                    }
                }
                trans.Commit();
            }
            return true;
        }

        /// <summary>
        /// Returns null for an input that is not an HmLinetype or a name already in the table.
        /// Otherwise returns a detached record carrying only the dash count, pattern length and
        /// dash lengths.
        /// </summary>
        public override SymbolTableRecord CreateTeighaSymbolTableRecord(HmSymbolTableRecord hmStr)
        {
            HmLinetype hmLinetype = hmStr as HmLinetype;
            if (hmLinetype == null)
                return null;

            Database database = Document.GetDatabase();
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                using (LinetypeTable linetypeTable = trans.GetObject(database.LinetypeTableId, OpenMode.ForRead) as LinetypeTable)
                {
                    if (linetypeTable.Has(hmLinetype.Name))
                        return null;
                }
            }

            LinetypeTableRecord linetypeRecord = new LinetypeTableRecord();
            linetypeRecord.NumDashes = hmLinetype.NumDashes;
            linetypeRecord.PatternLength = hmLinetype.PatternLength;
            for (int i = 0; i < hmLinetype.DashLengths.Count; i++)
            {
                linetypeRecord.SetDashLengthAt(i, hmLinetype.DashLengths[i]);
            }

            return linetypeRecord;
        }

        /// <summary>
        /// Copies name, handle, comments, description, pattern length and every dash length into a
        /// new HmLinetype. Unlike GetCurrent, it does not read the label. An unknown name aborts
        /// the transaction and returns false, leaving outItem unchanged.
        /// </summary>
        public override bool GetItembyName(DravoTo i_document, string name, ref HmSymbolTableRecord outItem)
        {
            HmLinetype outLty = null;
            Database database = i_document.GetDatabase();
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                using (LinetypeTable linetypeTable = trans.GetObject(database.LinetypeTableId, OpenMode.ForRead) as LinetypeTable)
                {
                    if (!linetypeTable.Has(name))
                    {
                        trans.Abort();
                        return false;
                    }

                    using (LinetypeTableRecord ltr = trans.GetObject(linetypeTable[name], OpenMode.ForRead) as LinetypeTableRecord)
                    {
                        outLty = new HmLinetype(ltr.Name);
                        outLty.Handle = ltr.Id.Handle.Value;
                        outLty.Comments = ltr.Comments;
                        outLty.AsciiDescription = ltr.AsciiDescription;
                        outLty.PatternLength = ltr.PatternLength;
                        outLty.NumDashes = ltr.NumDashes;
                        // The list capacity matches NumDashes, and one entry is appended per dash
                        // index from 0 to NumDashes-1; for example, NumDashes 2 gives two lengths.
                        outLty.DashLengths = new List<double>(ltr.NumDashes);
                        for (int i = 0; i < ltr.NumDashes; i++)
                        {
                            outLty.DashLengths.Add(ltr.DashLengthAt(i));
                        }
                    }
                }
                trans.Commit();
            }
            outItem = outLty;
            if (outItem != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reads the current linetype (Celtype) the same way as GetItembyName, and additionally
        /// takes the first Label XData string as the label.
        /// </summary>
        public override bool GetCurrent(DravoTo i_document, ref HmSymbolTableRecord outItem)
        {
            HmLinetype outLty = null;
            List<string> labelList = null;

            Database database = i_document.GetDatabase();
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                using (LinetypeTableRecord ltr = trans.GetObject(database.Celtype, OpenMode.ForRead) as LinetypeTableRecord)
                {
                    outLty = new HmLinetype(ltr.Name);
                    outLty.Handle = ltr.Id.Handle.Value;
                    outLty.Comments = ltr.Comments;
                    outLty.AsciiDescription = ltr.AsciiDescription;
                    outLty.PatternLength = ltr.PatternLength;
                    outLty.NumDashes = ltr.NumDashes;
                    outLty.DashLengths = new List<double>(ltr.NumDashes);
                    for (int i = 0; i < ltr.NumDashes; i++)
                    {
                        outLty.DashLengths.Add(ltr.DashLengthAt(i));
                    }

                    // 获取Label
                    labelList = new List<string>();
                    XDataManager.GetXData(ltr.Id, XDataTableType.Label.ToString(), ref labelList);
                    if (labelList.Count > 0)
                        outLty.Label = labelList[0];
                }
                trans.Commit();
            }
            outItem = outLty;
            if (outItem != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns false when the database is missing, the input is not an HmLinetype, or the name
        /// is unknown (after aborting). Only comments and the dash pattern are rewritten; the label
        /// is not touched.
        /// </summary>
        public override bool Update(DravoTo i_document, HmSymbolTableRecord hmTableRecord)
        {
            HmLinetype hmLinetype = hmTableRecord as HmLinetype;
            Database database = i_document.GetDatabase();
            if (database == null || hmLinetype == null)
                return false;

            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                using (LinetypeTable linetypeTable = trans.GetObject(database.LinetypeTableId, OpenMode.ForWrite) as LinetypeTable)
                {
                    if (!linetypeTable.Has(hmLinetype.Name))
                    {
                        trans.Abort();
                        return false;
                    }
                    using (LinetypeTableRecord ltr = trans.GetObject(linetypeTable[hmLinetype.Name], OpenMode.ForWrite) as LinetypeTableRecord)
                    {
                        ltr.Comments = hmLinetype.Comments;
                        ltr.PatternLength = hmLinetype.PatternLength;
                        // The dash count is taken from DashLengths.Count, not from
                        // hmLinetype.NumDashes, so the stored count matches the lengths written
                        // below; for example, three lengths set NumDashes to 3.
                        ltr.NumDashes = hmLinetype.DashLengths.Count;
                        for (int i = 0; i < hmLinetype.DashLengths.Count; i++)
                        {
                            ltr.SetDashLengthAt(i, hmLinetype.DashLengths[i]);
                        }
                    }
                }
                trans.Commit();
            }
            return true;
        }

        /// <summary>
        /// Resolves a linetype name to its ObjectId, falling back to the database's current
        /// linetype (Celtype) when the name is not in the table. The read-only transaction is never
        /// committed, and nothing is written in it.
        /// </summary>
        internal static ObjectId GetLinetypeId(Database database, string linetypeName)
        {
            ObjectId ltrId = ObjectId.Null;
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                using (LinetypeTable linetypeTable = trans.GetObject(database.LinetypeTableId, OpenMode.ForRead) as LinetypeTable)
                {
                    if (linetypeTable.Has(linetypeName))
                        ltrId = linetypeTable[linetypeName];
                    else
                        ltrId = database.Celtype;
                }
            }
            return ltrId;
        }

        /// <summary>
        /// 加载线型库
        /// </summary>
        /// <param name="i_database">载入线型Database</param>
        /// <param name="i_linFile">线型文件</param>
        internal static bool LoadLinFile(Database i_database, string i_linFile, List<string> linetypeNames)
        {
            // A null database returns false before anything is touched.
            if (i_database == null)
                return false;

            using (Transaction trans = i_database.TransactionManager.StartTransaction())
            {
                LinetypeTable lt = trans.GetObject(i_database.LinetypeTableId, OpenMode.ForWrite) as LinetypeTable;
                foreach (string name in linetypeNames)
                {
                    // Every name in linetypeNames that already exists is erased first. These
                    // erasures last only if the method reaches Commit.
                    if (lt.Has(name))
                    {
                        ObjectId ltr = lt[name];
                        trans.GetObject(ltr, OpenMode.ForWrite).Erase();
                    }
                }

                // When the file is missing, the method returns false from inside the transaction,
                // which is disposed uncommitted, so the erasures above are rolled back.
                if (!File.Exists(i_linFile))
                    return false;

                try
                {
                    // The "*" pattern requests every linetype defined in the file. A Teigha
                    // exception from the load is swallowed and the transaction is still committed,
                    // so the erasures persist even if nothing was loaded.
                    i_database.LoadLineTypeFile("*", i_linFile);
                }
                catch (Teigha.Runtime.Exception)
                {
                }

                trans.Commit();
            }

            return true;
        }

        /// <summary>
        /// Returns the database's global linetype scale (Ltscale) as stored.
        /// </summary>
        public static double GetLineTypeScale(DravoTo doc)
        {
            Database database = doc.GetDatabase();
            return database.Ltscale;
        }
    }   // end of LineTypeControl
} // end of namespace
