/*
 * Reads and edits drawing groups found by name in the database group dictionary. It converts
 * between HmEntity/HmGroupEntity objects and Teigha ObjectIds through entity handles. Each public
 * method opens its own transaction on Document's database and commits it, and the two writing
 * methods call Document.StartUndo first. Single-item overloads wrap their argument in a
 * one-element list and pass it to the plural method. Membership is read two ways: from a group's
 * own entity list, or from an entity's persistent reactors, where the group objects appear.
 */
#pragma warning disable 1591

using LanriLix.Entities;
using HmGeometry.Drawing.Primitives;
using System.Collections.Generic;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.GraphicsInterface;

namespace LanriLix
{
    /// <summary>
    /// Inherits the dictionary wrapper and its Document property, which every method here
    /// dereferences, so Document must be set before any call.
    /// </summary>
    public class GroupDictionary : BaseDBDictionary
    {
        public GroupDictionary(System.Collections.IDictionary origin) : base(origin)
        {
        }

        public bool AppendEntity(HmGroupEntity hmGroup, HmEntity hmEntity)
        {
            List<HmEntity> hmEntities = new List<HmEntity>() { hmEntity };

            if (AppendEntities(hmGroup, hmEntities))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Returns false after aborting when the group name is not in the group dictionary or the
        /// list is empty; otherwise commits and returns true. An entity whose handle does not
        /// resolve is skipped silently, so true does not mean every entity was appended. For
        /// example, three entities of which one has a stale handle leave two appended and still
        /// return true.
        /// </summary>
        public bool AppendEntities(HmGroupEntity hmGroup, List<HmEntity> hmEntities)
        {
            Database database = Document.GetDatabase();

            Document.StartUndo(false, false);
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                using (DBDictionary groupDic = (DBDictionary)tr.GetObject(database.GroupDictionaryId, OpenMode.ForRead))
                {
                    if (!groupDic.Contains(hmGroup.Name) || hmEntities.Count <= 0)
                    {
                        tr.Abort();
                        return false;
                    }
                    // The group is looked up by name and opened for write only after both checks
                    // pass, so a rejected call never opens it.
                    using (Group group = (Group)tr.GetObject(groupDic.GetAt(hmGroup.Name), OpenMode.ForWrite))
                    {
                        foreach (HmEntity hmEntity in hmEntities)
                        {
                            ObjectId objectId = ObjectId.Null;
                            // Handle wraps the long stored on HmEntity; a false result from
                            // TryGetObjectId just skips that entity.
                            if (database.TryGetObjectId(new Handle(hmEntity.Handle), out objectId))
                            {
                                group.Append(objectId);
                            }
                        }
                    }
                }
                tr.Commit();
            }
            return true;
        }

        public bool RemoveEntity(HmGroupEntity hmGroup, HmEntity hmEntity)
        {
            List<HmEntity> hmEntities = new List<HmEntity>() { hmEntity };

            if (RemoveEntities(hmGroup, hmEntities))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Mirrors AppendEntities with Group.Remove: the same two failure cases return false after
        /// Abort, unresolved handles are skipped, and true is returned otherwise.
        /// </summary>
        public bool RemoveEntities(HmGroupEntity hmGroup, List<HmEntity> hmEntities)
        {
            Database database = Document.GetDatabase();

            Document.StartUndo(false, false);
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                using (DBDictionary groupDic = (DBDictionary)tr.GetObject(database.GroupDictionaryId, OpenMode.ForRead))
                {
                    if (!groupDic.Contains(hmGroup.Name) || !hmEntities.Any())
                    {
                        tr.Abort();
                        return false;
                    }
                    using (Group group = (Group)tr.GetObject(groupDic.GetAt(hmGroup.Name), OpenMode.ForWrite))
                    {
                        foreach (HmEntity hmEntity in hmEntities)
                        {
                            ObjectId objectId = ObjectId.Null;
                            if (database.TryGetObjectId(new Handle(hmEntity.Handle), out objectId))
                            {
                                group.Remove(objectId);
                            }
                        }
                    }
                }
                tr.Commit();
            }
            return true;
        }

