/*
 * Extension methods that let a single HmEntity act on its own drawing. Each one looks up the
 * IEditableService registered for the entity's HmDocFileName and returns false or null when none
 * is found; otherwise it wraps the entity in one-element lists for the service's batch edit calls.
 * Handles or objects that come back are resolved through the document's Entities.Query, so callers
 * receive the document's own instances. Update works directly against the Teigha database instead:
 * it writes the entity into its record, refreshes the quadtree hash, can replace the cached entry
 * and raises the document's entity-changed event. Two small classes carry the data for
 * entity-changed and polyline vertex selection events.
 */
using LanriLix.Entities;
using LanriLix.IService;
using LanriLix.Util;
using HmGeometry;
using Teigha.DatabaseServices;
using System.Collections.Generic;
using System;
using Teigha.GraphicsInterface;
using Teigha.Geometry;
using System.Linq;

namespace LanriLix
{
    /// <summary>
    /// Carries the entity before and after an update; Update fills OldEntity from the document's
    /// cached entry, looked up by handle before anything is written.
    /// </summary>
    public class EntityChangedEventArgs
    {
        public HmEntity OldEntity { get; }
        public HmEntity NewEntity { get; }

        public EntityChangedEventArgs(HmEntity oldEnt, HmEntity newEnt)
        {
            OldEntity = oldEnt;
            NewEntity = newEnt;
        }
    }

    public class PolylineVertexSelectionChangedEventArgs
    {
        public HmPoint3D SelectedVertexPoint { get; }

        public PolylineVertexSelectionChangedEventArgs(HmPoint3D selectedVertexPoint)
        {
            SelectedVertexPoint = selectedVertexPoint;
        }
    }

    public static class HmEntityExt
    {
        #region Document

        /// <summary>
        /// 해당 도면 객체가 속해있는 도면 문서를 반환한다.
        /// </summary>
        public static DravoTo GetDocument(this HmEntity i_thisEnt)
        {
            IEditableService service = HmServiceLocator.GetService<IEditableService>(i_thisEnt.HmDocFileName);
            if (service == null) return null;

            return service?.GetDravoTo() as DravoTo;
        }
        #endregion

        #region EntityState

        /// <summary>
        /// Writes hmEnt's current state into the matching Teigha entity and keeps the document's
        /// caches in step. A handle of zero or less, or a missing service, returns false. Past
        /// those guards it returns true whether or not the Teigha record was found or changed.
        /// </summary>
        public static bool Update(this HmEntity hmEnt, bool updateEntityList = false)
        {
            if(hmEnt.Handle <= 0) return false;
            IEditableService service = HmServiceLocator.GetService<IEditableService>(hmEnt.HmDocFileName);
            if (service == null) return false;

            DravoTo hmDoc = service.GetDravoTo() as DravoTo;
            Database hmDb = hmDoc.GetDatabase();

            using (Transaction tr = hmDb.TransactionManager.StartTransaction())
            {
                ControlFactory control = new ControlFactory();
                EntityControl entityControl = control.GetEntityControl(hmEnt.GetType().ToString(), hmDoc);

                // Captured before the write so the changed event can report the previously cached
                // entity.
                var oldEnt = hmDoc.Entities.GetEntityByHandle(hmEnt.Handle);

                if (hmDb.TryGetObjectId(new Handle(hmEnt.Handle), out ObjectId tdObjId))
                {

                    using (Entity ent = tr.GetObject(tdObjId, OpenMode.ForWrite) as Entity)
                    {
                        // The quadtree hash is rebuilt only when the control reports the Teigha
                        // entity was updated. The old hash entry is removed first so SetQTreeHash
                        // adds a fresh one, and QTreeDirty marks the tree as changed.
                        if (entityControl.UpdateTeighaEntity(ent, hmEnt))
                        {
                            hmDoc.Entities.QTreeObjectHash.Remove(hmEnt.Handle);

                            entityControl.SetQTreeHash(hmEnt, ent);

                            hmDoc.Entities.QTreeDirty = true;
                        }
                    }

                }

                // Optional parallel scan for the list slot holding the same handle. The lock keeps
                // the list write and the EntityDictionary write together, and state.Stop asks the
                // other iterations to end once a match is found.
                if (updateEntityList)
                    System.Threading.Tasks.Parallel.For(0, hmDoc.Entities.Count, (i, state) =>
                    {
                        if (hmDoc.Entities[i].Handle == hmEnt.Handle)
                        {
                            lock (hmDoc.Entities)
                            {
                                hmDoc.Entities[i] = hmEnt;
                                hmDoc.Entities.EntityDictionary[hmEnt.Handle] = hmEnt;
                            }
                            state.Stop();
                        }
                    });

                // The event is raised inside the transaction, before Commit.
                hmDoc.RaiseEntityChangedEvent(new EntityChangedEventArgs(oldEnt, hmEnt));

                tr.Commit();
            }

            return true;
        }
        #endregion

