/*
 * Converts block references between HmBlockReference and Teigha BlockReference, attribute
 * references included. Creation looks the block definition up by name in the block table, builds a
 * reference and then sets scale, rotation, position and attributes. It appends one
 * AttributeReference per attribute definition in the block record and fills it by tag from the
 * HmBlockReference's AttributeDictionary. The reverse copy reads the reference's attribute
 * references into that dictionary. Updating and ModifyProperty rewrite existing attribute
 * references in place; these, like the attribute step of creation, work through the document
 * database's top transaction, so one must be open.
 */
using Teigha.Geometry;
using Teigha.DatabaseServices;
using LanriLix.Entities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Document = LanriLix.DravoTo;
using HmGeoNum = HmGeometry.Constants;
using HmGeoGE = HmGeometry.GeometryEngine;
using Point3d = Teigha.Geometry.Point3d;
using Vector3d = Teigha.Geometry.Vector3d;
using HmGeometryExtension = HmGeometry.HmGeometryExtension;
using BlockReference = Teigha.DatabaseServices.BlockReference;
using HmBlockReference = LanriLix.Entities.HmBlockReference;
using Transaction = Teigha.DatabaseServices.Transaction;
using Database = Teigha.DatabaseServices.Database;
using SystemException = System.SystemException;
using ArgumentException = System.ArgumentException;
using Exception = System.Exception;

namespace LanriLix
{
    /// <summary>
    /// Блок
    /// </summary>
    internal class BlockreferenceControl : EntityControl
    {
        public override Teigha.DatabaseServices.Entity CreateTeighaEntity(HmEntity hmEnt)
        {
            HmBlockReference hmBlock = hmEnt as HmBlockReference;
            // Returns null when the model is not an HmBlockReference or its block name is missing
            // from the block table; the table is opened only for reading, to resolve the name to
            // an id.
            if (hmBlock == null)
                return null;

            Database database = Document.GetDatabase();
            ObjectId blockId;
            using (Transaction trans = database.TransactionManager.StartTransaction())
            using (BlockTable bt = trans.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                if (bt.Has(hmBlock.Name) == false)
                    return null;

                blockId = bt[hmBlock.Name];
            }

            // The origin insertion point is overwritten by SetIndividualProperties, which also
            // appends the attributes.
            BlockReference blockRef = new BlockReference(Point3d.Origin, blockId);
            SetCommonTeighaProperties(blockRef, hmBlock);
            SetIndividualProperties(blockRef, hmBlock);

            return blockRef;
        }

        public override HmEntity CreateHmEntity(Teigha.DatabaseServices.Entity entity)
        {
            BlockReference tgBlkRef = entity as BlockReference;
            // A reference with no block table record yields null.
            if (tgBlkRef.BlockTableRecord.IsNull)
                return null;

            // Name is tried first; if anything in this attempt throws, CopyTeighaProps included, a
            // fresh HmBlockReference is built from BlockName and copied again.
            try
            {
                var hmBlock = new HmBlockReference(tgBlkRef.Name);
                CopyTeighaProps(hmBlock, tgBlkRef);
                return hmBlock;
            }
            catch (Exception)
            {
                var hmBlock = new HmBlockReference(tgBlkRef.BlockName);
                CopyTeighaProps(hmBlock, tgBlkRef);
                return hmBlock;
            }
        }

