/*
 * Attaches, looks up, reloads, detaches and lists external references through the database block
 * table and xref graph. Operations that change the drawing call StartUndo first, check the block
 * table for the name inside a transaction, and return false when the name is missing or, for Add,
 * already present. Add and CreateTeighaSymbolTableRecord share the attach-then-label sequence.
 * RemoveAll and GetNames walk the host drawing's xref graph depth-first through two recursive
 * helpers that touch only resolved nodes.
 */
using System;
using System.Collections.Generic;
using Teigha.DatabaseServices;

namespace LanriLix
{
    internal class XrefControl : SymbolTableControl
    {
        /// <summary>
        /// A name already in the block table aborts the check and returns false without attaching.
        /// Otherwise the check transaction is committed first, and AttachXref then runs outside it.
        /// </summary>
        public override bool Add(DravoTo i_document, HmSymbolTableRecord hmTableRecord)
        {
            HmXref hmXref = hmTableRecord as HmXref;
            Database database = i_document.GetDatabase();
            i_document.StartUndo();
            using (var tr = database.TransactionManager.StartTransaction())
            {
                using (var bt = tr.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    if (bt.Has(hmXref.Name))
                    {
                        tr.Abort();
                        return false;
                    }
                }

                tr.Commit();
            }

            ObjectId xrefObjId = database.AttachXref(hmXref.FilePath, hmXref.Name);

            // A label is stored under the key "Label" only when one is given; a null or empty
            // label leaves the new xref without one.
            if (!string.IsNullOrEmpty(hmXref.Label))
            {
                //	Set label.
                EntityControl.SetLabel(xrefObjId, "Label", hmXref.Label);
            }

            return true;
        }

        /// <summary>
        /// Returns null when the name already exists. Otherwise it attaches the xref directly,
        /// copies the new block's handle into hmStr.Handle, and returns a fresh empty
        /// BlockTableRecord, which is never added to the database, as the non-null success result.
        /// </summary>
        public override SymbolTableRecord CreateTeighaSymbolTableRecord(HmSymbolTableRecord hmStr)
        {
            HmXref hmXref = hmStr as HmXref;
            Database database = Document.GetDatabase();
            ObjectId xrefObjId;
            using (var tr = database.TransactionManager.StartTransaction())
            {
                using (var bt = tr.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    if (bt.Has(hmXref.Name))
                    {
                        return null;
                    }
                }
            }

            xrefObjId = database.AttachXref(hmXref.FilePath, hmXref.Name);
            hmStr.Handle = xrefObjId.Handle.Value;

            if (!string.IsNullOrEmpty(hmXref.Label))
            {
                //	Set label.
                EntityControl.SetLabel(xrefObjId, "Label", hmXref.Label);
            }

            return new BlockTableRecord();
        }

        /// <summary>
        /// The lookup goes by block name alone: whichever block has that name becomes an HmXref
        /// carrying its name, handle and PathName, and a missing name returns false with outItem
        /// left unchanged.
        /// </summary>
        public override bool GetItembyName(DravoTo i_document, string name, ref HmSymbolTableRecord outItem)
        {
            HmXref hmXref = null;

            var tgDb = i_document.GetDatabase();
            using (var transaction = tgDb.TransactionManager.StartTransaction())
            {
                using (var blockTable = (BlockTable)transaction.GetObject(tgDb.BlockTableId, OpenMode.ForRead))
                {
                    if (!blockTable.Has(name))
                    {
                        transaction.Abort();
                        return false;
                    }

                    using (var blockTableRecord = transaction.GetObject(blockTable[name], OpenMode.ForRead) as BlockTableRecord)
                    {
                        hmXref = new HmXref(blockTableRecord.Name);
                        hmXref.Handle = blockTableRecord.Id.Handle.Value;
                        hmXref.FilePath = blockTableRecord.PathName;
                    }
                }
                transaction.Commit();
            };
            outItem = hmXref;
            return outItem != null;
        }

