/*
 * Reads and writes named objects in the drawing's dictionaries: group, multileader style, material
 * and the single raster image variables object. BaseDBDictionaryControl holds the shared flow:
 * resolve the database, open the dictionary named by GetDictionaryId in a transaction, look up the
 * key, then delegate to CreateObject, WriteObject or ReadObject. Every successful write or read
 * copies the object's handle onto the entry. Add, Update and Remove call StartUndo on the document
 * only after their input checks pass. Subclasses override the key or the public methods where a
 * dictionary holds only one fixed entry.
 */
using System.Collections.Generic;
using DBRecord;
using LanriLix.Entities;
using Teigha.DatabaseServices;

namespace LanriLix
{
    /// <summary>이름 있는 사전 항목(그룹, 지시선 스타일, 재질, 래스터 변수)을 도면에 쓰고 읽는다.</summary>
    public abstract class DictionaryControl
    {
        /// <summary>
        /// Returns whether the entry was stored; creates the object when its key is absent.
        /// </summary>
        public abstract bool Add(DravoTo i_document, HmDBDictionaryEntry i_entry);

        /// <summary>
        /// Returns false when no object with the entry's key exists yet.
        /// </summary>
        public abstract bool Update(DravoTo i_document, HmDBDictionaryEntry i_entry);

        /// <summary>
        /// Returns whether a named entry was found; o_entry is left as passed when it returns
        /// false.
        /// </summary>
        public abstract bool GetItembyEntry(DravoTo i_document, string i_name, ref HmDBDictionaryEntry o_entry);

        public abstract bool Remove(DravoTo i_document, string i_name);
    }

    /// <summary>사전 하나(Id)에 이름으로 항목 객체를 두는 공통 동작</summary>
    public abstract class BaseDBDictionaryControl : DictionaryControl
    {
        /// <summary>
        /// The object at this id is cast to DBDictionary by every operation.
        /// </summary>
        protected abstract ObjectId GetDictionaryId(Database i_db);

        /// <summary>사전 안의 키 (기본: 항목 이름)</summary>
        protected virtual string KeyOf(HmDBDictionaryEntry i_entry) => i_entry.Name;

        /// <summary>
        /// Returns an object not yet in the database; Write adds it to the dictionary and the
        /// transaction before WriteObject runs.
        /// </summary>
        protected abstract DBObject CreateObject(HmDBDictionaryEntry i_entry);

        /// <summary>항목 값을 도면 객체에 쓴다.</summary>
        protected abstract void WriteObject(Transaction i_tr, DBObject i_obj, HmDBDictionaryEntry i_entry);

        /// <summary>
        /// Builds a new entry from the object; the caller fills in Handle afterwards.
        /// </summary>
        protected abstract HmDBDictionaryEntry ReadObject(Transaction i_tr, DBObject i_obj, string i_name);

        /// <summary>
        /// Add and Update differ only in whether a missing key may be created.
        /// </summary>
        public override bool Add(DravoTo i_document, HmDBDictionaryEntry i_entry) => Write(i_document, i_entry, true);

        public override bool Update(DravoTo i_document, HmDBDictionaryEntry i_entry) => Write(i_document, i_entry, false);

        /// <summary>
        /// An existing key is overwritten in place in both modes, so Add does not fail on a
        /// duplicate name.
        /// </summary>
        private bool Write(DravoTo i_document, HmDBDictionaryEntry i_entry, bool i_create)
        {
            Database db = i_document?.GetDatabase();
            // KeyOf is called only for a non-null entry; a null entry, null database or empty key
            // returns false before any undo or transaction starts.
            string key = i_entry == null ? null : KeyOf(i_entry);
            if (db == null || string.IsNullOrEmpty(key)) return false;

            i_document.StartUndo();
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var dict = (DBDictionary)tr.GetObject(GetDictionaryId(db), OpenMode.ForWrite);
                if (dict.Contains(key))
                {
                    var obj = tr.GetObject(dict.GetAt(key), OpenMode.ForWrite);
                    WriteObject(tr, obj, i_entry);
                    i_entry.Handle = obj.Handle.Value;
                }
                else
                {
                    // Update on an absent key aborts without touching the dictionary.
                    if (!i_create)
                    {
                        tr.Abort();
                        return false;
                    }
                    var obj = CreateObject(i_entry);
                    // SetAt adds the object to the dictionary and gives its id, and
                    // AddNewlyCreatedDBObject hands it to the transaction. WriteObject runs after
                    // both so the object already belongs to a database, which the group writer
                    // relies on through group.Database.
                    ObjectId id = dict.SetAt(key, obj);
                    tr.AddNewlyCreatedDBObject(obj, true);
                    WriteObject(tr, obj, i_entry);
                    i_entry.Handle = id.Handle.Value;
                }
                tr.Commit();
            }
            return true;
        }