        public List<ObjectId> GetGroupIdsByEntityHandle(long handle)
        {
            return GetGroupIdsByEntityHandles(new List<long> { handle });
        }
        /// <summary>
        /// Collects ids of groups that each resolved entity lists as a persistent reactor. No
        /// de-duplication happens, so two input entities in the same group add that group's id
        /// twice. Entities on locked layers add nothing, and unresolved handles are skipped.
        /// </summary>
        public List<ObjectId> GetGroupIdsByEntityHandles(List<long> handles)
        {
            Database database = Document.GetDatabase();
            ObjectId entityId = ObjectId.Null;

            List<ObjectId> groupIds = new List<ObjectId>();
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                foreach (long handle in handles)
                {
                    if (database.TryGetObjectId(new Handle(handle), out entityId))
                    {
                        // Opened for write because erased reactors are detached below; the fourth
                        // argument lets the open succeed on a locked layer, which is then tested
                        // and skipped.
                        using (Entity entity = tr.GetObject(entityId, OpenMode.ForWrite, false, true) as Entity)
                        {
                            LayerTableRecord ltr = tr.GetObject(entity.LayerId, OpenMode.ForRead) as LayerTableRecord;
                            if (ltr != null && ltr.IsLocked)
                            {
                                continue;
                            }

                            foreach (ObjectId groupId in entity.GetPersistentReactorIds())
                            {
                                // A reactor pointing to an erased object is removed from the
                                // entity and not reported; this change is saved by the Commit
                                // below.
                                if (groupId.IsErased)
                                {
                                    entity.RemovePersistentReactor(groupId);
                                    continue;
                                }
                                // Reactors may be other object kinds; only those whose class DXF
                                // name is GROUP are kept.
                                if (groupId.ObjectClass.DxfName == "GROUP")
                                {
                                    groupIds.Add(groupId);
                                }
                            }
                        }
                    }
                }
                tr.Commit();
            }
            return groupIds;
        }

        public List<HmGroupEntity> GetHmGroupsByEntityHandle(long handle)
        {
            return GetHmGroupsByEntityHandles(new List<long> { handle });
        }
        /// <summary>
        /// Builds an HmGroupEntity for every group reacting to each resolved entity, filling the
        /// name, Selectable and the member entities looked up through Document.Entities. Erased
        /// reactors are skipped rather than removed, and locked layers are not filtered here. A
        /// group shared by two input entities is built twice.
        /// </summary>
        public List<HmGroupEntity> GetHmGroupsByEntityHandles(List<long> handles)
        {
            Database database = Document.GetDatabase();
            ObjectId entityId = ObjectId.Null;

            List<HmGroupEntity> hmGroups = new List<HmGroupEntity>();
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                foreach (long handle in handles)
                {
                    if (database.TryGetObjectId(new Handle(handle), out entityId))
                    {
                        using (Entity entity = tr.GetObject(entityId, OpenMode.ForRead) as Entity)
                        {
                            foreach (ObjectId groupId in entity.GetPersistentReactorIds())
                            {
                                if (groupId.IsErased)
                                {
                                    continue;
                                }
                                DBObject dbObject = tr.GetObject(groupId, OpenMode.ForRead);
                                // A type test stands in for the DXF name check used in
                                // GetGroupIdsByEntityHandles; reactors that are not groups are
                                // ignored.
                                if (dbObject is Group)
                                {
                                    using (Group group = dbObject as Group)
                                    {
                                        List<HmEntity> hmEntites = new List<HmEntity>();
                                        HmGroupEntity hmGroup = new HmGroupEntity(group.Name);

                                        hmGroup.Selectable = group.Selectable;

                                        foreach (ObjectId groupEnityId in group.GetAllEntityIds())
                                        {
                                            // Each member is resolved by its handle value, so the
                                            // list holds whatever GetEntityByHandle returns for
                                            // that handle.
                                            hmEntites.Add(Document.Entities.GetEntityByHandle(groupEnityId.Handle.Value));
                                        }
                                        hmGroup.Entities = hmEntites;
                                        hmGroups.Add(hmGroup);
                                    }
                                }
                            }
                        }
                    }
                }
                tr.Commit();
            }
            return hmGroups;
        }

        /// <summary>
        /// Returns the members of the group named by hmGroup, or an empty list when the group
        /// dictionary has no such name; the transaction is committed in both cases.
        /// </summary>
        public List<HmEntity> GetAllHmEntities(HmGroupEntity hmGroup)
        {
            Database database = Document.GetDatabase();
            List<HmEntity> hmEntities = new List<HmEntity>();

            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                using (DBDictionary groupDic = tr.GetObject(database.GroupDictionaryId, OpenMode.ForRead) as DBDictionary)
                {
                    if (groupDic.Contains(hmGroup.Name))
                    {
                        using (Group group = tr.GetObject(groupDic.GetAt(hmGroup.Name), OpenMode.ForRead) as Group)
                        {
                            foreach (ObjectId groupEnityId in group.GetAllEntityIds())
                            {
                                hmEntities.Add(Document.Entities.GetEntityByHandle(groupEnityId.Handle.Value));
                            }
                        }
                    }
                }
                tr.Commit();
            }
            return hmEntities;
        }
    }
}