        #region Edit

        public static bool Move(this HmEntity i_thisEnt, HmVector3D i_dispVec)
        {
            IEditableService service = HmServiceLocator.GetService<IEditableService>(i_thisEnt.HmDocFileName);
            if (service == null) return false;

            return service.Move(new List<HmEntity> { i_thisEnt }, i_dispVec);
        }

        public static bool Rotate(this HmEntity i_thisEnt, double i_ang, HmVector3D i_axis, HmPoint3D i_center, bool i_useRadian = true)
        {
            IEditableService service = HmServiceLocator.GetService<IEditableService>(i_thisEnt.HmDocFileName);
            if (service == null) return false;

            return service.Rotate(new List<HmEntity> { i_thisEnt }, i_ang, i_axis, i_center, i_useRadian);
        }

        public static bool Scale(this HmEntity i_thisEnt, double i_sclFac, HmPoint3D i_center)
        {
            IEditableService service = HmServiceLocator.GetService<IEditableService>(i_thisEnt.HmDocFileName);
            if (service == null) return false;

            return service.Scale(new List<HmEntity> { i_thisEnt }, i_sclFac, i_center);
        }

        public static bool Mirror(this HmEntity i_thisEnt, HmPoint3D i_mirrorPt1, HmPoint3D i_mirrorPt2)
        {
            IEditableService service = HmServiceLocator.GetService<IEditableService>(i_thisEnt.HmDocFileName);
            if (service == null) return false;

            return service.Mirror(new List<HmEntity> { i_thisEnt }, i_mirrorPt1, i_mirrorPt2);
        }

        /// <summary>
        /// The copy is displaced by i_dispVec. The service returns the new objects, which are
        /// re-resolved through Entities.Query, and the first one is returned; o_copyEnt stays null
        /// on every early return.
        /// </summary>
        public static bool Copy(this HmEntity i_thisEnt, HmVector3D i_dispVec, out HmEntity o_copyEnt)
        {
            o_copyEnt = null;
            IEditableService service = HmServiceLocator.GetService<IEditableService>(i_thisEnt.HmDocFileName);
            if (service == null) return false;


            DravoTo doc = service.GetDravoTo() as DravoTo;
            if (!service.Copy(new List<HmEntity> { i_thisEnt }, i_dispVec, out var copyEntHandlesObj) ||
                copyEntHandlesObj == null) return false;

            o_copyEnt = doc.Entities.Query(copyEntHandlesObj.Cast<HmEntity>())[0];

            return true;
        }

        /// <summary>
        /// Burst and Explode share one flow: pass the handle, require a non-empty list of resulting
        /// handles, then resolve those handles to the document's entities. A handle of zero or less
        /// returns false without calling the service.
        /// </summary>
        public static bool Burst(this HmEntity i_thisEnt, out List<HmEntity> o_explodedEnts)
        {
            o_explodedEnts = null;
            if (i_thisEnt.Handle <= 0) return false;
            IEditableService service = HmServiceLocator.GetService<IEditableService>(i_thisEnt.HmDocFileName);
            if (service == null) return false;

            DravoTo doc = service.GetDravoTo() as DravoTo;
            var retVal = service.Burst(new List<long> { i_thisEnt.Handle }, out var explodedHandles);
            if (!retVal || explodedHandles.IsNullOrEmpty()) return false;

            o_explodedEnts = doc.Entities.Query(explodedHandles).Cast<HmEntity>().ToList();

            return o_explodedEnts != null;
        }

        public static bool Explode(this HmEntity i_thisEnt, out List<HmEntity> o_explodedEnts)
        {
            o_explodedEnts = null;
            if (i_thisEnt.Handle <= 0) return false;
            IEditableService service = HmServiceLocator.GetService<IEditableService>(i_thisEnt.HmDocFileName);
            if (service == null) return false;

            DravoTo doc = service.GetDravoTo() as DravoTo;
            var retVal = service.Explode(new List<long> { i_thisEnt.Handle }, out var explodedHandles);
            if (!retVal || explodedHandles.IsNullOrEmpty()) return false;

            o_explodedEnts = doc.Entities.Query(explodedHandles).Cast<HmEntity>().ToList();

            return o_explodedEnts != null;
        }

