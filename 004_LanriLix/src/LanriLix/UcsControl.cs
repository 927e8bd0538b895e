/*
 * Carries user coordinate systems between HmUcs models and the drawing database's UCS table,
 * matching records by name. Add and Update open an undo step through the document before their
 * transaction. Add also makes a record marked IsDefault the database's base UCS. GetItembyName
 * converts origin and axes back into HmPoint3D and HmVector3D values.
 */
using HmGeometry;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace LanriLix
{
    internal class UcsControl : SymbolTableControl
    {
        /// <summary>
        /// Adds the UCS only when its name is free; an existing name leaves the table unchanged and
        /// still returns true. The input must be an HmUcs, because the cast result is used without
        /// a null check.
        /// </summary>
        public override bool Add(DravoTo i_document, HmSymbolTableRecord hmTableRecord)
        {
            HmUcs tableRecord = hmTableRecord as HmUcs;
            Database database = i_document.GetDatabase();
            i_document.StartUndo(false, false);
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                using (UcsTable ucsTable = transaction.GetObject(database.UcsTableId, OpenMode.ForWrite) as UcsTable)
                {
                    if (!ucsTable.Has(tableRecord.Name))
                    {
                        using (UcsTableRecord tableRecord1 = new UcsTableRecord())
                        {                            
                            tableRecord1.Name = tableRecord.Name;
                            // Origin and axes are built from the model's coordinate arrays.
                            tableRecord1.Origin = new Teigha.Geometry.Point3d(tableRecord.Origin.ToArray());
                            tableRecord1.XAxis = new Teigha.Geometry.Vector3d(tableRecord.XAxis.ToArray());
                            tableRecord1.YAxis = new Teigha.Geometry.Vector3d(tableRecord.YAxis.ToArray());
                            ObjectId id = ucsTable.Add(tableRecord1);
                            tableRecord.Handle = id.Handle.Value;
                            transaction.AddNewlyCreatedDBObject(tableRecord1, true);
                            //Label
                            if (!string.IsNullOrEmpty(tableRecord.Label))
                            {
                                EntityControl.SetLabel(id, "Label",tableRecord.Label);
                            }
                            // Only a record flagged IsDefault becomes the database's UcsBase,
                            // using the id assigned by Add above.
                            if (tableRecord.IsDefault)
                            {
                                database.UcsBase = tableRecord1.Id;
                            }
                        }
                    }
                }
                transaction.Commit();
            }
            return true;
        }
        /// <summary>
        /// Returns a UcsTableRecord carrying origin and axes, without adding it to the table.
        /// Returns null when the input is not an HmUcs or its name already exists in the Document
        /// database. The caller adds and owns the record.
        /// </summary>
        public override SymbolTableRecord CreateTeighaSymbolTableRecord(HmSymbolTableRecord hmStr)
        {
            HmUcs hmUcs = hmStr as HmUcs;
            if (hmUcs == null)
                return null;

            Database database = Document.GetDatabase();
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                using (UcsTable ucsTable = transaction.GetObject(database.UcsTableId, OpenMode.ForRead) as UcsTable)
                {
                    if (ucsTable.Has(hmUcs.Name))
                        return null;
                }
            }
            return new UcsTableRecord()
            {
                Origin = ConvertGeometry.ToPoint3d(hmUcs.Origin),
                XAxis = ConvertGeometry.ToVector3d(hmUcs.XAxis),
                YAxis = ConvertGeometry.ToVector3d(hmUcs.YAxis)
            };
        }

        /// <summary>
        /// Returns false and leaves outItem unchanged when the name is missing. Otherwise it builds
        /// an HmUcs with the record's name, handle, origin and both axes.
        /// </summary>
        public override bool GetItembyName(DravoTo i_document,string name, ref HmSymbolTableRecord outItem)
        {
            HmUcs tableRecord;
            Database database = i_document.GetDatabase();
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                using (UcsTable ucsTable = transaction.GetObject(database.UcsTableId, OpenMode.ForRead) as UcsTable)
                {
                    if (!ucsTable.Has(name))
                    {
                        transaction.Abort();
                        return false;
                    }
                    using (UcsTableRecord ucsRec = transaction.GetObject(ucsTable[name], OpenMode.ForRead) as UcsTableRecord)
                    {
                        tableRecord = new HmUcs(ucsRec.Name);
                        tableRecord.Handle = ucsRec.Id.Handle.Value;
                        tableRecord.Origin = new HmPoint3D(ucsRec.Origin.ToArray());
                        tableRecord.XAxis = new HmVector3D(ucsRec.XAxis.X, ucsRec.XAxis.Y, ucsRec.XAxis.Z);
                        tableRecord.YAxis = new HmVector3D(ucsRec.YAxis.X, ucsRec.YAxis.Y, ucsRec.YAxis.Z);
                    }
                }
                transaction.Commit();
            }
            outItem = tableRecord;
            return (outItem != null ? true : false);
        }

        /// <summary>
        /// Overwrites the origin and axes of the UCS whose name matches the model, writing each
        /// only when it differs. A missing name aborts and returns false. The name is the lookup
        /// key, so assigning it back does not rename the record.
        /// </summary>
        public override bool Update(DravoTo i_document, HmSymbolTableRecord hmTableRecord)
        {
            Database database = i_document.GetDatabase();
            if (database == null || hmTableRecord == null)
                return false;
            HmUcs hmUcs = hmTableRecord as HmUcs;
            i_document.StartUndo(false, false);
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                using (UcsTable ucsTable = transaction.GetObject(database.UcsTableId, OpenMode.ForWrite) as UcsTable)
                {
                    if (!ucsTable.Has(hmUcs.Name))
                    {
                        transaction.Abort();
                        return false;
                    }
                    using (UcsTableRecord ucsRec = transaction.GetObject(ucsTable[hmUcs.Name], OpenMode.ForWrite) as UcsTableRecord)
                    {
                        ucsRec.Name = hmUcs.Name;
                        if (ucsRec.Origin != new Point3d(hmUcs.Origin.ToArray())) { ucsRec.Origin = new Teigha.Geometry.Point3d(hmUcs.Origin.ToArray()); }
                        if (ucsRec.XAxis != new Vector3d(hmUcs.XAxis.ToArray())) { ucsRec.XAxis = new Teigha.Geometry.Vector3d(hmUcs.XAxis.ToArray()); }
                        if(ucsRec.YAxis != new Vector3d(hmUcs.YAxis.ToArray())) { ucsRec.YAxis = new Teigha.Geometry.Vector3d(hmUcs.YAxis.ToArray()); }
                    }
                }
                transaction.Commit();
            }
            return true;
        }
    }
}