        /// <summary>
        /// Заменяет значения свойств стоковой сущности на значения соответствующих свойств хомяковской сущности
        /// </summary>
        /// <param name="ent">Стоковая сущность</param>
        /// <param name="hmEnt">Хомяковская сущность</param>
        /// <returns>true - обновление выполнено успешно,false - обновление не выполнено</returns>
        public override bool UpdateTeighaEntity(Teigha.DatabaseServices.Entity ent, HmEntity hmEnt)
        {
            var blkRef = ent as BlockReference;
            if (blkRef == null) return false;
            var hmBlkRef = hmEnt as HmBlockReference;
            if (hmBlkRef == null) return false;

            // Common properties go first. trans is the current top transaction and must exist,
            // because the attribute loop opens each AttributeReference for write through it.
            UpdateCommonTeighaProperties(blkRef, hmBlkRef);
            Transaction trans = Document.GetDatabase().TransactionManager.TopTransaction;

            // This already rewrites the attributes through UpdateHmAttributeCollectionToTeigha;
            // the loop below then writes text and width factor again by tag, so those model values
            // take effect last.
            UpdateIndividualProperties(blkRef, hmBlkRef);

            foreach (ObjectId attrRefId in blkRef.AttributeCollection)
            {
                using (var attrRef = trans.GetObject(attrRefId, OpenMode.ForWrite) as AttributeReference)
                {
                    var hmAttRef = hmBlkRef.AttributeDictionary[attrRef.Tag];
                    // A null entry for a tag leaves that attribute unchanged.
                    if (hmAttRef == null)
                        continue;

                    // For MText attributes the content comes from the model. When the reference's
                    // width factor is not 1, a width-change code is prefixed, written with
                    // invariant culture: for 0.8 the contents become MText.WidthChange + "0.8;" +
                    // text.
                    if(attrRef.IsMTextAttribute == true)
                    {
                        var mText = attrRef.MTextAttribute;
                        mText.Contents = hmAttRef.MTextAttribute.Contents;
                        if (attrRef.WidthFactor != 1)
                        {
                            var prefix = MText.WidthChange + attrRef.WidthFactor.ToString(CultureInfo.InvariantCulture) + ";";
                            mText.Contents = prefix + mText.Contents;
                        }
                        attrRef.MTextAttribute = mText;
                    }
                    else
                    {
                        // A null model text becomes an empty string.
                        attrRef.TextString = hmAttRef.TextString ?? "";
                    }
                    

                    // The width factor is applied after the text, so the MText prefix above uses
                    // the reference's previous factor.
                    if (hmAttRef.WidthFactor.HasValue)
                        attrRef.WidthFactor = hmAttRef.WidthFactor.Value;
                }
            }

            return true;
        }

        public override void SetIndividualProperties(Teigha.DatabaseServices.Entity ent, HmEntity hmEnt)
        {
            BlockReference tgBlockRef = ent as BlockReference;
            HmBlockReference hmBlockRef = hmEnt as HmBlockReference;

            // Scale, rotation (converted to radians) and position are set before the attributes,
            // because AppendHmAttributeCollectionToTeigha reads BlockTransform, which is built
            // from them.
            tgBlockRef.ScaleFactors = new Scale3d(hmBlockRef.ScaleX, hmBlockRef.ScaleY, hmBlockRef.ScaleZ);
            tgBlockRef.Rotation = MathExtension.AngRad(hmBlockRef.Rotation);
            tgBlockRef.Position = hmBlockRef.Position.ToPoint3d();
            AppendHmAttributeCollectionToTeigha(tgBlockRef, hmBlockRef);
        }

        /// <summary>
        /// Same steps as SetIndividualProperties, but it rewrites the existing attribute references
        /// instead of appending new ones.
        /// </summary>
        private void UpdateIndividualProperties(Teigha.DatabaseServices.Entity ent, HmEntity hmEnt)
        {
            BlockReference tgBlockRef = ent as BlockReference;
            HmBlockReference hmBlockRef = hmEnt as HmBlockReference;

            tgBlockRef.ScaleFactors = new Scale3d(hmBlockRef.ScaleX, hmBlockRef.ScaleY, hmBlockRef.ScaleZ);
            tgBlockRef.Rotation = MathExtension.AngRad(hmBlockRef.Rotation);
            tgBlockRef.Position = hmBlockRef.Position.ToPoint3d();
            UpdateHmAttributeCollectionToTeigha(tgBlockRef, hmBlockRef);
        }