        /// <summary>
        /// The reload affects only the block named by hmXref.Name; the record's other fields, such
        /// as FilePath and Label, are not applied here.
        /// </summary>
        public override bool Update(DravoTo i_document, HmSymbolTableRecord hmTableRecord)
        {
            HmXref hmXref = hmTableRecord as HmXref;
            Database database = i_document.GetDatabase();
            i_document.StartUndo();
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                using (var blockTable = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead))
                {
                    if (!blockTable.Has(hmXref.Name))
                    {
                        transaction.Abort();
                        return false;
                    }

                    using (var objectIdCollection = new ObjectIdCollection())
                    {
                        objectIdCollection.Add(blockTable[hmXref.Name]);
                        database.ReloadXrefs(objectIdCollection);
                    }
                }

                transaction.Commit();
            }

            return true;
        }

        /// <summary>
        /// Detaches the block with that name inside an undo step and returns false if no block has
        /// the name.
        /// </summary>
        internal bool Remove(DravoTo i_document, String name)
        {
            Database database = i_document.GetDatabase();
            i_document.StartUndo();
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                using (var blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    if (!blockTable.Has(name))
                    {
                        transaction.Abort();
                        return false;
                    }

                    ObjectId objId = blockTable[name];
                    i_document.GetDatabase().DetachXref(objId);
                }

                transaction.Commit();
            }

            return true;
        }

        /// <summary>
        /// Detaches every resolved xref reachable from the host drawing. The names gathered along
        /// the way stay in a local list that is not returned, and the method returns true in every
        /// case.
        /// </summary>
        internal bool RemoveAll(DravoTo i_document)
        {
            var tgDb = i_document.GetDatabase();

            List<string> list = new List<string>();
            i_document.StartUndo();
            var treeRoot = tgDb.GetHostDwgXrefGraph(true).RootNode;
            RemoveListChildren(treeRoot, tgDb, list);

            return true;
        }

        internal List<string> GetNames(DravoTo i_document)
        {
            var tgDb = i_document.GetDatabase();
            List<string> list = new List<string>();
            var treeRoot = tgDb.GetHostDwgXrefGraph(true).RootNode;

            AddListChildren(treeRoot, tgDb, list);

            return list;
        }

        /// <summary>
        /// Depth-first, parent before children: a resolved xref A holding nested xref B adds "A"
        /// and then "B". Unresolved nodes are skipped together with everything below them, and each
        /// name is read in its own short transaction.
        /// </summary>
        private void AddListChildren(GraphNode i_root, Database i_tgDb, List<string> names)
        {
            for (int i = 0; i < i_root.NumOut; i++)
            {
                var xrefNode = i_root.Out(i) as XrefGraphNode;
                if (xrefNode.XrefStatus == XrefStatus.Resolved)
                {
                    using (var transaction = i_tgDb.TransactionManager.StartTransaction())
                    {
                        using (var btr = transaction.GetObject(xrefNode.BlockTableRecordId, OpenMode.ForRead) as BlockTableRecord)
                        {
                            names.Add(btr.Name);
                        }
                        transaction.Commit();
                    }

                    AddListChildren(xrefNode, i_tgDb, names);
                }
            }
        }

        /// <summary>
        /// For each resolved node whose record is not already erased, the name is collected, the
        /// xref is detached, and the record is erased if detaching left it in place. The recursion
        /// then descends into that node's children, so nested xrefs are visited after their parent.
        /// </summary>
        private void RemoveListChildren(GraphNode i_root, Database database, List<string> names)
        {
            for (int i = 0; i < i_root.NumOut; i++)
            {
                var xrefNode = i_root.Out(i) as XrefGraphNode;
                if (xrefNode.XrefStatus == XrefStatus.Resolved)
                {
                    if (!xrefNode.BlockTableRecordId.IsErased)
                    {
                        using (var transaction = database.TransactionManager.StartTransaction())
                        {
                            using (var btr = transaction.GetObject(xrefNode.BlockTableRecordId, OpenMode.ForWrite) as BlockTableRecord)
                            {
                                names.Add(btr.Name);
                                database.DetachXref(xrefNode.BlockTableRecordId);
                                if (!btr.IsErased)
                                    btr.Erase();
                            }
                            transaction.Commit();
                        }

                        RemoveListChildren(xrefNode, database, names);
                    }
                }
            }
        }
    }
}