        /// <summary>
        /// Convenience form that returns the exploded entities, or null when Explode fails.
        /// </summary>
        public static List<HmEntity> Explode(this HmEntity i_thisEnt)
        {
            Explode(i_thisEnt, out var result);

            return result;
        }

        /// <summary>
        /// With a handle of zero or less, the bounds come from the entity's own Bounds. Otherwise
        /// they are read from the Teigha record, falling back to the geometry's 2D bounds when the
        /// handle is not found or the record is erased.
        /// </summary>
        public static HmBounds2D GetBounds(this HmEntity i_thisEnt)
        {
            if (i_thisEnt.Handle <= 0)
            {
                return new HmBounds2D(i_thisEnt.Bounds);
            }

            IEditableService service = HmServiceLocator.GetService<IEditableService>(i_thisEnt.HmDocFileName);
            if (service == null) return null;

            Database hmDb = (service.GetDravoTo() as DravoTo).GetDatabase();

            HmBounds2D resultBounds = null;

            using (Transaction tr = hmDb.TransactionManager.StartTransaction())
            {
                // With createIfNotFound false, the check below treats a non-positive handle value
                // as not found. Returning here disposes the read-only transaction without a
                // commit.
                ObjectId objId = hmDb.GetObjectId(false, new Handle(i_thisEnt.Handle), 0);
                if (objId.Handle.Value <= 0) return i_thisEnt.Geometry.Get_Bounds2D();
                if (objId.IsErased) return i_thisEnt.Geometry.Get_Bounds2D();
                Entity tdEnt = tr.GetObject(objId, OpenMode.ForRead) as Entity;
                // The Teigha extents are passed in the order minX, maxX, minY, maxY: extents from
                // (1, 2) to (5, 7) become HmBounds2D(1, 5, 2, 7).
                resultBounds = new HmBounds2D(tdEnt.Bounds.Value.MinPoint.X,
                    tdEnt.Bounds.Value.MaxPoint.X,
                    tdEnt.Bounds.Value.MinPoint.Y,
                    tdEnt.Bounds.Value.MaxPoint.Y);
            }

            return resultBounds;
        }

        /// <summary>
        /// The single pick point is wrapped in a list for the service. The service's own return
        /// value is not read; success means the returned objects resolve to at least one document
        /// entity.
        /// </summary>
        public static bool Trim(this HmEntity i_thisEnt, List<HmEntity> i_cutters, HmPoint3D i_pickPt, out List<HmEntity> o_trimmedEnts)
        {
            o_trimmedEnts = null;

            if (i_thisEnt == null) return false;

            IEditableService service = HmServiceLocator.GetService<IEditableService>(i_thisEnt.HmDocFileName);
            if (service == null) return false;

            DravoTo doc = service.GetDravoTo() as DravoTo;

            service.Trim(
                new List<HmEntity> { i_thisEnt },
                i_cutters,
                new List<HmPoint3D> { i_pickPt },
                out var trimmedEnts);

            if (trimmedEnts == null) return false;

            o_trimmedEnts = doc.Entities.Query(trimmedEnts.Cast<HmEntity>()).ToList();

            return !o_trimmedEnts.IsNullOrEmpty();
        }

        /// <summary>
        /// Same as the single-point Trim, but all pick points go to the service in one call.
        /// </summary>
        public static bool Trim(this HmEntity i_thisEnt, List<HmEntity> i_cutters, List<HmPoint3D> i_pickPts, out List<HmEntity> o_trimmedEnts)
        {
            o_trimmedEnts = null;

            if (i_thisEnt == null) return false;

            IEditableService service = HmServiceLocator.GetService<IEditableService>(i_thisEnt.HmDocFileName);
            if (service == null) return false;

            DravoTo doc = service.GetDravoTo() as DravoTo;

            service.Trim(
                new List<HmEntity> { i_thisEnt },
                i_cutters,
                 i_pickPts,
                out var trimmedEnts);

            if (trimmedEnts == null) return false;

            o_trimmedEnts = doc.Entities.Query(trimmedEnts.Cast<HmEntity>()).ToList();

            return !o_trimmedEnts.IsNullOrEmpty();
        }

