/*
 * Converts drawing entities between Teigha database Entity objects and the program's HmEntity
 * model in both directions, and holds the shared property copying that subclasses build on.
 * Subclasses supply the per-kind create and update methods. This base class copies color, layer,
 * linetype, linetype scale, line weight, visibility, transparency, a "Label" xdata string and
 * extension-dictionary Xrecords. The table lookups and the Hm-side reads go through the
 * TopTransaction of the Document's database, so the caller must already have a transaction open.
 * SetXRecord and the static delete methods start their own transactions. SetQTreeHash,
 * SetEntityDic and ModifyProperty then register the HmEntity under the entity's handle value in
 * the Document's quad-tree hash and entity dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LanriLix.Entities;
using LanriLix.Util;
using LanriLix.Util.Geo;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

namespace LanriLix
{
    /// <summary>
    /// Base for per-kind converters; instance members that reach the database or the entity
    /// collections read it through Document, so Document must be assigned before they run.
    /// </summary>
    abstract class EntityControl
    {
        public abstract Entity CreateTeighaEntity(HmEntity hmEnt);

        public abstract HmEntity CreateHmEntity(Entity entity);

        /// <summary>
        /// Writes an HmEntity's values onto an existing Teigha entity; the bool result reports the
        /// outcome to the caller.
        /// </summary>
        public abstract bool UpdateTeighaEntity(Entity ent, HmEntity hmEnt);

        internal DravoTo Document { get; set; }

        /// <summary>
        /// teigha의 reference 해제하지 않은 entity 보유 후 delete시에 exception 발생. 
        /// </summary>
        /// <param name="database"></param>
        /// <param name="hmEntities"></param>
        public static void DeleteTeighaEntities(Database database, List<HmEntity> hmEntities)
        {
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                foreach (HmEntity ent in hmEntities)
                {
                    if (ent != null)
                    {
                        ObjectId oid;
                        // Null items, handles with no matching object and objects already erased
                        // are skipped, so a list holding stale handles does not stop the loop.
                        if (database.TryGetObjectId(new Handle(ent.Handle), out oid) && !oid.IsErased)
                        {
                            // The entity is disposed right after Erase so no reference to it is
                            // held past the transaction.
                            using (var entity = trans.GetObject(oid, OpenMode.ForWrite) as Entity)
                                entity.Erase();
                        }
                    }
                }

                // All erasures share one transaction and are committed together at the end.
                trans.Commit();
            }
        }

        public static void DeleteAllTeighaEntities(Database database)
        {
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {

                BlockTable blockTable = trans.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;

                // Only model space is walked; entities in other block table records, paper space
                // included, are left in place.
                foreach (ObjectId oId in
                    trans.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                {
                    using (var entity = trans.GetObject(oId, OpenMode.ForWrite) as Entity)
                        entity.Erase();
                }

                // Committing makes every erase from the loop above take effect at once.
                trans.Commit();
            }
        }

        public void SetCommonTeighaProperties(Entity ent, HmEntity hmEnt)
        {
            // Database defaults are applied first so that any setter below that skips (empty
            // layer, unknown linetype, negative scale) leaves a database default rather than an
            // arbitrary value.
            ent.SetDatabaseDefaults(Document.GetDatabase());

            SetColor(hmEnt, ent);
            SetLayer(hmEnt, ent);
            SetLinetype(hmEnt, ent);
            SetLinetypeScale(hmEnt, ent);
            SetLineWeight(hmEnt, ent);
            SetVisible(hmEnt, ent);
            SetTransparency(hmEnt, ent);
            SetLabel(hmEnt, ent);
        }

        public void UpdateCommonTeighaProperties(Entity ent, HmEntity hmEnt)
        {
            // Same sequence as SetCommonTeighaProperties, plus extension-dictionary records
            // written at the end from hmEnt.ExtensionData.
            ent.SetDatabaseDefaults(Document.GetDatabase());

            SetColor(hmEnt, ent);
            SetLayer(hmEnt, ent);
            SetLinetype(hmEnt, ent);
            SetLinetypeScale(hmEnt, ent);
            SetLineWeight(hmEnt, ent);
            SetVisible(hmEnt, ent);
            SetTransparency(hmEnt, ent);
            SetLabel(hmEnt, ent);
            // Runs after the other setters; it opens its own transaction and returns at once when
            // ExtensionData is empty.
            SetXRecord(ent, hmEnt.ExtensionData);
        }

        public bool SetCommonHmProperties(HmEntity hmEnt, Entity ent)
        {
            hmEnt.Handle = ent.Handle.Value;

            EntityColor entColor = ent.EntityColor;
            // ACI, ByBlock and ByLayer colors are stored as an index, and only true colors as an
            // RGB triple; for example, true color 255,128,0 becomes ColorRgb [255,128,0].
            if (entColor.IsByAci || entColor.IsByBlock || entColor.IsByLayer)
            {
                hmEnt.ColorIndex = (short)ent.ColorIndex;
            }
            else
            {
                hmEnt.ColorRgb = new[] { entColor.Red, entColor.Green, entColor.Blue };
            }

            hmEnt.Layer = ent.Layer;
            hmEnt.LineType = ent.Linetype;
            hmEnt.LineTypeScale = ent.LinetypeScale;
            hmEnt.LineWeight = ent.LineWeight;
            hmEnt.Visible = ent.Visible;

            // kAlphaValue stays as the method when the entity's transparency is none of by-alpha,
            // by-block or by-layer.
            var method = HmTransparencyMethod.kAlphaValue;
            if (ent.Transparency.IsByAlpha) method = HmTransparencyMethod.kByAlpha;
            else if (ent.Transparency.IsByBlock) method = HmTransparencyMethod.kByBlock;
            else if (ent.Transparency.IsByLayer) method = HmTransparencyMethod.kByLayer;
            hmEnt.Transparency = new HmTransparency(method) { Alpha = ent.Transparency.Alpha };

            // Only the first ASCII string in the "Label" xdata group is taken; the
            // register-app-name entry has a different type code and is passed over.
            var xData = ent.GetXDataForApplication("Label");
            if (xData != null)
            {
                var enumerator = xData.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    var entry = enumerator.Current;
                    if (entry.TypeCode == (short)DxfCode.ExtendedDataAsciiString)
                    {
                        hmEnt.Label = entry.Value as string;
                        break;
                    }
                }
            }

            // Without an extension dictionary ExtensionData is left untouched and the read still
            // counts as successful.
            if (!ent.ExtensionDictionary.IsValid) return true;

            // The dictionary and its records are opened through the caller's top transaction, so
            // one must be active.
            var tran = Document.GetDatabase().TransactionManager.TopTransaction;
            using (var xdict = tran.GetObject(ent.ExtensionDictionary, OpenMode.ForRead) as DBDictionary)
            {
                foreach (var item in xdict)
                {
                    // Dimension association data is never copied into ExtensionData.
                    if (!ShouldSkipXDictKey(item.Key))
                    {
                        try
                        {
                            using (var dbObj = tran.GetObject(item.Value, OpenMode.ForRead))
                            {
                                if (dbObj is Xrecord xrecord)
                                {
                                    var values = xrecord.Data?.AsArray();
                                    if (values != null && values.Length > 0)
                                    {
                                        // A single value is stored as its raw object, which may be
                                        // a number or a point; two or more values become a list in
                                        // which each non-string entry turns into null via the as
                                        // cast.
                                        if (values.Length == 1)
                                        {
                                            var value = values[0].Value;
                                            // TryAdd keeps a value already present under the same
                                            // key instead of overwriting it.
                                            hmEnt.ExtensionData.TryAdd(item.Key, value);
                                        }
                                        else
                                        {
                                            var list = new List<string>(values.Length);
                                            for (var i = 0; i < values.Length; i++)
                                            {
                                                list.Add(values[i].Value as string);
                                            }

                                            hmEnt.ExtensionData.TryAdd(item.Key, list);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // ignore
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Keys are compared ignoring case, so "acad_dimassoc" is skipped too.
        /// </summary>
        private static bool ShouldSkipXDictKey(string key)
        {
            if (key.Equals("ACAD_DIMASSOC", StringComparison.OrdinalIgnoreCase))
                return true;

            return false;
        }


        public virtual void SetIndividualProperties(Entity ent, HmEntity hmEnt) { }

        public virtual void SetIndividualHmProperties(Entity ent, HmEntity hmEnt) { }

        private void SetColor(HmEntity hmEnt, Entity ent)
        {
            // colorIndex와 colorRgb를 동시 사용하지 않음. 
            if (hmEnt.HmColor.IsByColor)
            {
                // An entity that already has a true color keeps its current RGB; the Hm RGB is
                // only applied when the entity is not by-color yet.
                if (!ent.Color.IsByColor)
                    ent.Color = Color.FromRgb(hmEnt.ColorRgb[0], hmEnt.ColorRgb[1], hmEnt.ColorRgb[2]);
            }
            else
            {
                // A negative index leaves the entity's color as it is, which after
                // SetDatabaseDefaults is the database default.
                if (hmEnt.ColorIndex < 0) return;

                ent.Color = Color.FromColorIndex(ColorMethod.ByAci, hmEnt.ColorIndex);
            }
        }

        private void SetLayer(HmEntity hmEnt, Entity ent)
        {
            if (hmEnt.Layer.IsNullOrEmpty()) return;

            var db = Document.GetDatabase();
            // The layer table is read through the caller's top transaction; a layer name not in
            // the table is ignored and the entity keeps its current layer.
            using (var tT = db.TransactionManager.TopTransaction.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable)
            {
                if (tT.Has(hmEnt.Layer))
                {
                    ent.Layer = hmEnt.Layer;
                }
            }
        }

        private void SetLinetype(HmEntity hmEnt, Entity ent)
        {
            if (hmEnt.LineType.IsNullOrEmpty()) return;

            var db = Document.GetDatabase();
            // Like SetLayer, a linetype name missing from the linetype table leaves the entity's
            // linetype unchanged.
            using (var tT = db.TransactionManager.TopTransaction.GetObject(db.LinetypeTableId, OpenMode.ForRead) as LinetypeTable)
            {
                if (tT.Has(hmEnt.LineType))
                {
                    ent.Linetype = hmEnt.LineType;
                }
            }
        }

        private void SetLinetypeScale(HmEntity hmEnt, Entity ent)
        {
            // Negative scale acts as "not set"; zero is passed through as is.
            if (hmEnt.LineTypeScale < 0) return;
            ent.LinetypeScale = hmEnt.LineTypeScale;
        }

        private void SetLineWeight(HmEntity hmEnt, Entity ent)
        {
            ent.LineWeight = hmEnt.LineWeight;
        }

        private void SetVisible(HmEntity hmEnt, Entity ent)
        {
            ent.Visible = hmEnt.Visible;
        }

        private void SetTransparency(HmEntity hmEnt, Entity ent)
        {
            var hmTransparency = hmEnt.Transparency;
            // Rewritten only when the by-alpha flag or the alpha value differs; for example,
            // entity by-alpha with Hm by-layer differs in the flag, so ByLayer is applied.
            if (ent.Transparency.IsByAlpha != hmTransparency.IsByAlpha || ent.Transparency.Alpha != hmTransparency.Alpha)
            {
                if (hmTransparency.IsByAlpha)
                {
                    ent.Transparency = new Transparency(hmTransparency.Alpha);
                }
                else if (hmTransparency.IsByBlock)
                {
                    ent.Transparency = new Transparency(TransparencyMethod.ByBlock);
                }
                else if (hmTransparency.IsByLayer)
                {
                    ent.Transparency = new Transparency(TransparencyMethod.ByLayer);
                }
            }
        }

        private void SetLabel(HmEntity hmEnt, Entity ent)
        {
            // A null label becomes an empty string so the "Label" xdata group is written for every
            // entity.
            hmEnt.Label ??= "";

            {
                using (ResultBuffer labelXData = new ResultBuffer())
                {
                    labelXData.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "Label"));
                    labelXData.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, hmEnt.Label));
                    // Assigning XData replaces the entity's "Label" group with this buffer.
                    ent.XData = labelXData;
                }
            }
        }

        private void SetXRecord(Entity ent, IDictionary<string, object> records)
        {
            // An empty dictionary returns before any transaction is started or extension
            // dictionary created.
            if (records.Count == 0) return;

            var database = ent.Database;
            using (var trans = database.TransactionManager.StartTransaction())
            {
                if (!ent.ExtensionDictionary.IsValid)
                {
                    // The entity must be open for write here, since the extension dictionary is
                    // created on it.
                    ent.CreateExtensionDictionary();
                }

                using (var extensionDict = trans.GetObject(ent.ExtensionDictionary, OpenMode.ForWrite) as DBDictionary)
                {
                    foreach (var kvp in records)
                    {
                        var key = kvp.Key;
                        var value = kvp.Value;
                        var xrecord = new Xrecord();
                        var resultBuffer = new ResultBuffer();

                        // Strings and string sequences become ASCII entries, numbers and Point3d
                        // get matching codes, and any other type produces an Xrecord with an empty
                        // buffer.
                        if (value is string)
                        {
                            resultBuffer.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, value));
                        }
                        else if (value is IEnumerable<string> valueList)
                        {
                            foreach (var v in valueList)
                            {
                                resultBuffer.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, v));
                            }
                        }
                        else if (value is double || value is int || value is short || value is Point3d)
                        {
                            // Point3d is stored under the X-coordinate code, which carries all
                            // three coordinates in one entry.
                            var code = value is double ? DxfCode.ExtendedDataReal : value is int ? DxfCode.ExtendedDataInteger32 : value is short ? DxfCode.ExtendedDataInteger16 : DxfCode.ExtendedDataXCoordinate;
                            resultBuffer.Add(new TypedValue((int)code, value));
                        }

                        xrecord.Data = resultBuffer;
                        // SetAt replaces any record already stored under the same key.
                        extensionDict.SetAt(key, xrecord);
                        // The new Xrecord is registered with the transaction so the commit
                        // persists it.
                        trans.AddNewlyCreatedDBObject(xrecord, true);
                    }
                }

                trans.Commit();
            }
        }

        public void SetQTreeHash(HmEntity hmEnt, Entity ent)
        {
            // Text, attribute definitions, dimensions and the unbounded rays and xlines are never
            // put into the quad tree.
            if (ent is DBText || ent is AttributeDefinition || ent is Dimension || ent is Ray || ent is Xline)
                return;

            var bounds = ent.Bounds;

            if (!bounds.HasValue) return;

            var min = bounds.Value.MinPoint;
            var max = bounds.Value.MaxPoint;
            // The 2D bounds take X and Y from the extents and drop Z; the key is the entity's
            // handle value.
            Document.Entities.QTreeObjectHash.Add(ent.Handle.Value, new HmQuadTreeObject(hmEnt.Geometry, new HmGeometry.HmBounds2D(min.X, max.X, min.Y, max.Y), hmEnt));
        }

        public void SetEntityDic(HmEntity hmEnt, Entity ent)
        {
            Document.Entities.EntityDictionary.Add(ent.Handle.Value, hmEnt);
        }

        internal virtual HmEntity GetHmEntityById(ObjectId id) { return null; }

        public virtual bool ModifyProperty(DravoTo i_document, KeyValuePair<HmEntity, Teigha.DatabaseServices.Entity> kvpEntity)
        {
            try
            {
                // The filter goes by runtime class name and covers only text and attribute
                // definitions, fewer kinds than SetQTreeHash excludes.
                if (kvpEntity.Value.Id.ObjectClass.Name != "AcDbText" && kvpEntity.Value.Id.ObjectClass.Name != "AcDbAttributeDefinition")
                {
                    var bounds = kvpEntity.Value.Bounds;
                if (bounds.HasValue)
                {
                    var min = bounds.Value.MinPoint;
                    var max = bounds.Value.MaxPoint;
                    i_document.Entities.QTreeObjectHash.Add(kvpEntity.Value.Handle.Value, new HmQuadTreeObject(kvpEntity.Key.Geometry, new HmGeometry.HmBounds2D(min.X, max.X, min.Y, max.Y), kvpEntity.Key));
                }
                }
            }
            catch (Exception)
            {
            }

            // Registration in the entity dictionary runs even when the quad-tree step threw and
            // was swallowed.
            i_document.Entities.EntityDictionary.Add(kvpEntity.Value.Handle.Value, kvpEntity.Key);

            // After this call the Teigha entity in kvpEntity is disposed, so the caller must not
            // use it again.
            if (kvpEntity.Value != null && !kvpEntity.Value.IsDisposed)
                kvpEntity.Value.Dispose(); //Modify에서 dispose를 관리하는것도 맞지 않고, 무조건 삭제하는것도 문제가 있다. EventListManager에서 Editor 및 Database 이벤트 처리하는 Queue 및 ThreadPool에서 이벤트 처리 작업시 Dispose된 객체로 이벤트 처리시 AccessViolateion

            return true;
        }

        internal void GetValue(DravoTo i_document, Teigha.DatabaseServices.Entity i_entity, HmEntity hmEnt)
        {
            try
            {
                // Exceptions are swallowed, so hmEnt may be only partly filled if the read fails
                // midway; the file name comes from the Document property, not from i_document.
                SetCommonHmProperties(hmEnt, i_entity);
                if (hmEnt != null)
                    hmEnt.HmDocFileName = Document.FileName;
            }
            catch (Exception)
            {

            }
        }

        internal void UpdateValueSimple(Entity i_entity, HmEntity i_inputEntity)
        {
            // Applies the common setters without SetDatabaseDefaults and without Xrecords, so
            // wherever a setter skips, the entity's existing value is kept.
            if (i_entity == null) return;

            SetColor(i_inputEntity, i_entity);
            SetLayer(i_inputEntity, i_entity);
            SetLinetype(i_inputEntity, i_entity);
            SetLinetypeScale(i_inputEntity, i_entity);
            SetLineWeight(i_inputEntity, i_entity);
            SetVisible(i_inputEntity, i_entity);
            SetTransparency(i_inputEntity, i_entity);
            SetLabel(i_inputEntity, i_entity);
        }

        /// <summary>
        /// Write label to xdata
        /// </summary>
        /// <param name="objId">ID of object which has label data.</param>
        /// <param name="regAppName">Name of label registered in xdata.</param>
        /// <param name="label">Label</param>
        /// <returns></returns>
        internal static bool SetLabel(ObjectId objId, string regAppName, string label)
        {
            // A null label is stored as an empty string so the group always holds one ASCII entry
            // after the app name.
            var l_list = new List<string>();
            l_list.Add(label ?? "");

            // ObjectId.GetObject opens through the current top transaction, so one must be active.
            using (var l_dbObject = objId.GetObject(OpenMode.ForWrite))
            {
                using (var l_xData = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, regAppName)))
                {
                    for (int i = 0; i < l_list.Count; i++)
                    {
                        l_xData.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, l_list[i]));
                    }

                    l_dbObject.XData = l_xData;
                }
            }
            // Returns true whenever no exception is raised.
            return true;
        }

        protected ObjectId AssignOidIfNotEquals(ObjectId i_tgObjId, long i_hmHandle)
        {
            // When the given id is null, the Document's database is used for the lookup.
            var database = i_tgObjId.IsNull ? Document.GetDatabase() : i_tgObjId.Database;
            if (i_hmHandle > 0)
            {
                // With id handle 0x1A and i_hmHandle 0x2B the ids differ, so handle 0x2B is looked
                // up; a handle of zero or less returns the id unchanged.
                if (i_tgObjId.IsNull || i_tgObjId.Handle.Value != i_hmHandle)
                {
                    ObjectId findId = ObjectId.Null;
                    if (database.TryGetObjectId(new Handle(i_hmHandle), out findId))
                    {
                        // If the lookup fails the original id, possibly null, is returned.
                        i_tgObjId = findId;
                    }
                }
            }

            return i_tgObjId;
        }

        protected ObjectId AssignOidIfNotEquals(ObjectId i_tgObjId, string i_hmHandleStr)
        {
            // Empty and "0" are treated as no handle and return the id unchanged.
            if (!string.IsNullOrEmpty(i_hmHandleStr) && i_hmHandleStr != "0")
            {
                // Convert.ToInt64 parses decimal text, so "42" becomes 42 while hex text such as
                // "1A" throws a FormatException.
                var hmHandle = Convert.ToInt64(i_hmHandleStr);

                return AssignOidIfNotEquals(i_tgObjId, hmHandle);
            }

            return i_tgObjId;
        }
    }
}
