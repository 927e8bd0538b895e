/*
 * Keeps an in-memory list of HmSymbolTableRecord items for one drawing table named by TableName,
 * and applies additions, removals and lookups to the drawing's symbol table alongside that list.
 * ControlFactory supplies the table id, the current record id and the names that must not be
 * deleted. It also supplies a per-table control that converts between drawing records and items.
 * The table name Xref takes a separate path through XrefControl in RemoveAll, ReadNames and
 * Remove. Document and TableName must be set first, and the list is filled by AddRange,
 * LoadDatabase or LoadTerriansLayerDatas.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Teigha.DatabaseServices;
using LanriLix.Entities;
using HmGeometry.Drawing.Primitives;

namespace LanriLix
{
    /// <summary>
    /// SymbolTable Enity Collections Class
    /// </summary>
    ///
#pragma warning disable 1591
    public abstract class SymbolTableList : CollectionBase
    {
        public DravoTo Document { get; set; }
        /// <summary>
        /// Index access touches only the cached list; setting an item does not change the drawing.
        /// </summary>
        public HmSymbolTableRecord this[int index]
        {
            get => (HmSymbolTableRecord)List[index];
            set => List[index] = value;
        }

        public string TableName { get; set; }

        /// <summary>
        /// Erases records from the drawing, then clears the list. The undo start runs before the
        /// empty check, and an empty list returns at once even when the drawing table still holds
        /// records. Outside the Xref path every non-erased record in the table is considered, not
        /// only those in the list.
        /// </summary>
        public void RemoveAll()
        {
#pragma warning restore 1591
            Document.StartUndo(false, false);
            if (List.Count < 1) { return; }

            Database database = Document.GetDatabase();
            ControlFactory cf = new ControlFactory();
            // Xref path: the control removes the references, then every listed name that still has
            // a block table record has that record erased, opened even on a locked layer.
            if (TableName == "Xref")
            {
                XrefControl xref = cf.GetTableControl(TableName, Document) as XrefControl;
                xref.RemoveAll(Document);

                using (Transaction tr = database.TransactionManager.StartTransaction())
                {
                    using (BlockTable blockTable = (BlockTable)tr.GetObject(database.BlockTableId, OpenMode.ForWrite))
                    {
                        foreach (HmSymbolTableRecord item in List)
                        {
                            if (blockTable.Has(item.Name))
                            {
                                ObjectId id = blockTable[item.Name];
                                using (BlockTableRecord blockTableRecord = (BlockTableRecord)tr.GetObject(id, OpenMode.ForWrite, false, true))
                                {
                                    blockTableRecord.Erase();
                                }
                            }

                        }
                    }
                    tr.Commit();
                }
                List.Clear();
                return;
            }

            ObjectId currentId = ObjectId.Null;
            ObjectId currentRecId = ObjectId.Null;
            List<string> requiredNames = new List<string>();
            ObjectId symbolTableId = cf.GetSymbolTableId(Document.GetDatabase(), TableName, ref currentId, ref requiredNames);

            // When required names exist, the first becomes current before erasing, so the record
            // that was current is no longer protected; the second lookup then reads the new
            // current record id into currentRecId.
            if (requiredNames.Count > 0)
            {
                SetAsCurrent(requiredNames[0]);
            }

            cf.GetSymbolTableId(Document.GetDatabase(), TableName, ref currentRecId, ref requiredNames);

            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                using (SymbolTable bt = (SymbolTable)tr.GetObject(symbolTableId, OpenMode.ForWrite))
                {
                    foreach (ObjectId id in bt)
                    {
                        if (id.IsErased)
                        {
                            continue;
                        }

                        using (SymbolTableRecord btr = (SymbolTableRecord)tr.GetObject(id, OpenMode.ForWrite, false, true))
                        {
                            // ConvertAll returns an upper-cased copy; repeating it on each record
                            // gives the same list and makes the comparison below case-insensitive.
                            requiredNames = requiredNames.ConvertAll(d => d.ToUpper());

                            // Records with an empty name, required names and the current record
                            // are kept. For example, with requiredNames holding Base and current
                            // record A, a table Base, A, B, C keeps Base and A and erases B and C.
                            if (Document == null || string.IsNullOrEmpty(btr.Name) || requiredNames.Contains(btr.Name.ToUpper()))
                            {
                                continue;
                            }

                            if (id == currentRecId)
                            {
                                continue;
                            }

                            btr.Erase();
                        }
                    }
                }

                tr.Commit();
            }
            List.Clear();
        }

        protected override void OnClear()
        {
            base.OnClear();
        }

        internal void AddItem(HmSymbolTableRecord record)
        {
            List.Add(record);
        }
        /// <summary>
        /// AddRange(List)
        /// </summary>
        /// <param name="hmTableRecord"></param>
        /// <returns></returns>
        public virtual bool Add(HmSymbolTableRecord hmTableRecord)
        {
            return AddRange(new List<HmSymbolTableRecord> { hmTableRecord });
        }

        /// <summary>
        /// Creates a drawing record for each item through the table's control, lists every item
        /// whose record was created, and commits once at the end. Returns true whenever the loop
        /// completes.
        /// </summary>
        public bool AddRange(List<HmSymbolTableRecord> hmTableRecords)
        {
            ControlFactory cf = new ControlFactory();
            SymbolTableControl symbolTable = cf.GetTableControl(TableName, Document);
            Database database = Document.GetDatabase();
            ObjectId goalId = cf.GetSymbolTableId(database, TableName);

            Document.StartUndo(false, false);
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                SymbolTable symbolTableId = tr.GetObject(goalId, OpenMode.ForWrite) as SymbolTable;

                foreach (HmSymbolTableRecord item in hmTableRecords)
                {
                    using (SymbolTableRecord symbolTableRecord = symbolTable.CreateTeighaSymbolTableRecord(item))
                    {
                        // A null record skips the item entirely, so it is neither saved nor
                        // listed.
                        if (symbolTableRecord == null) { continue; }
                        symbolTableRecord.Name = item.Name;

                        // Xrefs and blocks with a FilePath are not registered with the transaction
                        // and get no handle or label here, but are still listed below.
                        if (!(item is HmXref) && !(item is HmBlock && ((HmBlock)item).FilePath != null))
                        {
                            ObjectId objId = ObjectId.Null;
                            // A block record's id is read from the record itself, while other
                            // records get their id from the table's Add call.
                            if (item is HmBlock)
                            {
                                objId = symbolTableRecord.ObjectId;
                            }
                            else
                            {
                                objId = symbolTableId.Add(symbolTableRecord);
                            }
                            tr.AddNewlyCreatedDBObject(symbolTableRecord, true);

                            // The new record's handle value is written back onto the item, and a
                            // non-empty label is stored on the record under the key Label.
                            item.Handle = objId.Handle.Value;

                            if (!string.IsNullOrEmpty(item.Label))
                            {
                                EntityControl.SetLabel(objId, "Label", item.Label);
                            }
                        }
                    }
                    List.Add(item);
                }
                tr.Commit();
            }
            return true;
        }

        /// <summary>
        /// Returns names of all non-erased records, including those starting with an asterisk that
        /// LoadDatabase skips; the Xref table is read through its control instead.
        /// </summary>
        public List<string> ReadNames()
        {
            ControlFactory cf = new ControlFactory();
            if (TableName == "Xref")
            {
                XrefControl xref = cf.GetTableControl(TableName, Document) as XrefControl;
                return xref.GetNames(Document);
            }
            Database database = Document.GetDatabase();
            List<string> names = new List<string>();
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                ObjectId currentId = ObjectId.Null;
                List<string> requiredNames = new List<string>();
                ObjectId symbolTableId = cf.GetSymbolTableId(database, TableName, ref currentId, ref requiredNames);

                using (SymbolTable bt = (SymbolTable)tr.GetObject(symbolTableId, OpenMode.ForRead))
                {
                    names = bt.Cast<ObjectId>().Where(id => id.IsErased == false).Select(id => ((SymbolTableRecord)tr.GetObject(id, OpenMode.ForRead)).Name).ToList();
                }
                tr.Commit();
            }
            return names;
        }
        /// <summary>
        /// Returns the control's lookup result with outItem filled by the control; the cached list
        /// is not searched.
        /// </summary>
        public bool GetItembyName(string name, ref HmSymbolTableRecord outItem)
        {
            ControlFactory cf = new ControlFactory();
            if (!cf.GetTableControl(TableName, Document).GetItembyName(Document, name, ref outItem))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same delegation as GetItembyName, matching by label and filling a list of items.
        /// </summary>
        public bool GetItemsbyLabel(string label, ref List<HmSymbolTableRecord> outItems)
        {
            ControlFactory cf = new ControlFactory();
            if (!cf.GetTableControl(TableName, Document).GetItemsByLabel(Document, label, ref outItems))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only the control updates the drawing record; the cached item in the list is not
        /// replaced.
        /// </summary>
        public virtual bool Update(HmSymbolTableRecord hmTableRecord)
        {
            ControlFactory cf = new ControlFactory();
            if (!cf.GetTableControl(TableName, Document).Update(Document, hmTableRecord))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Erases the named record and drops the first list item with exactly that name. Returns
        /// false when the name is empty, its upper-cased form is among the required names, the
        /// table lacks it, or it is the current record. The break after List.Remove ends the loop
        /// before the enumerator sees the changed list.
        /// </summary>
        public virtual bool Remove(string name)
        {
            ControlFactory cf = new ControlFactory();
            if (TableName == "Xref")
            {
                XrefControl xref = cf.GetTableControl(TableName, Document) as XrefControl;
                if (!xref.Remove(Document, name))
                {
                    return false;
                }
                foreach (HmSymbolTableRecord item in List)
                {
                    if (item.Name == name)
                    {
                        List.Remove(item);
                        break;
                    }
                }
                return true;
            }
            ObjectId currentId = ObjectId.Null;
            List<string> requiredNames = new List<string>();
            Database database = Document.GetDatabase();
            ObjectId goalId = cf.GetSymbolTableId(database, TableName, ref currentId, ref requiredNames);

            if (Document == null || string.IsNullOrEmpty(name) || requiredNames.Contains(name.ToUpper()))
            {
                return false;
            }

            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                using (SymbolTable symbolTable = (SymbolTable)tr.GetObject(goalId, OpenMode.ForWrite))
                {
                    if (!symbolTable.Has(name) || symbolTable[name] == currentId)
                    {
                        tr.Abort();
                        return false;
                    }
                    using (SymbolTableRecord symbolTableRecord = (SymbolTableRecord)tr.GetObject(symbolTable[name], OpenMode.ForWrite, false, true))
                    {
                        symbolTableRecord.Erase();
                        foreach (HmSymbolTableRecord item in List)
                        {
                            if (item.Name == name)
                            {
                                List.Remove(item);
                                break;
                            }
                        }
                    }
                }
                tr.Commit();
            }
            return true;
        }

        /// <summary>
        /// Appends one item per non-erased table record, built by the control from the record name.
        /// Empty names, names starting with an asterisk, failed lookups and null results are
        /// skipped. The list is not cleared first, so a second call adds the same records again,
        /// and the method always returns true.
        /// </summary>
        public virtual bool LoadDatabase()
        {
            ControlFactory cf = new ControlFactory();
            Database db = Document.GetDatabase();
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                ObjectId currentId = ObjectId.Null;
                List<string> requiredNames = new List<string>();
                ObjectId symbolTableId = cf.GetSymbolTableId(db, TableName, ref currentId, ref requiredNames);
                using (SymbolTable symbolTable = tr.GetObject(symbolTableId, OpenMode.ForRead) as SymbolTable)
                {

                    SymbolTableControl control = cf.GetTableControl(TableName, Document);
                    foreach (ObjectId id in symbolTable)
                    {
                        if (id.IsErased)
                        {
                            continue;
                        }
                        using (SymbolTableRecord record = tr.GetObject(id, OpenMode.ForRead) as SymbolTableRecord)
                        {
                            var key = record.Name;
                            if (string.IsNullOrEmpty(key)) { continue; }
                            // Empty names were skipped just above, so taking the first character
                            // cannot throw here.
                            if (key.Substring(0, 1) == "*")
                            {
                                continue;
                            }

                            HmSymbolTableRecord outItem = new HmSymbolTableRecord(record.Name);
                            if (control.GetItembyName(Document, record.Name, ref outItem))
                            {
                                if (outItem == null)
                                {
                                    continue;
                                }
                                List.Add(outItem);
                            }
                        }
                    }
                }
                tr.Commit();
            }
            return true;
        }

        /// <summary>
        /// Like LoadDatabase, but only adds records not yet in the list and returns the names it
        /// added. Block and Layer tables match existing items by exact name, and for any table an
        /// item that List.Contains already finds is skipped. For example, a list holding A with
        /// table records A and B returns just B.
        /// </summary>
        public virtual List<string> LoadTerriansLayerDatas()
        {
            List<string> list = new List<string>();
            ControlFactory cf = new ControlFactory();
            Database db = Document.GetDatabase();
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                ObjectId currentId = ObjectId.Null;
                List<string> requiredNames = new List<string>();
                ObjectId symbolTableId = cf.GetSymbolTableId(db, TableName, ref currentId, ref requiredNames);
                using (SymbolTable symbolTable = tr.GetObject(symbolTableId, OpenMode.ForRead) as SymbolTable)
                {

                    SymbolTableControl control = cf.GetTableControl(TableName, Document);
                    foreach (ObjectId id in symbolTable)
                    {
                        if (id.IsErased)
                        {
                            continue;
                        }
                        using (SymbolTableRecord record = tr.GetObject(id, OpenMode.ForRead) as SymbolTableRecord)
                        {
                            var key = record.Name;
                            if (string.IsNullOrEmpty(key)) { continue; }
                            if (key.Substring(0, 1) == "*")
                            {
                                continue;
                            }

                            bool isContains = false;
                            if (TableName == "Block")
                            {
                                foreach (HmBlock item in List)
                                {
                                    if (item.Name == key)
                                    {
                                        isContains = true;
                                    }
                                }
                            }
                            else if (TableName == "Layer")
                            {
                                foreach (HmLayer item in List)
                                {
                                    if (item.Name == key)
                                    {
                                        isContains = true;
                                        break;
                                    }
                                }
                            }

                            if (!isContains)
                            {
                                HmSymbolTableRecord outItem = new HmSymbolTableRecord(record.Name);
                                if (control.GetItembyName(Document, record.Name, ref outItem))
                                {
                                    if (outItem == null || List.Contains(outItem))
                                    {
                                        continue;
                                    }
                                    List.Add(outItem);
                                    list.Add(outItem.Name);
                                }
                            }
                        }
                    }
                }
                tr.Commit();
            }
            return list;
        }

        /// <summary>
        /// The record id found by name is passed to SetSymbolTableId. Returns false for a null
        /// database, an empty name, or a name the table lacks, in that last case after aborting.
        /// </summary>
        public bool SetAsCurrent(string name)
        {
            Database database = Document.GetDatabase();
            if (database == null || string.IsNullOrEmpty(name))
            {
                return false;
            }
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                ControlFactory cf = new ControlFactory();
                ObjectId currentId = ObjectId.Null;
                List<string> requiredNames = new List<string>();
                ObjectId symbolTableId = cf.GetSymbolTableId(Document.GetDatabase(), TableName, ref currentId, ref requiredNames);
                using (SymbolTable symbolTable = tr.GetObject(symbolTableId, OpenMode.ForWrite) as SymbolTable)
                {
                    if (!symbolTable.Has(name))
                    {
                        tr.Abort();
                        return false;
                    }
                    ObjectId recordId = symbolTable[name];

                    cf.SetSymbolTableId(Document.GetDatabase(), TableName, recordId);
                }
                tr.Commit();
            }
            return true;
        }

        /// <summary>
        /// Delegates to the control, which fills outItem; the list is not consulted.
        /// </summary>
        public bool GetCurrent(ref HmSymbolTableRecord outItem)
        {
            ControlFactory cf = new ControlFactory();
            if (!cf.GetTableControl(TableName, Document).GetCurrent(Document, ref outItem))
            {
                return false;
            }

            return true;
        }
    }
}
