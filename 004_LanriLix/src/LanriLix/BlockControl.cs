/*
 * Validates, creates, reads and updates block definitions in the Teigha database, based on the
 * HmBlock model. A block counts as external when its FilePath names an existing file. External
 * blocks are built by inserting that whole drawing under the block's name. Other blocks get a new
 * block table record filled with the block's converted entities. Add, GetItembyName and Update
 * each open and finish their own transaction. CreateTeighaSymbolTableRecord and the two helpers it
 * calls work inside the caller's current top transaction, so the caller must already have started
 * one. After any external insert, the document's layer, text style, linetype and dimension style
 * collections are cleared and reloaded, because the insert may bring new entries into those
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;

using Teigha.DatabaseServices;
using Teigha.Geometry;

using LanriLix.Entities;
using HmGeometry;

namespace LanriLix
{
    /// <summary>
    /// Teigha Block객체를 다루는 Control 클래스
    /// </summary>
    internal class BlockControl : SymbolTableControl
    {
        // 속성이름 규칙위반 문자모음(위반 시 Block생성 실패)
        private static readonly char[] InvalidBlockName = new char[]{'\"', '<', '>', '|', '\x0000', ':', ';', '*', '?', '\\', '/', ',', '=', '\'' };

        /// <summary>
        /// Returns a copy so callers cannot change the shared static array that both validation
        /// regexes are built from.
        /// </summary>
        public static char[] GetInvalidBlockName()
        {
            return (char[])InvalidBlockName.Clone();
        }

        /// <summary>
        /// Adds the block to the document's database and returns false for a non-HmBlock, an
        /// invalid or blank name, or a name that already exists. On success, hmBlock.Handle is set
        /// to the new record's handle.
        /// </summary>
        public override bool Add(DravoTo i_document, HmSymbolTableRecord hmTableRecord )
        {
            if (!(hmTableRecord is HmBlock))
            {
                return false;
            }
            HmBlock hmBlock = hmTableRecord as HmBlock;

            // 이름이 규칙을 위반하는지 확인
            Regex re = new Regex(string.Format("[{0}]", Regex.Escape(new string(GetInvalidBlockName()))));
            // The escaped characters form a single regex character class, so one forbidden
            // character anywhere rejects the name. For example, "A/B" is rejected because of '/'.
            // A blank or whitespace-only name is rejected as well.
            if (re.Matches(hmBlock.Name).Count > 0 || string.IsNullOrWhiteSpace(hmBlock.Name))
            {
                return false;
            }
            
            //외부참조유무확인
            Boolean isExternal = false;
            if (File.Exists(hmBlock.FilePath))
                isExternal = true;

            // Undo recording starts before either transaction, so it covers the external check and
            // the insert that follows.
            i_document.StartUndo(false, false);

            if (isExternal)
            {
                // 중복되는 이름이 없는지 확인
                using (Database exDb = new Database(false, true))
                {
                    using (Transaction trans = exDb.TransactionManager.StartTransaction())
                    {
                        exDb.ReadDwgFile(hmBlock.FilePath, FileOpenMode.OpenForReadAndAllShare, true, string.Empty);
                        using (BlockTable exBtable = trans.GetObject(exDb.BlockTableId, OpenMode.ForRead) as BlockTable)
                        {
                                // Rejects the add when the external drawing's own block table
                                // already holds a block with the requested name.
                                if (exBtable.Has(hmBlock.Name))
                            {
                                trans.Abort();
                                return false;
                            }
                        }
                        trans.Commit();
                    }
                }
            }

            Database database = i_document.GetDatabase();
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                using (BlockTable btable = tr.GetObject(database.BlockTableId, OpenMode.ForWrite) as BlockTable)
                {
                    // A name that already exists aborts the transaction and returns false, so an
                    // existing definition is never replaced here.
                    if (false == btable.Has(hmBlock.Name))
                    {
                        ObjectId objId = ObjectId.Null;
                        if (isExternal)
                        {
                            using (Database exDb = new Database(false, true))
                            {
                                exDb.ReadDwgFile(hmBlock.FilePath, FileOpenMode.OpenForReadAndAllShare, true, string.Empty);

                                // Creates a block definition named hmBlock.Name from the whole
                                // external drawing and returns its id.
                                objId = database.Insert(hmBlock.Name, exDb, false);

                                // Clearing and reloading these collections keeps the document's
                                // cached styles, layers and linetypes in step with any table
                                // entries the insert brought in. The layers are reloaded first,
                                // then text styles, linetypes and dimension styles.
                                i_document.LineTypes.Clear();
                                i_document.DimStyles.Clear();
                                i_document.Layers.Clear();
                                i_document.TextStyles.Clear();

                                i_document.Layers.LoadDatabase();
                                i_document.TextStyles.LoadDatabase();
                                i_document.LineTypes.LoadDatabase();
                                i_document.DimStyles.LoadDatabase();

                                hmBlock.Handle = objId.Handle.Value;
                            }
                        }
                        else
                        {
                            //Custom Block 생성
                            using (BlockTableRecord blkTableRecord = new BlockTableRecord())
                            {
                                blkTableRecord.Name = hmBlock.Name;
                                blkTableRecord.Origin = new Point3d(hmBlock.Origin.ToArray());

                                // The record must be in the block table before
                                // AddNewlyCreatedDBObject registers it with the transaction, and
                                // its id is needed below as the owner of the entities.
                                objId = btable.Add(blkTableRecord);

                                hmBlock.Handle = objId.Handle.Value;

                                tr.AddNewlyCreatedDBObject(blkTableRecord, true);
                            }
                            // Runs after the using block has disposed the record wrapper, and
                            // attaches the converted entities by owner id only.
                            i_document.Entities.AddRange(hmBlock.Entities, objId);
                        }
                        if (false == string.IsNullOrEmpty(hmBlock.Label))
                        {
                            // The label is stored on the block record itself under the key
                            // "Label", for both external and custom blocks.
                            EntityControl.SetLabel(objId, "Label", hmBlock.Label);
                        }
                    }
                    else
                    {
                        tr.Abort();
                        return false;
                    }
                }
                tr.Commit();
            }

            return true;
        }
        /// <summary>
        /// Builds the record inside the caller's top transaction. It returns null for a non-HmBlock
        /// or an invalid name, using the same character rule as Add.
        /// </summary>
        public override SymbolTableRecord CreateTeighaSymbolTableRecord(HmSymbolTableRecord hmStr)
        {
            HmBlock hmBlock = hmStr as HmBlock;
            if (null == hmBlock)
            {
                return null;
            }
            // 속성이름 규칙위반여부 확인
            Regex re = new Regex(string.Format("[{0}]", Regex.Escape(new string(GetInvalidBlockName()))));
            if (re.Matches(hmBlock.Name).Count > 0 || string.IsNullOrWhiteSpace(hmBlock.Name))
            {
                return null;
            }

            //외부참조유무확인
            bool isExternal = false;
            if (File.Exists(hmBlock.FilePath))
                isExternal = true;

            if (isExternal)
            {
                return CreateExternalBlock(hmBlock);
            }
            else
            {
                return CreateBlock(hmBlock);
            }
        }
        /// <summary>
        /// Creates a named record, adds it to the block table, and appends each entity that the
        /// matching EntityControl converts. It returns null when the name already exists. Null
        /// entries in hmBlock.Entities, and entities whose conversion returns null, are skipped.
        /// </summary>
        private BlockTableRecord CreateBlock(HmBlock hmBlock)
        {
            Database database = Document.GetDatabase();
            // Uses the existing top transaction rather than starting one, so it fails without an
            // enclosing transaction.
            Transaction tr = database.TransactionManager.TopTransaction;

            BlockTableRecord blkTableRecord = new BlockTableRecord();

            using (BlockTable btable = tr.GetObject(database.BlockTableId, OpenMode.ForWrite) as BlockTable)
            {
                if (btable.Has(hmBlock.Name))
                {
                    return null;
                }

                blkTableRecord.Name = hmBlock.Name;
                btable.Add(blkTableRecord);

                blkTableRecord.Origin = ConvertGeometry.ToPoint3d(hmBlock.Origin);

                foreach (var ent in hmBlock.Entities)
                {
                    if (null != ent)
                    {
                        ControlFactory controlFactory = new ControlFactory();
                        // ControlFactory chooses the entity control from the runtime type's full
                        // name, so each HmEntity subtype is converted by its own control.
                        using (var entity = controlFactory.GetEntityControl(ent.GetType().ToString(),Document).CreateTeighaEntity(ent))
                        {
                            if(null == entity)
                            {
                                continue;
                            }
                            blkTableRecord.AppendEntity(entity);
                        }
                    }
                }
            }
            return blkTableRecord;
        }
        /// <summary>
        /// Inserts the external drawing as a block, writes the new handle and label back to
        /// hmBlock, and returns null if the name is taken. The record it returns is a new,
        /// unattached object, not the inserted definition, which can be reached through
        /// hmBlock.Handle.
        /// </summary>
        private BlockTableRecord CreateExternalBlock(HmBlock hmBlock)
        {
            Database database = Document.GetDatabase();
            using (BlockTable btable = database.TransactionManager.TopTransaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                if(btable.Has(hmBlock.Name))
                {
                    return null;
                }
            }
            using (Database exDb = new Database(false, true))
            {
                exDb.ReadDwgFile(hmBlock.FilePath, FileOpenMode.OpenForReadAndAllShare, true, string.Empty);
                
                ObjectId objId = database.Insert(hmBlock.Name, exDb, false);

                Document.LineTypes.Clear();
                Document.DimStyles.Clear();
                Document.Layers.Clear();
                Document.TextStyles.Clear();

                Document.Layers.LoadDatabase();
                Document.TextStyles.LoadDatabase();
                Document.LineTypes.LoadDatabase();
                Document.DimStyles.LoadDatabase();

                hmBlock.Handle = objId.Handle.Value;

                if (false == string.IsNullOrEmpty(hmBlock.Label))
                {
                    EntityControl.SetLabel(objId, "Label", hmBlock.Label);
                }
            }

            // This record is not added to any database.
            return new BlockTableRecord();
        }
        /// <summary>
        /// Rebuilds an HmBlock from the named record in read-only mode. It returns false when the
        /// name is absent. Only entities that the document already maps to an HmEntity by id are
        /// included.
        /// </summary>
        public override bool GetItembyName(DravoTo i_document, String name, ref HmSymbolTableRecord outItem)
        {
            HmBlock hmBlock = null;
            Database database = i_document.GetDatabase();
            using(Transaction tr = database.TransactionManager.StartTransaction())
            {
                using (BlockTable bt = tr.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    if (false == bt.Has(name))
                    {
                        return false;
                    }

                    using (BlockTableRecord btr = tr.GetObject(bt[name], OpenMode.ForRead) as BlockTableRecord)
                    {
                        hmBlock = new HmBlock(btr.Name);
                        hmBlock.Handle = btr.ObjectId.Handle.Value;

                        hmBlock.Origin = new HmPoint3D(btr.Origin.ToArray());

                        hmBlock.IsExternalReference = btr.IsFromExternalReference;
                        if (hmBlock.IsExternalReference)
                        {
                            hmBlock.FilePath = btr.PathName;
                        }                        

                        foreach (ObjectId id in btr)
                        {
                            // The arguments open with erased objects excluded and with
                            // locked-layer entities forced open.
                            using (Entity ent = tr.GetObject(id, OpenMode.ForRead, false, true) as Entity)
                            {
                                // Exact type matches skip Spline and Solid, so subclasses of those
                                // types are not skipped by this test.
                                if (ent.GetType() == typeof(Teigha.DatabaseServices.Spline) || ent.GetType() == typeof(Teigha.DatabaseServices.Solid))
                                {
                                    // Convert 미구현 
                                    continue;
                                }
                                if (ent is Teigha.DatabaseServices.Ole2Frame)
                                {
                                    if (false == ent.IsErased)
                                    {
                                        // Every non-erased OLE frame found in the block is also
                                        // recorded in the document's Ole2FrameIds list.
                                        i_document.Ole2FrameIds.Add(ent.ObjectId);
                                    }
                                }
                                HmEntity hmEntity = i_document.Entities.GetHmEntityById(id);
                                if (null != hmEntity)
                                {
                                    hmBlock.Entities.Add(hmEntity);
                                }
                            }
                        }
                    }
                }
                // Nothing was modified, so the read transaction is aborted instead of committed.
                tr.Abort();
            }

            outItem = hmBlock;
            return (null != outItem);
        }
        /// <summary>
        /// Pushes the HmBlock state into the existing record of the same name. It returns false for
        /// a null database or record, or when the name is not in the table.
        /// </summary>
        public override bool Update(DravoTo i_document, HmSymbolTableRecord hmTableRecord)
        {
            Database database = i_document.GetDatabase();
            if (null == database || null == hmTableRecord)
            {
                return false;
            }
            HmBlock hmBlock = hmTableRecord as HmBlock;

            //외부참조유무확인
            bool isExternal = false;
            if (File.Exists(hmBlock.FilePath))
                isExternal = true;

            i_document.StartUndo(false, false);

            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                using (BlockTable btable = tr.GetObject(database.BlockTableId, OpenMode.ForWrite) as BlockTable)
                {
                    //해당이름이 없으면 false 반환
                    if (!btable.Has(hmBlock.Name))
                    {
                        tr.Abort();
                        return false;
                    }

                    using (BlockTableRecord blkTableRecord = tr.GetObject(btable[hmBlock.Name], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        if(isExternal == true)
                        {
                            // BlockTable Record 이름 변경시 컨트롤이 paste되지 않는 문제가 있어 수정
                            FileInfo file = new FileInfo(hmBlock.FilePath);
                            // Reinserts the file only when both the record name differs from the
                            // file name and the stored path differs from FilePath. Otherwise the
                            // external block is left as it is.
                            if(blkTableRecord.Name != file.Name && blkTableRecord.PathName != hmBlock.FilePath)
                            {
                                using (Database exDb = new Database(false, true))
                                {
                                    exDb.ReadDwgFile(hmBlock.FilePath, FileShare.Read, true, "");
                                    // Reinserts the external drawing under the existing block name
                                    // to replace its contents.
                                    database.Insert(hmBlock.Name, exDb, true);
                                }
                            }
                        }
                        else
                        {
                            // 원점 업데이트
                            if (blkTableRecord.Origin != new Point3d(hmBlock.Origin.ToArray()))
                            {
                                blkTableRecord.Origin = new Point3d(hmBlock.Origin.ToArray());
                            }

                            // 객체 업데이트.
                            List<long> teighaHandles = new List<long>();
                            // SPLINE and SOLID handles are left out of the comparison to match
                            // GetItembyName, which never loads them into hmBlock.Entities.
                            foreach (ObjectId id in blkTableRecord)
                            {
                                // Convert 미구현
                                if(id.ObjectClass.DxfName != "SPLINE" && id.ObjectClass.DxfName != "SOLID") 
                                {
                                    teighaHandles.Add(id.Handle.Value);
                                }
                            }

                            List<long> hmEntHandles = new List<long>();
                            foreach (HmEntity hmEnt in hmBlock.Entities)
                            {
                                hmEntHandles.Add(hmEnt.Handle);
                            }

                            // 속성이 삭제된 경우
                            var deleted = teighaHandles.Except(hmEntHandles);
                            // 속성이 추가된 경우
                            var added = hmEntHandles.Except(teighaHandles);
                            if(deleted.Count() + added.Count() > 0)
                            {
                                // A rebuild erases every entity in the record, including SPLINE
                                // and SOLID ones, and then re-adds all model entities to the same
                                // record.
                                foreach (ObjectId id in blkTableRecord)
                                {
                                    DBObject obj = tr.GetObject(id, OpenMode.ForWrite);
                                    obj.Erase();
                                }

                                i_document.Entities.AddRange(hmBlock.Entities, blkTableRecord.Id);
                            }
                            // 값만 변경되는 경우
                            else
                            {
                                foreach (HmEntity hmEnt in hmBlock.Entities)
                                {
                                    // When the handle sets match, each entity is updated in place
                                    // and its handle is kept.
                                    i_document.Entities.Update(hmEnt);
                                }
                            }
                        }
                    }
                }
                tr.Commit();
            }

            return true;
        }
        /// <summary>
        /// Always returns false and changes nothing.
        /// </summary>
        public bool UpdateTeighaSymbol(SymbolTableRecord str, HmSymbolTableRecord hmStr)
        {
            return false;
        }
        
    }
}