        /// <summary>
        /// Read-only lookup. A missing key returns false with nothing committed and o_entry
        /// unchanged.
        /// </summary>
        public override bool GetItembyEntry(DravoTo i_document, string i_name, ref HmDBDictionaryEntry o_entry)
        {
            Database db = i_document?.GetDatabase();
            if (db == null || string.IsNullOrEmpty(i_name)) return false;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var dict = (DBDictionary)tr.GetObject(GetDictionaryId(db), OpenMode.ForRead);
                if (!dict.Contains(i_name)) return false;
                var obj = tr.GetObject(dict.GetAt(i_name), OpenMode.ForRead);
                o_entry = ReadObject(tr, obj, i_name);
                o_entry.Handle = obj.Handle.Value;
                tr.Commit();
            }
            return true;
        }

        public override bool Remove(DravoTo i_document, string i_name)
        {
            Database db = i_document?.GetDatabase();
            if (db == null || string.IsNullOrEmpty(i_name)) return false;
            i_document.StartUndo();
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                // Remove detaches the key and returns the object's id, which is then opened and
                // erased.
                var dict = (DBDictionary)tr.GetObject(GetDictionaryId(db), OpenMode.ForWrite);
                if (!dict.Contains(i_name))
                {
                    tr.Abort();
                    return false;
                }
                tr.GetObject(dict.Remove(i_name), OpenMode.ForWrite).Erase();
                tr.Commit();
            }
            return true;
        }
    }

    /// <summary>그룹 (GroupDictionary): 이름, 선택 가능 여부, 구성 객체(핸들)</summary>
    public class GroupDictionaryControl : BaseDBDictionaryControl
    {
        protected override ObjectId GetDictionaryId(Database i_db) => i_db.GroupDictionaryId;

        /// <summary>
        /// The selectable flag passed here is replaced by WriteObject whenever the entry is an
        /// HmGroupEntity.
        /// </summary>
        protected override DBObject CreateObject(HmDBDictionaryEntry i_entry) => new Group(i_entry.Name, true);

        /// <summary>
        /// Replaces the member list: Clear, then Append each handle that resolves in this database.
        /// Handles that do not resolve are skipped. An entry that is not an HmGroupEntity writes
        /// nothing.
        /// </summary>
        protected override void WriteObject(Transaction i_tr, DBObject i_obj, HmDBDictionaryEntry i_entry)
        {
            var group = (Group)i_obj;
            var hmGroup = i_entry as HmGroupEntity;
            if (hmGroup == null) return;
            group.Selectable = hmGroup.Selectable;
            group.Clear();
            foreach (var hmEnt in hmGroup.Entities)
            {
                if (group.Database.TryGetObjectId(new Handle(hmEnt.Handle), out ObjectId id))
                    group.Append(id);
            }
        }

        /// <summary>
        /// Only Selectable is read here; members are filled in by the GetItembyEntry override.
        /// </summary>
        protected override HmDBDictionaryEntry ReadObject(Transaction i_tr, DBObject i_obj, string i_name)
            => new HmGroupEntity(i_name) { Selectable = ((Group)i_obj).Selectable };

        /// <summary>구성 객체도 읽는다: 읽은 항목을 그대로 Update해도 구성이 남는다.</summary>
        public override bool GetItembyEntry(DravoTo i_document, string i_name, ref HmDBDictionaryEntry o_entry)
        {
            // The cast holds because ReadObject above always creates an HmGroupEntity.
            if (!base.GetItembyEntry(i_document, i_name, ref o_entry)) return false;
            var hmGroup = (HmGroupEntity)o_entry;
            // Members come from the document's Groups collection rather than from the Group object
            // itself.
            hmGroup.Entities = i_document.Groups.GetAllHmEntities(hmGroup);
            return true;
        }
    }

    /// <summary>다중 지시선 스타일 (MLeaderStyle 사전)</summary>
    public class LeaderLineStyleDictionaryControl : BaseDBDictionaryControl
    {
        protected override ObjectId GetDictionaryId(Database i_db) => i_db.MLeaderStyleDictionaryId;

        protected override DBObject CreateObject(HmDBDictionaryEntry i_entry) => new MLeaderStyle();

        protected override void WriteObject(Transaction i_tr, DBObject i_obj, HmDBDictionaryEntry i_entry)
        {
            var style = (MLeaderStyle)i_obj;
            var hmStyle = i_entry as HmLeaderLineStyle;
            // The name is set before the type check, so a plain entry still yields a named style
            // with default values.
            style.Name = i_entry.Name;
            if (hmStyle == null) return;
            style.ArrowSize = hmStyle.Arrowhead_ArrowSize;
            style.BreakSize = hmStyle.Break_BreakSize;
            style.Scale = hmStyle.Scale_Scale;
            style.EnableLanding = hmStyle.Landing_EnableLanding;
            style.DoglegLength = hmStyle.Landing_DoglegLength;
            style.LandingGap = hmStyle.Connection_LandingGap;
            style.TextHeight = hmStyle.Text_TextHeight;
            style.EnableFrameText = hmStyle.Text_EnableFrameText;
            style.LeaderLineWeight = hmStyle.General_LeaderLineWeight;
        }

        /// <summary>
        /// Reads back the same nine properties WriteObject sets, so a write followed by a read
        /// round-trips them.
        /// </summary>
        protected override HmDBDictionaryEntry ReadObject(Transaction i_tr, DBObject i_obj, string i_name)
        {
            var style = (MLeaderStyle)i_obj;
            return new HmLeaderLineStyle(i_name)
            {
                Arrowhead_ArrowSize = style.ArrowSize,
                Break_BreakSize = style.BreakSize,
                Scale_Scale = style.Scale,
                Landing_EnableLanding = style.EnableLanding,
                Landing_DoglegLength = style.DoglegLength,
                Connection_LandingGap = style.LandingGap,
                Text_TextHeight = style.TextHeight,
                Text_EnableFrameText = style.EnableFrameText,
                General_LeaderLineWeight = style.LeaderLineWeight,
            };
        }
    }

    /// <summary>재질 (Material 사전)</summary>
    public class MaterialDictionaryControl : BaseDBDictionaryControl
    {
        protected override ObjectId GetDictionaryId(Database i_db) => i_db.MaterialDictionaryId;

        protected override DBObject CreateObject(HmDBDictionaryEntry i_entry) => new Material();

        /// <summary>
        /// Only the name is stored; the dictionary key is also the entry name.
        /// </summary>
        protected override void WriteObject(Transaction i_tr, DBObject i_obj, HmDBDictionaryEntry i_entry)
        {
            ((Material)i_obj).Name = i_entry.Name;
        }

        protected override HmDBDictionaryEntry ReadObject(Transaction i_tr, DBObject i_obj, string i_name) => new HmMaterial(i_name);
    }

    /// <summary>래스터 이미지 변수: 명명된 객체 사전의 ACAD_IMAGE_VARS 하나</summary>
    public class RasterVariablesDictionaryControl : BaseDBDictionaryControl
    {
        /// <summary>
        /// Fixed key in the named objects dictionary; entry names never reach the dictionary.
        /// </summary>
        private const string Key = "ACAD_IMAGE_VARS";

        protected override ObjectId GetDictionaryId(Database i_db) => i_db.NamedObjectsDictionaryId;

        /// <summary>
        /// Every entry maps to the one key, so Add with any name creates or overwrites the same
        /// object.
        /// </summary>
        protected override string KeyOf(HmDBDictionaryEntry i_entry) => Key;

        protected override DBObject CreateObject(HmDBDictionaryEntry i_entry) => new RasterVariables();

        protected override void WriteObject(Transaction i_tr, DBObject i_obj, HmDBDictionaryEntry i_entry)
        {
            // Converts through int, so each HmFrameSetting member maps to the FrameSetting with
            // the same numeric value.
            if (i_entry is HmRasterVariables hmVars)
                ((RasterVariables)i_obj).ImageFrame = (FrameSetting)(int)hmVars.ImageFrame;
        }

        /// <summary>
        /// i_name is ignored and the entry is built without a name.
        /// </summary>
        protected override HmDBDictionaryEntry ReadObject(Transaction i_tr, DBObject i_obj, string i_name)
            => new HmRasterVariables { ImageFrame = (HmFrameSetting)(int)((RasterVariables)i_obj).ImageFrame };

        /// <summary>
        /// The requested name is ignored; the single fixed object is always read.
        /// </summary>
        public override bool GetItembyEntry(DravoTo i_document, string i_name, ref HmDBDictionaryEntry o_entry)
            => base.GetItembyEntry(i_document, Key, ref o_entry);

        /// <summary>
        /// The requested name is ignored; the single fixed object is always removed.
        /// </summary>
        public override bool Remove(DravoTo i_document, string i_name) => base.Remove(i_document, Key);
    }
}