        /// <summary>
        /// 경계선까지 객체를 연장시킨다.
        /// </summary>
        public static bool Extend(this HmEntity i_thisEnt, List<HmEntity> i_borders, HmPoint3D i_pickPt)
        {
            // Only entities with a positive handle are extended. The service result is returned
            // directly, and no extended entity is handed back.
            if (i_thisEnt.Handle <= 0) return false;

            IEditableService service = HmServiceLocator.GetService<IEditableService>(i_thisEnt.HmDocFileName);
            if (service == null) return false;

            return service.Extend(new List<HmEntity> { i_thisEnt }, i_borders, new List<HmPoint3D> { i_pickPt });
        }

        /// <summary>
        /// 이 객체와 i_thatEnt 객체 사이에 r의 반지름을 갖는 호(arc)를 붙입니다.
        /// 이 때, 이 객체와 i_thatEnt은 Polyline 또는 Line이어야 합니다.
        /// i_thisPickPt와 i_thatPickPt는 이 객체와 i_thatEnt 중 어떤 부분을 Fillet의 대상으로 할 것인지 정합니다.
        /// i_thisPickPt와 i_thatPickPt는 절대좌표입니다.
        /// i_thisPickPt를 null로 입력하면 전체 폴리라인에서 Arc를 붙입니다.
        /// i_adjustLen이 true이면 객체와 Fillet호 간 간격이 밀착되도록 객체의 인동을 조정합니다.
        /// </summary>
        public static bool Fillet(this HmEntity i_thisEnt, HmEntity i_thatEnt, HmPoint3D i_thisPickPt, HmPoint3D i_thatPickPt, double i_radius, bool i_adjustLen, out HmEntity o_filletEnt)
        {
            o_filletEnt = null;
            IEditableService service = HmServiceLocator.GetService<IEditableService>(i_thisEnt.HmDocFileName);
            if (service == null) return false;

            // Each argument becomes a one-element list, and i_adjustLen is passed to both
            // adjustment parameters. The first entity in the service's output becomes o_filletEnt,
            // which stays null if that output is not a List<HmEntity>.
            bool retVal = service.Fillet(
                new List<HmEntity> { i_thisEnt },
                new List<HmEntity> { i_thatEnt },
                new List<HmPoint3D> { i_thisPickPt },
                new List<HmPoint3D> { i_thatPickPt },
                i_radius,
                i_adjustLen,
                i_adjustLen,
                out var filletEnts);
            o_filletEnt = (filletEnts as List<HmEntity>)?.FirstOrDefault();
            return retVal;
        }

        /// <summary>
        /// Passes null pick points, which per the main overload's summary fillets across the whole
        /// polyline.
        /// </summary>
        public static bool Fillet(this HmEntity i_thisEnt, HmEntity i_thatEnt, double i_radius, bool i_adjustLen, out HmEntity o_filletEnt)
        {
            o_filletEnt = null;
            return Fillet(i_thisEnt, i_thatEnt, null, null, i_radius, i_adjustLen, out o_filletEnt);
        }

        /// <summary>
        /// Returns the fillet arc itself, or null when none was produced; the success flag is
        /// discarded.
        /// </summary>
        public static HmEntity Fillet(this HmEntity i_thisEnt, HmEntity i_thatEnt, HmPoint3D i_thisPickPt, HmPoint3D i_thatPickPt, double i_radius, bool i_adjustLen = true)
        {
            HmEntity ret = null;
            Fillet(i_thisEnt, i_thatEnt, i_thisPickPt, i_thatPickPt, i_radius, i_adjustLen, out ret);

            return ret;
        }

        public static HmEntity Fillet(this HmEntity i_thisEnt, HmEntity i_thatEnt, double i_radius, bool i_adjustLen = true)
        {
            return Fillet(i_thisEnt, i_thatEnt, null, null, i_radius, i_adjustLen);
        }

        /// <summary>
        /// LwPolyline을 3D Geometry로 바꾸어 반환합니다.
        /// </summary>
        public static HmPolyline3D Get3DGeometry(this HmPolyline i_thisLwPoly)
        {
            // The projection plane takes the polyline's normal as its Z axis and is moved by its
            // elevation, so the 2D vertices are placed in the polyline's own plane in 3D. Closed
            // is copied only when it is set.
            HmPlane3D projPlane = new HmPlane3D();
            projPlane.AxisZ = i_thisLwPoly.Normal;
            projPlane.Move(i_thisLwPoly.Elevation);
            HmPoint3DCollection ptColln = (i_thisLwPoly.Geometry as HmPolyline2D).GetPoint3DCollection(projPlane);

            HmPolyline3D result = new HmPolyline3D();
            result.Vertices = ptColln.PointList;
            if (i_thisLwPoly.Closed) result.Closed = true;
            return result;
        }

        #endregion
    }
}