        /// <summary>
        /// Присваивает свойствам хомяковской сущности значения свойств стоковой сущности
        /// </summary>
        /// <param name="i_hmBlock">Выходная хомяковская сущность</param>
        /// <param name="i_tgBlkRef">Начальная стоковая сущность</param>
        /// <returns>true - присваивание выполнено успешно,false - присваивание не выполнено</returns>
        private bool CopyTeighaProps(HmBlockReference i_hmBlock, BlockReference i_tgBlkRef)
        {
            // Returns false without copying when either side is null.
            if (i_hmBlock == null || i_tgBlkRef == null)
                return false;

            SetCommonHmProperties(i_hmBlock, i_tgBlkRef);
            // Position comes from the point's coordinate array, and rotation is converted back
            // from radians with RadAng, the reverse of the AngRad used when writing.
            i_hmBlock.Position = new HmGeometry.HmPoint3D(i_tgBlkRef.Position.ToArray());
            i_hmBlock.Rotation = MathExtension.RadAng(i_tgBlkRef.Rotation);
            i_hmBlock.ScaleX = i_tgBlkRef.ScaleFactors.X;
            i_hmBlock.ScaleY = i_tgBlkRef.ScaleFactors.Y;
            i_hmBlock.ScaleZ = i_tgBlkRef.ScaleFactors.Z;
            if (i_tgBlkRef.AttributeCollection != null &&
                i_tgBlkRef.AttributeCollection.Count > 0)
            {
                // Attributes are read in their own transaction, which is committed after all of
                // them are copied.
                using (Transaction tr = i_tgBlkRef.Database.TransactionManager.StartTransaction())
                {
                    foreach (var attrRef in i_tgBlkRef.AttributeCollection)
                    {
                        // Collection items arrive either as ObjectIds, which are opened for read,
                        // or as AttributeReference objects, which are used directly. On the id
                        // path, a null id or an object that is not an AttributeReference throws
                        // InvalidOperationException.
                        if (attrRef is ObjectId)
                        {
                            var attrRefObjId = (ObjectId)attrRef;
                            if (attrRefObjId.IsNull)
                                throw new InvalidOperationException();

                            HmAttributeReference hmAttrRef;
                            using (var attrRefObj = tr.GetObject(attrRefObjId, OpenMode.ForRead) as AttributeReference)
                            {
                                if (attrRefObj == null)
                                    throw new InvalidOperationException();
                                hmAttrRef = new HmAttributeReference(
                                       attrRefObj.Position.ToHmPoint3d(),
                                       attrRefObj.Height,
                                       attrRefObj.Rotation,
                                       attrRefObj.TextString);
                                // The remaining attribute properties are copied by
                                // AttributeReferenceControl.
                                new AttributeReferenceControl(Document).SetIndividualHmProperties(attrRefObj, hmAttrRef);
                            }

                            // The dictionary is created on first use and keyed by tag; what a
                            // repeated tag does depends on KeyedList.Add.
                            if (i_hmBlock.AttributeDictionary == null)
                                i_hmBlock.AttributeDictionary = new KeyedList<string, HmAttributeReference>();

                            i_hmBlock.AttributeDictionary.Add(hmAttrRef.Tag, hmAttrRef);
                        }
                        else
                        {
                            var attrRefObj = attrRef as AttributeReference;
                            var hmAttrRef = new HmAttributeReference(
                                   attrRefObj.Position.ToHmPoint3d(),
                                   attrRefObj.Height,
                                   attrRefObj.Rotation,
                                   attrRefObj.TextString);
                            new AttributeReferenceControl(Document).SetIndividualHmProperties(attrRefObj, hmAttrRef);
                                
                            if (i_hmBlock.AttributeDictionary == null)
                                i_hmBlock.AttributeDictionary = new KeyedList<string, HmAttributeReference>();

                            i_hmBlock.AttributeDictionary.Add(hmAttrRef.Tag, hmAttrRef);
                        }
                    }

                    tr.Commit();
                }
            }
            return true;
        }

