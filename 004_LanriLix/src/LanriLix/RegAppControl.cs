/*
 * Manages registered application names in the Teigha RegApp table, the names under which XData is
 * attached. Add registers a name when it is absent. CreateTeighaSymbolTableRecord returns an empty
 * detached record when the name is free. GetItembyName reads a name and its handle back into an
 * HmRegApp.
 */
using Teigha.DatabaseServices;

namespace LanriLix
{
    internal class RegAppControl : SymbolTableControl
    {
        /// <summary>
        /// Calls StartUndo, then adds a record named after the HmRegApp when the table lacks that
        /// name. Returns true whether or not a record was added, and the handle is not written
        /// back.
        /// </summary>
        public override bool Add(DravoTo i_document, HmSymbolTableRecord hmTableRecord)
        {
            Database database = i_document.GetDatabase();
            string regAppName = (hmTableRecord as HmRegApp).Name;
            TransactionManager tm = database.TransactionManager;
            i_document.StartUndo();
            using (Transaction trans = tm.StartTransaction())
            {
                using (RegAppTable regappTable = trans.GetObject(database.RegAppTableId,
                    OpenMode.ForWrite) as RegAppTable)
                {
                    if (!regappTable.Has(regAppName))
                    {
                        using (RegAppTableRecord regappRecord = new RegAppTableRecord())
                        {
                            regappRecord.Name = regAppName;
                            regappTable.Add(regappRecord);
                            trans.AddNewlyCreatedDBObject(regappRecord, true);
                        }
                    }
                }

                trans.Commit();
            }
            return true;
        }

        public override SymbolTableRecord CreateTeighaSymbolTableRecord(HmSymbolTableRecord hmStr)
        {
            HmRegApp hmRegApp = hmStr as HmRegApp;
            if (hmRegApp == null)
                return null;
            // The existence check runs in a read-only transaction that is left uncommitted.
            Database database = Document.GetDatabase();
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                using (RegAppTable regappTable = trans.GetObject(database.RegAppTableId, OpenMode.ForRead) as RegAppTable)
                {
                    if (regappTable.Has(hmRegApp.Name))
                        return null;
                }
            }
            // The returned record has nothing from hmStr copied onto it, not even the name.
            return new RegAppTableRecord();
        }

        /// <summary>
        /// Only the name and handle are read. An unknown name aborts the transaction and returns
        /// false with outItem unchanged.
        /// </summary>
        public override bool GetItembyName(DravoTo i_document, string name, ref HmSymbolTableRecord outItem)
        {
            HmRegApp outRegApp = null;
            Database database = i_document.GetDatabase();
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                using (RegAppTable regappTable = trans.GetObject(database.RegAppTableId, OpenMode.ForRead) as RegAppTable)
                {
                    if (!regappTable.Has(name))
                    {
                        trans.Abort();
                        return false;
                    }

                    using (RegAppTableRecord regappRecord = trans.GetObject(regappTable[name], OpenMode.ForRead) as RegAppTableRecord)
                    {
                        outRegApp = new HmRegApp(regappRecord.Name);
                        outRegApp.Handle = regappRecord.Id.Handle.Value;
                    }
                }
                trans.Commit();
            }
            outItem = outRegApp;
            if (outItem != null)
                return true;
            else
                return false;
        }
    }   // end of RegAppControl
} // end of namespace
