/*
 * Keeps extended data (xdata) in step between a document's HmXData store and the matching objects
 * in its Teigha database. The setting and clearing methods validate their inputs and resolve the
 * entity handle to an ObjectId with TryGetObjectId. They write the HmXData store first and then
 * the database object inside a transaction, so a rejected HmXData write leaves the database
 * untouched. An application name must be in the database RegAppTable before items can be set;
 * HasRegisteredApplication and RegisterApplication put names there and into HmXData. The GetXData
 * methods read only HmXData, while ConvertHmXDataValueToTeigha turns stored values into Teigha
 * types before they go into a TypedValue.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Serialization;

using Teigha.Geometry;
using Teigha.Runtime;
using Teigha.DatabaseServices;

using HmGeometry;

using LanriLix.Entities;

namespace LanriLix
{
    public static class HmXDataManager
    {
        /// <summary>
        /// Maps HmGeometry points and vectors to Teigha values through ConvertGeometry.ToPoint3d
        /// and wraps an Int64 in a Handle. Any other value, strings and numbers included, passes
        /// through unchanged so TypedValue receives it as is.
        /// </summary>
        private static object ConvertHmXDataValueToTeigha(object i_hmVal)
        {
            if (i_hmVal is HmGeometry.HmPoint3D)
            {
                return ConvertGeometry.ToPoint3d(i_hmVal as HmGeometry.HmPoint3D);
            }
            else if (i_hmVal is HmGeometry.HmVector3D)
            {
                return ConvertGeometry.ToPoint3d(i_hmVal as HmGeometry.HmVector3D);
            }
            else if (i_hmVal is System.Int64) // HmHandleValue in HmXData
            {
                return new Handle((Int64)i_hmVal);
            }
            return i_hmVal;
        }

        /// <summary>
        /// Writes one value into the HmXData store, taking the group code from the TypedValue. A
        /// null store or any exception thrown by SetItem yields false instead of propagating.
        /// </summary>
        private static bool SetHmItem(HmXData i_hmXData, Int64 i_handle, string i_regAppName, int i_index, TypedValue i_typVal)
        {
            if (i_hmXData == null)
                return false;

            try
            {
                return i_hmXData.SetItem(i_handle, i_regAppName, i_index, i_typVal.Value, (DxfCode)i_typVal.TypeCode);
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the database object's xdata with the entries of i_hmResBuf, whose first entry
        /// must be the application name (group 1001). Later entries are converted and copied in
        /// order, but entries with a null value are dropped, so the ones after them move up: [name,
        /// (1000,"a"), (1040,null), (1070,5)] becomes name, "a", 5. A non-positive handle, an
        /// unknown or erased object or an invalid name returns false before any transaction starts.
        /// </summary>
        private static bool SetTeighaResultBuffer(Int64 i_handle, Database i_tgDb, KeyValuePair<DxfCode, object>[] i_hmResBuf)
        {
            if (i_handle <= 0 || i_tgDb == null)
                return false;

            if (i_hmResBuf == null || i_hmResBuf.Length < 1 || i_hmResBuf[0].Key != DxfCode.ExtendedDataRegAppName)
                return false;

            ObjectId objId;
            Handle handle = new Handle(i_handle);
            if (i_tgDb.TryGetObjectId(handle, out objId) == false) // get object id of the handle in the database
                return false;

            // An erased object can still resolve to an id, so it is rejected here before anything
            // is written.
            if (objId.IsErased)
                return false;

            string tgRegAppName = i_hmResBuf[0].Value as string;
            if (string.IsNullOrEmpty(tgRegAppName) || HmXData.IsValidRegAppName(tgRegAppName) == false)
                return false;

            // The whole buffer is built before the transaction opens and is disposed only after
            // the commit, once the object has taken its xdata.
            using (ResultBuffer tgResBuf = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, tgRegAppName)))
            {
                for (int i = 1; i < i_hmResBuf.Length; ++i)
                {
                    if (i_hmResBuf[i].Value != null)
                    {
                        // Conversion happens here so HmGeometry points and Int64 handles reach the
                        // TypedValue as Teigha types.
                        tgResBuf.Add(new TypedValue((int)i_hmResBuf[i].Key, ConvertHmXDataValueToTeigha(i_hmResBuf[i].Value)));
                    }
                }

                using (Transaction tr = i_tgDb.TransactionManager.StartTransaction())
                {
                    using (DBObject dbObj = tr.GetObject(objId, OpenMode.ForWrite))
                    {
                        dbObj.XData = tgResBuf;
                    }

                    tr.Commit();
                }
            }

            return true;
        }

        /// <summary>
        /// Reports whether the name is in the database RegAppTable, which is what the xdata setters
        /// require. With i_forceAdd each registry fills the other's gap: a name only in the table
        /// is added to HmXData with DefaultNumberOfItems, and a name only in HmXData gets a new
        /// table record. A name in neither stays unregistered, and the result is false even when
        /// forced.
        /// </summary>
        public static bool HasRegisteredApplication(this HmXData i_hmXData, string i_regAppName, bool i_forceAdd = false)
        {
            if (i_hmXData == null || string.IsNullOrEmpty(i_regAppName))
                return false;
            // Without a database the RegAppTable cannot be checked, so the name counts as
            // unregistered.
            Database tgDb = i_hmXData.Document.GetDatabase();
            if (tgDb == null)
                return false;

            bool isAddedToHmRegApps = i_hmXData.HasRegApp(i_regAppName);
            bool isAddedToTeighaRegAppTable = false;

            using (Transaction tr = tgDb.TransactionManager.StartTransaction())
            {
                // The table is opened for read and is upgraded only when a record has to be added.
                using (RegAppTable regAppTable = tr.GetObject(tgDb.RegAppTableId, OpenMode.ForRead) as RegAppTable)
                {
                    if (regAppTable.Has(i_regAppName))
                    {
                        isAddedToTeighaRegAppTable = true;

                        if (isAddedToHmRegApps == false && i_forceAdd)
                        {
                            i_hmXData.SetRegApp(i_regAppName, HmXData.DefaultNumberOfItems);
                        }
                    }
                    else
                    {
                        if (isAddedToHmRegApps && i_forceAdd)
                        {
                            // UpgradeOpen is needed because the table was opened for read, and Add
                            // on a read-only table would fail.
                            regAppTable.UpgradeOpen();
                            RegAppTableRecord regAppTableRec = new RegAppTableRecord();
                            regAppTableRec.Name = i_regAppName;
                            regAppTable.Add(regAppTableRec);
                            // AddNewlyCreatedDBObject ties the new record to the transaction so
                            // the commit below keeps it.
                            tr.AddNewlyCreatedDBObject(regAppTableRec, true);
                            regAppTableRec.Dispose();
                            isAddedToTeighaRegAppTable = true;
                        }
                    }

                    tr.Commit();
                }
            }

            return isAddedToTeighaRegAppTable;
        }

        /// <summary>
        /// Returns the HmXData item count for a name. It returns -1 when the arguments are missing
        /// or the name is absent from the database RegAppTable; no registration is forced because
        /// i_forceAdd keeps its default of false.
        /// </summary>
        public static int NumberOfItemsForRegApp(this HmXData i_hmXData, string i_regAppName)
        {
            if (i_hmXData == null || string.IsNullOrEmpty(i_regAppName) || HasRegisteredApplication(i_hmXData, i_regAppName) == false)
                return -1;

            return i_hmXData.NumberOfItems(i_regAppName);
        }

        /// <summary>
        /// Adds names to the database RegAppTable, which is opened for write up front. An empty or
        /// invalid i_regAppName switches to registering every name HmXData already knows; with no
        /// names the transaction is aborted and false is returned. A valid name is first set in
        /// HmXData with i_numItems and then given a table record if it lacks one. The result is
        /// true whenever the transaction commits, even if every name was already present.
        /// </summary>
        public static bool RegisterApplication(this HmXData i_hmXData, string i_regAppName = null, int i_numItems = -1)
        {
            if (i_hmXData == null || i_hmXData.Document == null)
                return false;
            Database tgDb = i_hmXData.Document.GetDatabase();
            if (tgDb == null)
                return false;

            using (Transaction tr = tgDb.TransactionManager.StartTransaction())
            {
                using (RegAppTable regAppTable = tr.GetObject(tgDb.RegAppTableId, OpenMode.ForWrite) as RegAppTable)
                {
                    //  Register all
                    if (string.IsNullOrEmpty(i_regAppName) || HmXData.IsValidRegAppName(i_regAppName) == false)
                    {
                        List<string> res = i_hmXData.GetRegAppNames();
                        if (res.Any() == false)
                        {
                            tr.Abort();
                            return false;
                        }
                        // Only names missing from the table get a record, so a second call with
                        // the same names adds nothing.
                        foreach (string regAppName in res)
                        {
                            if (regAppTable.Has(regAppName) == false)
                            {
                                RegAppTableRecord regAppTableRec = new RegAppTableRecord();
                                regAppTableRec.Name = regAppName;
                                regAppTable.Add(regAppTableRec);
                                tr.AddNewlyCreatedDBObject(regAppTableRec, true);
                                regAppTableRec.Dispose();

                                HmSymbolTableRecord regHmApp = null;
                                i_hmXData.Document.RegApps.GetItembyName(regAppName, ref regHmApp);
                            }
                        }
                    }
                    else // Register with regAppName
                    {
                        // SetRegApp runs before the table check, so the HmXData item count is
                        // updated even when the table already holds the name.
                        i_hmXData.SetRegApp(i_regAppName, i_numItems);

                        if (regAppTable.Has(i_regAppName) == false)
                        {
                            RegAppTableRecord regAppTableRec = new RegAppTableRecord();
                            regAppTableRec.Name = i_regAppName;
                            regAppTable.Add(regAppTableRec);
                            tr.AddNewlyCreatedDBObject(regAppTableRec, true);
                            regAppTableRec.Dispose();

                            // The document's own RegApps entry is fetched by name and passed to
                            // its Add, next to the new table record.
                            HmSymbolTableRecord regHmApp = null;
                            i_hmXData.Document.RegApps.GetItembyName(i_regAppName, ref regHmApp);
                            i_hmXData.Document.RegApps.Add(regHmApp);
                        }
                    }
                }

                tr.Commit();
            }

            return true;
        }

        //  Set xdatat for each entity
        //  First, set xdata for each entity in hareware, and then set xdata for the existing entity in openedDocument's database
        public static bool SetXData(this HmEntity i_hmEnt, string i_regAppName, int i_index, DxfCode? i_itemCode, object i_dataItem)
        {
            // Writes one item to both stores: HmXData first and, only if that succeeds, the
            // database object in a transaction. The same index addresses the database buffer for
            // the application, whose position 0 holds the name itself.
            if (i_hmEnt == null || i_hmEnt.Handle < 0)
                return false;

            var doc = i_hmEnt.GetDocument();
            if (doc == null)
                return false;
            HmXData hmxData = doc.XData;
            Database tgDb = doc.GetDatabase();
            if (hmxData == null || tgDb == null)
                return false;

            ObjectId tgObjId;
            Handle tgHandle = new Handle(i_hmEnt.Handle);
            if (tgDb.TryGetObjectId(tgHandle, out tgObjId) == false)
                return false;

            // No registration is forced here, so a name missing from the RegAppTable fails. With 4
            // items registered, indices 0 to 3 pass and index 4 is rejected.
            if (hmxData.HasRegisteredApplication(i_regAppName, false) == false ||
                i_index >= hmxData.NumberOfItemsForRegApp(i_regAppName))
                return false;

            // An explicit code is used when given; otherwise HmXData.GetDxfCode derives one from
            // the value, and a value it cannot classify fails the call.
            DxfCode itmCode;
            if (i_itemCode.HasValue == false)
            {
                var value = HmXData.GetDxfCode(i_dataItem);
                if (value.HasValue == false)
                    return false;
                itmCode = value.Value;
            }
            else
            {
                itmCode = i_itemCode.Value;
            }

            if (hmxData.SetItem(i_hmEnt.Handle, i_regAppName, i_index, i_dataItem, i_itemCode) == false)
                return false;

            using (Transaction tr = tgDb.TransactionManager.StartTransaction())
            {
                using (DBObject dbObj = tr.GetObject(tgObjId, OpenMode.ForWrite))
                {
                    using (ResultBuffer tgResBufCur = dbObj.GetXDataForApplication(i_regAppName))
                    {
                        // A null buffer, meaning the object has no data for this application,
                        // selects the branch that builds a buffer from scratch.
                        TypedValue[] tgTypValArrayCur = tgResBufCur?.AsArray();

                        if (tgTypValArrayCur != null) // The existing regApp in database object is not empty, just replace the xdata
                        {
                            // When the index lies past the current end, the array is grown to
                            // i_index + 1 entries and the existing entries are copied. For
                            // example, 3 entries and index 5 give 6 slots, with slots 0 to 2
                            // copied.
                            if (i_index >= tgTypValArrayCur.Length)
                            {
                                TypedValue[] tgTypValArrayTmp = new TypedValue[i_index + 1];
                                for (int t = 0; t < tgTypValArrayCur.Length; ++t)
                                {
                                    tgTypValArrayTmp[t] = tgTypValArrayCur[t];
                                }
                                tgTypValArrayCur = tgTypValArrayTmp;
                            }

                            // Only the entry at i_index is overwritten, so every other entry keeps
                            // its position.
                            tgTypValArrayCur[i_index] = new TypedValue((int)itmCode, HmXDataManager.ConvertHmXDataValueToTeigha(i_dataItem));

                            // A fresh buffer is filled from the array and assigned, so the object
                            // receives the full list for the application, name entry included.
                            using (ResultBuffer tgResBufNew = new ResultBuffer())
                            {
                                foreach (TypedValue typ in tgTypValArrayCur)
                                {
                                    tgResBufNew.Add(typ);
                                }
                                dbObj.XData = tgResBufNew;
                            }
                        }
                        else // The existing regApp in database object is empty, set xdata from the first value
                        {
                            // With no prior data the buffer is rebuilt from HmXData: the name
                            // comes first, then the items before i_index, then the new item. For
                            // i_index = 3, items 1 and 2 are copied from HmXData, or written as an
                            // empty 1000 string where none exists, so the new item lands at
                            // position 3. For i_index 0 only the name entry is written.
                            using (ResultBuffer tgResBuf = new ResultBuffer())
                            {
                                tgResBuf.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, i_regAppName));

                                if (i_index >= 1)
                                {
                                    for (int i = 1; i < i_index; ++i)
                                    {
                                        var hmItem = hmxData.GetItem(i_hmEnt.Handle, i_regAppName, i);
                                        if (hmItem.HasValue && hmItem.Value.Value != null)
                                            tgResBuf.Add(new TypedValue((int)hmItem.Value.Key, HmXDataManager.ConvertHmXDataValueToTeigha(hmItem.Value.Value)));
                                        else
                                            tgResBuf.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, string.Empty));
                                    }

                                    tgResBuf.Add(new TypedValue((int)itmCode, HmXDataManager.ConvertHmXDataValueToTeigha(i_dataItem)));
                                }

                                dbObj.XData = tgResBuf;
                            }
                        }
                    }
                }

                tr.Commit();
            }

            return true;
        }

        /// <summary>
        /// Same as the full overload, with the group code derived from i_dataItem.
        /// </summary>
        public static bool SetXData(this HmEntity i_hmEnt, string i_regAppName, int i_index, object i_dataItem)
        {
            return SetXData(i_hmEnt, i_regAppName, i_index, null, i_dataItem);
        }

        //  Get XDatat from HmXData, use index since item can be an empty string in HmXData
        public static KeyValuePair<DxfCode, object>? GetXData(this HmEntity i_hmEnt, string i_regAppName, int i_index)
        {
            // Reads only from HmXData, never from the database object. The result is null for a
            // non-positive handle or a missing document or store, and otherwise whatever GetItem
            // returns.
            if (i_hmEnt == null || i_hmEnt.Handle <= 0)
                return null;

            var doc = i_hmEnt.GetDocument();
            if (doc == null)
                return null;

            HmXData hmxData = doc.XData;
            if (hmxData == null)
                return null;

            return hmxData.GetItem(i_hmEnt.Handle, i_regAppName, i_index);
        }

        /// <summary>
        /// Does the same lookup as GetXData by index but returns only the value part, or null when
        /// GetItem yields no item.
        /// </summary>
        public static object GetXDataValue(this HmEntity i_hmEnt, string i_regAppName, int i_index)
        {
            if (i_hmEnt == null || i_hmEnt.Handle <= 0)
                return null;

            var doc = i_hmEnt.GetDocument();
            if (doc == null)
                return null;

            HmXData hmxData = doc.XData;
            if (hmxData == null)
                return null;

            var xdata = hmxData.GetItem(i_hmEnt.Handle, i_regAppName, i_index);
            if (xdata == null) return null;

            return xdata.Value.Value;
        }

        /// <summary>
        /// Replaces all of an entity's data for one application with i_hmResBuf, whose first entry
        /// must be the name as a string under group 1001. HmXData receives the array unchanged,
        /// while the database copy goes through SetTeighaResultBuffer, which drops null values. The
        /// return value reflects only the database step.
        /// </summary>
        public static bool SetXData(this HmEntity i_hmEnt, KeyValuePair<DxfCode, object>[] i_hmResBuf)
        {
            if (i_hmEnt == null || i_hmEnt.Handle <= 0)
                return false;

            var doc = i_hmEnt.GetDocument();
            if (doc == null)
                return false;

            HmXData hmxData = doc.XData;
            Database tgDb = doc.GetDatabase();
            if (hmxData == null || tgDb == null)
                return false;

            if (i_hmResBuf == null || i_hmResBuf.Length < 1 || i_hmResBuf[0].Key != DxfCode.ExtendedDataRegAppName || (i_hmResBuf[0].Value is System.String) == false)
                return false;

            string regAppName = i_hmResBuf[0].Value as string;
            if (string.IsNullOrEmpty(regAppName) || HmXData.IsValidRegAppName(regAppName) == false)
                return false;

            hmxData.SetResultBuffer(i_hmEnt.Handle, regAppName, i_hmResBuf);

            return HmXDataManager.SetTeighaResultBuffer(i_hmEnt.Handle, tgDb, i_hmResBuf);
        }

        //  Get XDatat from HmXData, Cannot use index
        public static KeyValuePair<DxfCode, object>[] GetXData(this HmEntity i_hmEnt, string i_regAppName)
        {
            // Returns the whole stored array for the application from HmXData. It returns null
            // when the entity, document, store or name is missing, or when GetResultBuffer reports
            // no data.
            if (i_hmEnt == null || i_hmEnt.Handle <= 0)
                return null;

            var doc = i_hmEnt.GetDocument();
            if (doc == null)
                return null;

            HmXData hmxData = doc.XData;
            if (hmxData == null)
                return null;

            if (string.IsNullOrEmpty(i_regAppName))
                return null;

            KeyValuePair<DxfCode, object>[] resBuf;
            if (hmxData.GetResultBuffer(i_hmEnt.Handle, i_regAppName, out resBuf))
            {
                return resBuf;
            }

            return null;
        }

        //  Clear XData for the registered regApp
        public static bool ClearXData(this HmEntity i_hmEnt, string i_regAppName)
        {
            // Empties an entity's data for one application in HmXData, then writes a buffer
            // holding only the name (group 1001) to the database object, which leaves it no items
            // for that application. Each step must succeed before the next runs. Returning inside
            // the transaction block without Commit discards the transaction.
            if (i_hmEnt == null || i_hmEnt.Handle <= 0)
                return false;
            
            if (string.IsNullOrEmpty(i_regAppName))
                return false;

            var doc = i_hmEnt.GetDocument();
            if (doc == null)
                return false;

            HmXData hmxData = doc.XData;
            Database tgDb = doc.GetDatabase();
            if (hmxData == null || tgDb == null)
                return false;

            if (hmxData.HasRegisteredApplication(i_regAppName, false) == false)
                return false;

            if (hmxData.RemoveXData(i_hmEnt.Handle, i_regAppName) == false)
                return false;

            ObjectId tgObjId;
            Handle tgHandle = new Handle(i_hmEnt.Handle);
            if (tgDb.TryGetObjectId(tgHandle, out tgObjId) == false)
                return false;
            using (Transaction tr = tgDb.TransactionManager.StartTransaction())
            {
                using (DBObject dbObj = tr.GetObject(tgObjId, OpenMode.ForWrite))
                {
                    if (dbObj == null)
                        return false;

                    dbObj.XData = new ResultBuffer(new TypedValue(1001, i_regAppName));
                    tr.Commit();
                }
            }

            return true;
        }

        /// <summary>
        /// Clears one application's data on every entity in the database. HmXData first drops it
        /// for all handles. Then each entity of every block table record, including model space,
        /// paper spaces and block definitions, is opened for write; any entity that carries data
        /// for the name gets a name-only buffer. A single commit covers all the changes.
        /// </summary>
        public static bool ClearAllXDataOfRegApp(this HmXData i_hmXData, string i_regAppName)
        {
            if (i_hmXData == null || i_hmXData.Document == null)
                return false;
            Database tgDb = i_hmXData.Document.GetDatabase();
            if (tgDb == null)
                return false;

            if (string.IsNullOrEmpty(i_regAppName) || i_hmXData.HasRegisteredApplication(i_regAppName) == false)
                return false;

            if (i_hmXData.RemoveAllXDataOfRegApp(i_regAppName, false) == false)
                return false;

            using (Transaction tr = tgDb.TransactionManager.StartTransaction())
            {
                // The using and foreach headers are stacked so each block table record is disposed
                // after its entities have been visited.
                using (BlockTable blkTbl = tr.GetObject(tgDb.BlockTableId, OpenMode.ForRead) as BlockTable)
                foreach (ObjectId btrId in blkTbl)
                using (BlockTableRecord curSpace = tr.GetObject(btrId, OpenMode.ForRead) as BlockTableRecord)
                {
                    foreach(ObjectId id in curSpace)
                    {
                        DBObject obj = tr.GetObject(id, OpenMode.ForWrite);
                        using (ResultBuffer resbuf = obj.GetXDataForApplication(i_regAppName))
                        {
                            if (resbuf == null || resbuf.AsArray().Length == 0)
                                continue;

                            obj.XData = new ResultBuffer(new TypedValue(1001, i_regAppName));
                        }
                    }
                }

                tr.Commit();
            }

            return true;
        }
    }
}