        /// <summary>
        /// Maps a block-local X/Y point to drawing coordinates: it scales X and Y, offsets from the
        /// insertion point, then rotates about Z through that point. For insert (10,0,0), point
        /// (1,2), scales 2 and 3 and rotation 0, the result is (12,6,0); the point's Z is dropped.
        /// </summary>
        private Point3d GetPoint(Point3d insertPoint, Point3d point, double scaleX, double scaleY, double globalRotation)
        {
            var point3d = insertPoint +
                            Vector3d.XAxis * point.X * scaleX +
                                Vector3d.YAxis * point.Y * scaleY;

            return point3d.RotateBy(globalRotation, Vector3d.ZAxis, insertPoint);
        }

        public override bool ModifyProperty(DravoTo i_document, KeyValuePair<HmEntity, Teigha.DatabaseServices.Entity> kvpEntity)
        {
            var i_hmBlkRef = kvpEntity.Key as HmBlockReference;
            var i_tgBlkRef = kvpEntity.Value as BlockReference;

            // Attributes are rewritten from the model before the base class handles the remaining
            // properties; if either cast fails, this step returns false and only the base call
            // acts.
            UpdateHmAttributeCollectionToTeigha(i_tgBlkRef, i_hmBlkRef);

            return base.ModifyProperty(i_document, kvpEntity);
        }

        /// <summary>
        /// Присваивает записям аттрибутов в стоковом блоке значения записей аттрибутов хомяковского блока
        /// </summary>
        /// <param name="blockRef">Стоковый блок</param>
        /// <param name="i_hmBlock">Хомяковский блок</param>
        /// <returns>ture - присваивание выполнено успешно, false - присваивание не выполнено</returns>
        private bool AppendHmAttributeCollectionToTeigha(BlockReference blockRef, HmBlockReference i_hmBlock)
        {
            // Returns false when either argument is null; otherwise true, even when the block has
            // no attribute definitions.
            if (blockRef == null || i_hmBlock == null)
                return false;

            Database database = Document.GetDatabase();

            // Get the block transformation matrix
            Matrix3d matBlock = blockRef.BlockTransform;
            // The block record is opened through the top transaction, so one must be active.
            Transaction tr = database.TransactionManager.TopTransaction;
            using (var blkRecord = tr.GetObject(blockRef.BlockTableRecord, OpenMode.ForWrite) as BlockTableRecord)
            {
                if (blkRecord.HasAttributeDefinitions)
                {
                    // Attribute definitions are picked from the block record's entities by DXF
                    // name ATTDEF. Each one yields a new AttributeReference that is appended
                    // whether or not the model has a matching tag.
                    foreach (var attrDefId in blkRecord.Cast<ObjectId>().Where(x => x.ObjectClass.DxfName == "ATTDEF"))
                    {
                        using (var attrDef = tr.GetObject(attrDefId, OpenMode.ForWrite) as AttributeDefinition)
                        {
                            using (var attrRef = new AttributeReference())
                            {
                                attrRef.SetDatabaseDefaults(database);
                                attrRef.Justify = attrDef.Justify;
                                // The definition is copied through the block matrix, giving the
                                // default tag, text and placement; model values below only
                                // override it.
                                attrRef.SetAttributeFromBlock(attrDef, matBlock);

                                // Model values are used only when the dictionary has an entry for
                                // this tag.
                                if (i_hmBlock.AttributeDictionary != null && i_hmBlock.AttributeDictionary.Any(x => x.Key == attrRef.Tag))
                                {
                                    var hmAtRef = i_hmBlock.AttributeDictionary.First(x => x.Key == attrRef.Tag).Value;

                                    // An MText attribute is replaced by a whole MText built by
                                    // MTextControl, and the text, placement and size steps are
                                    // skipped.
                                    if(hmAtRef.IsMTextAttribute != null && hmAtRef.IsMTextAttribute == true)
                                    {
                                        attrRef.MTextAttribute = new MTextControl(Document).CreateTeighaEntity(hmAtRef.MTextAttribute) as MText;
                                    }
                                    else
                                    {
                                        // A null or empty model text keeps the definition's
                                        // default.
                                        if (!string.IsNullOrEmpty(hmAtRef.TextString))
                                            attrRef.TextString = hmAtRef.TextString;

                                        // The model's Justify is overwritten with the
                                        // definition's.
                                        hmAtRef.Justify = attrDef.Justify;


                                        //Входная строка
                                        if (hmAtRef.AlignmentPoint.X != 0 || hmAtRef.AlignmentPoint.Y != 0 || hmAtRef.AlignmentPoint.Z != 0)
                                        {
                                            // Placement is taken from the model only when its
                                            // alignment point is nonzero. The first group of
                                            // justifications takes just the alignment point;
                                            // aligned and fit take position and alignment point;
                                            // any other justification takes the position and
                                            // resets the alignment point to the origin.
                                            switch (attrRef.Justify)
                                            {
                                                case AttachmentPoint.BaseCenter:
                                                case AttachmentPoint.BaseRight:
                                                case AttachmentPoint.BaseMid:
                                                case AttachmentPoint.BottomLeft:
                                                case AttachmentPoint.BottomCenter:
                                                case AttachmentPoint.BottomRight:
                                                case AttachmentPoint.MiddleLeft:
                                                case AttachmentPoint.MiddleCenter:
                                                case AttachmentPoint.MiddleRight:
                                                case AttachmentPoint.TopLeft:
                                                case AttachmentPoint.TopCenter:
                                                case AttachmentPoint.TopRight:
                                                    attrRef.AlignmentPoint = new Point3d(hmAtRef.AlignmentPoint.ToArray());
                                                    break;
                                                case AttachmentPoint.BaseAlign:
                                                case AttachmentPoint.BaseFit:
                                                    attrRef.Position = new Point3d(hmAtRef.Position.ToArray());
                                                    attrRef.AlignmentPoint = new Point3d(hmAtRef.AlignmentPoint.ToArray());
                                                    break;
                                                default:
                                                    attrRef.Position = new Point3d(hmAtRef.Position.ToArray());
                                                    attrRef.AlignmentPoint = new Point3d(0, 0, 0);
                                                    break;
                                            }
                                        }


                                        //Угол текста атрибутов
                                        if (hmAtRef.Rotation != 0.0)
                                        {
                                            //Пересчет в радианы
                                            attrRef.Rotation = MathExtension.AngRad(hmAtRef.Rotation);
                                        }
                                        // The rotation actually on the reference is written back
                                        // to the model, so a zero model rotation becomes the
                                        // definition's transformed rotation.
                                        hmAtRef.Rotation = MathExtension.RadAng(attrRef.Rotation);


                                        //Высота текста атрибутов
                                        if (hmAtRef.Height != 0.0)
                                        {
                                            // A zero model height keeps the definition's height.
                                            attrRef.Height = hmAtRef.Height;
                                        }


                                        //Ширина текста атрибутов
                                        if (hmAtRef.WidthFactor.HasValue)
                                            attrRef.WidthFactor = hmAtRef.WidthFactor.Value;
                                    }
                                }

                                // The new reference joins the block reference's attribute
                                // collection.
                                blockRef.AttributeCollection.AppendAttribute(attrRef);
                            }
                        }
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// Присваивает записям аттрибутов в стоковом блоке значения записей аттрибутов хомяковского блока при обновлении
        /// </summary>
        /// <param name="blockRef">Стоковый блок</param>
        /// <param name="i_hmBlock">Хомяковский блок</param>
        /// <returns>ture - присваивание выполнено успешно, false - присваивание не выполнено</returns>
        private bool UpdateHmAttributeCollectionToTeigha(BlockReference blockRef, HmBlockReference hmBlockRef)
        {
            // Returns false when either argument is null, or when the reference has attributes and
            // their count differs from the model's dictionary; with no attributes nothing is
            // changed and true is returned.
            if (blockRef == null || hmBlockRef == null)
                return false;

            Database database = Document.GetDatabase();
            Transaction tr = database.TransactionManager.TopTransaction;
            // The reference is made writable before its attributes are changed.
            blockRef.UpgradeOpen();
            if (blockRef.AttributeCollection.Count > 0)
            {
                if (blockRef.AttributeCollection.Count != hmBlockRef.AttributeDictionary.Count)
                    return false;

                foreach (ObjectId attrRefId in blockRef.AttributeCollection)
                {
                    using (var attrRef = tr.GetObject(attrRefId, OpenMode.ForWrite) as AttributeReference)
                    {
                        // Each attribute is matched to its model entry by tag.
                        var hmAttrRef = hmBlockRef.AttributeDictionary[attrRef.Tag];

                        // MText attributes are replaced as a whole and skip every placement,
                        // rotation and size step below.
                        if (hmAttrRef.IsMTextAttribute != null && hmAttrRef.IsMTextAttribute==true)
                        {
                            attrRef.MTextAttribute = new MTextControl(Document).CreateTeighaEntity(hmAttrRef.MTextAttribute) as MText;
                            continue;
                        }
                        else
                        {
                            // A null or empty model text keeps the current text.
                            if (!string.IsNullOrEmpty(hmAttrRef.TextString))
                                attrRef.TextString = hmAttrRef.TextString;
                        }


                        //Входная строка
                        switch (attrRef.Justify)
                        {
                            // Placement uses the same justification groups as when appending, but
                            // it is applied even when the alignment point is zero.
                            case AttachmentPoint.BaseCenter:
                            case AttachmentPoint.BaseRight:
                            case AttachmentPoint.BaseMid:
                            case AttachmentPoint.BottomLeft:
                            case AttachmentPoint.BottomCenter:
                            case AttachmentPoint.BottomRight:
                            case AttachmentPoint.MiddleLeft:
                            case AttachmentPoint.MiddleCenter:
                            case AttachmentPoint.MiddleRight:
                            case AttachmentPoint.TopLeft:
                            case AttachmentPoint.TopCenter:
                            case AttachmentPoint.TopRight:
                                attrRef.AlignmentPoint = hmAttrRef.AlignmentPoint.ToPoint3d();
                                break;
                            case AttachmentPoint.BaseAlign:
                            case AttachmentPoint.BaseFit:
                                attrRef.Position = hmAttrRef.Position.ToPoint3d();
                                attrRef.AlignmentPoint = hmAttrRef.AlignmentPoint.ToPoint3d();
                                break;
                            default:
                                attrRef.Position = hmAttrRef.Position.ToPoint3d();
                                attrRef.AlignmentPoint = new Point3d();
                                break;
                        }

                        // With no block rotation, the alignment point's offset from the insertion
                        // point goes through ScaleTransform with the block scales and is added
                        // back to the insertion point.
                        if (hmBlockRef.Rotation == 0.0)
                        {
                            HmGeometry.HmPoint3D point_delta = hmAttrRef.AlignmentPoint;
                            point_delta -= hmBlockRef.Position;
                            point_delta.ScaleTransform(hmBlockRef.ScaleX, hmBlockRef.ScaleY, hmBlockRef.ScaleZ);
                            point_delta += hmBlockRef.Position;
                            attrRef.AlignmentPoint = point_delta.ToPoint3d();
                        }

                        //Угол текста атрибутов
                        //Пересчет в радианы и получение абсолютного значения угла
                        attrRef.Rotation = MathExtension.AngRad(hmAttrRef.Rotation);

                        //Высота текста атрибутов
                        if (hmAttrRef.Height != 0.0)
                        {
                            attrRef.Height = hmAttrRef.Height;
                        }

                        //Ширина текста атрибутов
                        if (hmAttrRef.WidthFactor.HasValue)
                            attrRef.WidthFactor = hmAttrRef.WidthFactor.Value;

                        //В пересчете угла нет смысла,т.к. положение атрибута уже относительно блока
                        if (hmAttrRef.Justify != null)
                            attrRef.Justify = hmAttrRef.Justify.Value;

                        // When attributes were added and the block is rotated, the block rotation
                        // in radians is added to the attribute rotation unless the two are within
                        // DoubleUtil.Epsilon. A negative block rotation is compared after adding
                        // 2π: attribute 0.5 and block -0.5 give delta 2π-1, so the rotation
                        // becomes 0.
                        if (hmBlockRef.IsAddAttribute && hmBlockRef.Rotation != 0.0)
                        {
                            double stockRotationAttribute = attrRef.Rotation;
                            double hmRotationAttribute = MathExtension.AngRad(hmBlockRef.Rotation);

                            double deltaRotation = 0;

                            if (hmRotationAttribute < 0)
                            {
                                deltaRotation = Math.Abs((2 * Math.PI) + hmRotationAttribute - stockRotationAttribute);
                            }
                            else
                            {
                                deltaRotation = Math.Abs(hmRotationAttribute - stockRotationAttribute);
                            }

                            if (hmRotationAttribute != stockRotationAttribute && deltaRotation > DoubleUtil.Epsilon)
                            {
                                attrRef.Rotation = stockRotationAttribute + hmRotationAttribute;
                            }

                            // The points already set above are then treated as block-local and
                            // mapped through GetPoint with the insertion point, X/Y scales and
                            // block rotation. The groups differ only in which points are mapped;
                            // the last two groups map both.
                            var scaleX = hmBlockRef.ScaleX;
                            var scaleY = hmBlockRef.ScaleY;

                            var insertPoint = hmBlockRef.Position.ToPoint3d();

                            switch (attrRef.Justify)
                            {
                                case AttachmentPoint.BaseCenter:
                                case AttachmentPoint.BaseRight:
                                case AttachmentPoint.BaseMid:
                                case AttachmentPoint.BottomLeft:
                                case AttachmentPoint.BottomCenter:
                                case AttachmentPoint.BottomRight:
                                case AttachmentPoint.MiddleLeft:
                                case AttachmentPoint.MiddleCenter:
                                case AttachmentPoint.MiddleRight:
                                case AttachmentPoint.TopLeft:
                                case AttachmentPoint.TopCenter:
                                case AttachmentPoint.TopRight:
                                    attrRef.AlignmentPoint = GetPoint(insertPoint, attrRef.AlignmentPoint, scaleX, scaleY,
                                        hmRotationAttribute);
                                    break;
                                case AttachmentPoint.BaseAlign:
                                case AttachmentPoint.BaseFit:
                                    attrRef.Position = GetPoint(insertPoint, attrRef.Position, scaleX, scaleY, hmRotationAttribute);
                                    attrRef.AlignmentPoint = GetPoint(insertPoint, attrRef.AlignmentPoint, scaleX, scaleY,
                                         hmRotationAttribute);
                                    break;
                                default:
                                    attrRef.Position = GetPoint(insertPoint, attrRef.Position, scaleX, scaleY, hmRotationAttribute);
                                    attrRef.AlignmentPoint = GetPoint(insertPoint, attrRef.AlignmentPoint, scaleX, scaleY,
                                         hmRotationAttribute);
                                    break;
                            }
                        }
                    }
                }
            }
            // Reached after every attribute has been processed.
            return true;
        }
    }
}
