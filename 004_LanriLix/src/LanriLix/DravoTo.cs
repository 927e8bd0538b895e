/*
 * Bridges the LanriLix entity model and a Teigha drawing database. It builds geometry blocks from
 * stored blocks, reads bounds from single entities or the current viewport, and maps handles to
 * ObjectIds. It also runs edit commands (burst, explode, move, rotate, scale, mirror, copy,
 * offset, trim, fillet), most of which resolve handles through Entities.Query and pass the result
 * to Hm-prefixed helpers. Shared state is the database field and the Entities, Blocks and
 * TextStyles collections. Every method that touches the database opens its own transaction and
 * finishes it before returning, so the calls need no set order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

using LanriLix;
using LanriLix.Entities;
using LanriLix.Util;

using HmGeometry;
using HmGeometry.Util;
using File = System.IO.File;
using HmGeometry.Extension;

namespace LanriLix
{
    public partial class DravoTo : IService.IEditableService, IGBlockList, IDisposable
    {
        /// <summary>
        /// Builds a geometry-only block from the named block. With bClone the origin and every
        /// entity geometry are deep-copied through Clone/BaseClone. Without it the result shares
        /// the same origin and geometry objects, so changing the returned block also changes the
        /// stored one. Returns null when the name is not found or the record is not an HmBlock.
        /// </summary>
        public HmGBlock Get_HmBlock(string blockName, bool bClone = false)
        {
            // The type pattern rejects both a null result and a record of another type in one
            // test.
            if (!(GetHmBlock(blockName) is HmBlock block)) return null;

            // The block is created with an empty name, and the real name is copied in on the next
            // line.
            HmGBlock gBlock = new HmGBlock("");
            gBlock.Name = block.Name;

            if (bClone)
            {
                gBlock.Origin = block.Origin.Clone();
                for (int i = 0; i < block.Entities.Count; i++)
                {
                    // BaseClone gives each entity geometry its own copy, so callers can transform
                    // it freely.
                    gBlock.Entities.Add(block.Entities[i].Geometry.BaseClone());
                }
            }
            else
            {
                gBlock.Origin = block.Origin;
                for (int i = 0; i < block.Entities.Count; i++)
                {
                    // The same geometry instance is added, not a copy.
                    gBlock.Entities.Add(block.Entities[i].Geometry);
                }
            }
            
            return gBlock;
        }

        /// <summary>
        /// 개체의 최소-최대 좌표를 반환. 전체 보기 계산을 바운더리와 하니 되지 않을때 대체방법으로 사용.
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        public LanriLix.Entities.HmBoundingBox GetTeighaBounds(long handle)
        {
            // The transaction only reads and is never committed; disposing it at the end of the
            // using block ends it.
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                // A handle of 0 returns null before any lookup.
                if (handle == 0)
                    return null;

                // The first argument false means no ObjectId is created for an unknown handle.
                Teigha.DatabaseServices.ObjectId objectID = database.GetObjectId(false, new Teigha.DatabaseServices.Handle(handle), 0);

                // Erased objects give no bounds.
                if (objectID.IsErased)
                    return null;

                // The as-cast yields null for objects that are not entities, such as table
                // records, and the next check turns that into a null result.
                using (Teigha.DatabaseServices.Entity entity = tr.GetObject(objectID, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.Entity)
                {
                    if (entity == null)
                        return null;

                    // Bounds is nullable because some entities have no geometric extents.
                    Teigha.DatabaseServices.Extents3d? bounds = entity.Bounds;
                    if (bounds.HasValue)
                    {
                        // Only X and Y are passed to the box, so Z is dropped. For example, min
                        // (1,2,5) and max (4,6,9) give the box (1,2)-(4,6).
                        return new LanriLix.Entities.HmBoundingBox(new HmPoint3D(bounds.Value.MinPoint.X, bounds.Value.MinPoint.Y),
                                                       new HmPoint3D(bounds.Value.MaxPoint.X, bounds.Value.MaxPoint.Y));
                    }
                }
            }
            // Reached when the entity has no bounds.
            return null;
        }

        /// <summary>
        /// 화면에 전체 보기를 수행하기 위해서 필요한 전역 좌표값을 반환
        /// </summary>
        /// <param name="bounds"></param>
        /// <returns></returns>
        public bool GetBounds(out HmBounds3D bounds)
        {
            // Uses the current viewport record through AbstractViewPE to get the extents a full
            // view would need.
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                using (Teigha.DatabaseServices.ViewportTableRecord vtr = tr.GetObject(database.CurrentViewportTableRecordId, Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.ViewportTableRecord)
                {
                    using (Teigha.DatabaseServices.AbstractViewPE viewPE = new Teigha.DatabaseServices.AbstractViewPE(vtr))
                    {
                        using (Teigha.Geometry.BoundBlock3d boundsResult = new Teigha.Geometry.BoundBlock3d())
                        {
                            // GetViewExtents fills boundsResult and returns false when no extents
                            // are available, which leads to the false result below.
                            if (viewPE.GetViewExtents(boundsResult))
                            {
                                // The extents are offset by the view target to get global
                                // coordinates.
                                Teigha.Geometry.Point3d origine = boundsResult.BasePoint + viewPE.Target.GetAsVector();
                                // Only the X part of Direction1, the Y part of Direction2 and the
                                // Z part of Direction3 are used, so an axis-aligned box is
                                // assumed. For example, base (-5,-3,0), target (100,50,0),
                                // Direction1.X 10 and Direction2.Y 6 give X 95..105 and Y 47..53.
                                bounds = new HmBounds3D(origine.X, boundsResult.Direction1.X + origine.X,
                                       origine.Y, boundsResult.Direction2.Y + origine.Y,
                                       origine.Z, boundsResult.Direction3.Z + origine.Z);
                                return true;
                            }
                        }
                    }
                }

                // Commit runs only on the path where no extents were found. The success path
                // returns from inside the using blocks.
                tr.Commit();
            }
            // The out parameter must be assigned on every path, so it is set to null with the
            // false result.
            bounds = null;
            return false;
        }

        /// <summary>
        /// 현재 그래픽화면에 존재하는 개체들의 전역좌표를 반환한다.
        /// </summary>
        /// <returns></returns>
        public HmBounds3D GetViewBounds()
        {
            // Starts from a default bounds, which is replaced once the viewport record is read.
            HmBounds3D bounds = new HmBounds3D();
            
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                using (Teigha.DatabaseServices.ViewportTableRecord vtr = tr.GetObject(database.CurrentViewportTableRecordId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.ViewportTableRecord)
                {
                    // The visible window is target plus center, minus half the width or height.
                    // For example, target (0,0), center (50,30), width 100 and height 60 give min
                    // (0,0) and max (100,60). Z is fixed at 0.
                    HmPoint3D Min = new HmPoint3D(vtr.Target.X + vtr.CenterPoint.X - (vtr.Width / 2.0),
                                                    vtr.Target.Y + vtr.CenterPoint.Y - (vtr.Height / 2.0) ,0.0);
                    
                    // The max corner mirrors the min corner, adding half the width and height
                    // instead of subtracting.
                    HmPoint3D Max = new HmPoint3D(vtr.Target.X + vtr.CenterPoint.X + (vtr.Width / 2.0),
                                                vtr.Target.Y + vtr.CenterPoint.Y + (vtr.Height / 2.0),0.0);
                    bounds = new HmBounds3D(Min, Max);
                }
                // Only reads happen, so the commit saves nothing new.
                tr.Commit();
            }
            return bounds;
        }

        /// <summary>
        /// Raised only through RaiseEntityChangedEvent, with this object as sender.
        /// </summary>
        public event EventHandler<EntityChangedEventArgs> EntityChanged;
        /// <summary>
        /// The null-conditional call makes raising with no subscribers a no-op.
        /// </summary>
        public void RaiseEntityChangedEvent(EntityChangedEventArgs e)
        {
            EntityChanged?.Invoke(this, e);
        }

        /// <summary>
        /// 폴리라인 정점 선택 상태 변경시 알림.
        /// </summary>
        public event EventHandler<PolylineVertexSelectionChangedEventArgs> PolylineVertexSelectionChanged;
        
        /// <summary>
        /// Unlike RaiseEntityChangedEvent, this passes the caller's sender through instead of this
        /// object.
        /// </summary>
        public void RaisePolylineVertexSelectionChangedEvent(object sender, PolylineVertexSelectionChangedEventArgs e)
        {
            PolylineVertexSelectionChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Converts a raw handle value into an ObjectId without creating a new id for unknown
        /// handles.
        /// </summary>
        public ObjectId ChangeHandleToObjectId(long i_handle)
        {
            return database.GetObjectId(false, new Handle(i_handle), 0);
        }

        /// <summary>
        /// Adds one ObjectId per handle in input order, duplicates included. Unlike GetObjectIds,
        /// it does not check that each handle resolves.
        /// </summary>
        public ObjectIdCollection ChangeHandlesToObjectIds(List<long> i_handles)
        {
            ObjectIdCollection ret = new ObjectIdCollection();
            for (int i = 0; i < i_handles.Count; i++)
            {
                ret.Add(ChangeHandleToObjectId(i_handles[i]));
            }
            return ret;
        }

        #region IEditService

        /// <summary>
        /// i_handles의 블록 레퍼런스를 불럿화.
        /// </summary>
        /// <param name="i_handles"></param>
        /// <param name="o_hdlsExploded"></param>
        /// <returns></returns>
        public bool Burst(ICollection<long> i_handles, out IEnumerable<long> o_hdlsExploded)
        {
            // Turns the handles into entities through Entities.Query, then passes them to the
            // burst helper.
            List<HmEntity> ret = HmBurstEntities(Entities.Query(i_handles));
            // When the helper returns null, the output is null too. The Select is deferred, so
            // handles are read only when the caller enumerates the output.
            o_hdlsExploded = ret?.Select(x => x.Handle);
            // Success means at least one exploded entity came back.
            return !o_hdlsExploded.IsNullOrEmpty();
        }

        public bool Explode(ICollection<long> i_handles, out IEnumerable<long> o_hdlsExploded)
        {
            // Same flow as Burst, but through the explode helper.
            List<HmEntity> ret = HmExplodeEntities(Entities.Query(i_handles));
            o_hdlsExploded = ret?.Select(x => x.Handle);
            return !o_hdlsExploded.IsNullOrEmpty();
        }

        /// <summary>
        /// i_hmEnts들을 분해하여 분해된 개체들을 반환.
        /// </summary>
        /// <param name="i_hmEnts"></param>
        /// <param name="o_hmEntsExploded"></param>
        /// <returns></returns>
        public bool Explode(IEnumerable i_hmEnts, out IEnumerable<object> o_hmEntsExploded)
        {
            // The helper's list is passed straight out, without wrapping it in a new collection.
            o_hmEntsExploded = HmExplodeEntities(i_hmEnts);
            return !o_hmEntsExploded.IsNullOrEmpty();
        }

        /// <summary>
        /// Hm 블록으로부터 블록을 구성하고 있는 Hm 개체를 반환
        /// </summary>
        /// <param name="blockName">구하려는 블록 명</param>
        /// <returns></returns>
        public List<HmGEntity> GetHmGEntities(string blockName)
        {
            // A placeholder HmBlock is passed by ref, and GetItembyName may replace it with the
            // stored record.
            HmSymbolTableRecord blockRecord = new HmBlock(blockName);

            // A failed lookup returns null, not an empty list.
            if (!Blocks.GetItembyName(blockName, ref blockRecord))
                return null;

            var block = blockRecord as HmBlock;
            List<HmGeometry.HmGEntity> result = new List<HmGEntity>();

            foreach (var item in block.Entities)
            {
                // Entities without geometry are skipped. The others are cloned, so the caller's
                // list is separate from the stored block.
                if (item.Geometry != null )
                    result.Add(item.Geometry.BaseClone());
            }

            return result;
        }

        public object GetHmBlock(string blockName)
        {
            // Same by-ref lookup as GetHmBlock's callers rely on. The stored record is returned as
            // object, so callers such as Get_HmBlock must check its type.
            HmSymbolTableRecord blockRecord = new HmBlock(blockName);

            if (!Blocks.GetItembyName(blockName, ref blockRecord))
                return null;

            return blockRecord;
        }

        /// <summary>
        /// i_handles들을 i_vector로 이동.
        /// </summary>
        /// <param name="i_handles"></param>
        /// <param name="i_vector"></param>
        /// <returns></returns>
        public bool Move(ICollection<long> i_handles, HmVector3D i_vector)
        {
            // Resolves the handles to entities, then moves them with the shared move helper.
            return HmMoveEntities(Entities.Query(i_handles), i_vector);
        }

        /// <summary>
        /// i_hmEnts들을 i_vector로 이동.
        /// </summary>
        /// <param name="i_hmEnts"></param>
        /// <param name="i_vector"></param>
        /// <returns></returns>
        public bool Move(IEnumerable i_hmEnts, HmVector3D i_vector)
        {
            // The entities are passed directly, with no handle lookup.
            return HmMoveEntities(i_hmEnts, i_vector);
        }

        /// <summary>
        /// 폴리라인 시작점 선폭 조정
        /// </summary>
        /// <param name="hmPolylines">조정하려는 폴리라인</param>
        /// <param name="width">조정값. 두 점 사이의 선폭</param>
        /// <returns>조정 성공 여부 </returns>
        public bool SetStartWidth(LanriLix.Entities.HmEntity hmPolylines, int index, double width)
        {
            // Passes isStart true so SetWidth changes the start width of the segment at index.
            return SetWidth(hmPolylines, index, width, true);
        }

        /// <summary>
        /// 폴리라인 끝점 선폭 조정
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool SetEndWidth(LanriLix.Entities.HmEntity hmPolylines, int index, double width)
        {
            // Passes isStart false so SetWidth changes the end width of the segment at index.
            return SetWidth(hmPolylines, index, width, false);
        }

        /// <summary>
        /// 폴리라인 선폭조정
        /// </summary>
        /// <param name="hmPolylines"></param>
        /// <param name="isStart"></param>
        /// <returns></returns>
        private bool SetWidth(LanriLix.Entities.HmEntity hmPolylines, int index, double width, bool isStart)
        {
            // Each width change runs in its own transaction, so calling this in a loop commits one
            // change at a time.
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                // The current space record is opened for write for the length of the edit.
                using (BlockTableRecord currentSpaceBlock = tr.GetObject(database.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord)
                {
                    // A null entity returns false. The transaction is then disposed without a
                    // commit.
                    if (hmPolylines == null)
                        return false;

                    ObjectId pLineId = ObjectId.Null;
                    // The entity's handle must map to an ObjectId in this database, or the method
                    // returns false.
                    if (!database.TryGetObjectId(new Handle(hmPolylines.Handle), out pLineId))
                        return false;

                    // The as-cast expects the handle to name a Polyline.
                    using (Polyline pLine = tr.GetObject(pLineId, OpenMode.ForWrite) as Polyline)
                    {
                        // 개체가 존재하지 않으면 Abort
                        if (pLine.IsErased)
                        {
                            // An erased polyline aborts the transaction and reports failure.
                            tr.Abort();
                            return false;
                        }

                        // index selects the vertex whose outgoing segment gets the new start or
                        // end width.
                        if (isStart)
                            pLine.SetStartWidthAt(index, width);
                        else
                            pLine.SetEndWidthAt(index, width);

                        // Commit writes the width change. It happens inside the using block,
                        // before the polyline is disposed.
                        tr.Commit();
                    }
                }
            }

            // Reached only after a commit. Every early exit returns false.
            return true;
        }

        /// <summary>
        /// i_handles들을 i_ang, i_axis, i_center(회전고정점)로 회전.
        /// </summary>
        /// <param name="i_handles"></param>
        /// <param name="i_ang"></param>
        /// <param name="i_axis"></param>
        /// <param name="i_center"></param>
        /// <param name="i_useRadian"></param>
        /// <returns></returns>
        public bool Rotate(ICollection<long> i_handles, double i_ang, HmVector3D i_axis, HmPoint3D i_center, bool i_useRadian = true)
        {
            // The angle, axis, center and i_useRadian flag are passed unchanged to the rotate
            // helper.
            return HmRotateEntities(Entities.Query(i_handles), i_ang, i_axis, i_center, i_useRadian);
        }
        

        /// <summary>
        /// i_hmEnts들을 i_ang, i_axis, i_center(회전고정점)로 회전.
        /// </summary>
        /// <param name="i_hmEnts"></param>
        /// <param name="i_ang"></param>
        /// <param name="i_axis"></param>
        /// <param name="i_center"></param>
        /// <param name="i_useRadian"></param>
        /// <returns></returns>
        public bool Rotate(IEnumerable i_hmEnts, double i_ang, HmVector3D i_axis, HmPoint3D i_center, bool i_useRadian = true)
        {
            // Same as the handle overload, but with the entities given directly.
            return HmRotateEntities(i_hmEnts, i_ang, i_axis, i_center, i_useRadian);
        }

        /// <summary>
        /// i_handles들을 i_sclFac, i_center(스케일 고정점)로 스케일.
        /// </summary>
        /// <param name="i_handles"></param>
        /// <param name="i_sclFac"></param>
        /// <param name="i_center"></param>
        /// <returns></returns>
        public bool Scale(ICollection<long> i_handles, double i_sclFac, HmPoint3D i_center)
        {
            // Uniform scale by i_sclFac about i_center, done by the scale helper.
            return HmScaleEntities(Entities.Query(i_handles), i_sclFac, i_center);
        }

        /// <summary>
        /// i_hmEnts들을 i_sclFac, i_center(스케일 고정점)로 스케일.
        /// </summary>
        /// <param name="i_hmEnts"></param>
        /// <param name="i_sclFac"></param>
        /// <param name="i_center"></param>
        /// <returns></returns>
        public bool Scale(IEnumerable i_hmEnts, double i_sclFac, HmPoint3D i_center)
        {
            // Same as the handle overload, but with the entities given directly.
            return HmScaleEntities(i_hmEnts, i_sclFac, i_center);
        }

        /// <summary>
        /// i_handles들을 i_mirrorPt1, i_mirrorPt2(미러관련점)로 미러.
        /// </summary>
        /// <param name="i_handles"></param>
        /// <param name="i_mirrorPt1"></param>
        /// <param name="i_mirrorPt2"></param>
        /// <returns></returns>
        public bool Mirror(ICollection<long> i_handles, HmPoint3D i_mirrorPt1, HmPoint3D i_mirrorPt2)
        {
            // The two points define the mirror line passed to the mirror helper.
            return HmMirrorEntities(Entities.Query(i_handles), i_mirrorPt1, i_mirrorPt2);
        }

        /// <summary>
        /// i_hmEnts들을 i_mirrorPt1, i_mirrorPt2(미러관련점)로 미러.
        /// </summary>
        /// <param name="i_hmEnts"></param>
        /// <param name="i_mirrorPt1"></param>
        /// <param name="i_mirrorPt2"></param>
        /// <returns></returns>
        public bool Mirror(IEnumerable i_hmEnts, HmPoint3D i_mirrorPt1, HmPoint3D i_mirrorPt2)
        {
            // Same as the handle overload, but with the entities given directly.
            return HmMirrorEntities(i_hmEnts, i_mirrorPt1, i_mirrorPt2);
        }

        /// <summary>
        /// Handle 리스트를 Teigha.DatabaseServices.ObjectId 리스트로 변경.
        /// </summary>
        /// <param name="i_handles"></param>
        /// <returns></returns>
        ObjectIdCollection GetObjectIds(ICollection<long> i_handles)
        {
            // Null input, an empty input or a missing database all return null, never an empty
            // collection.
            if (database == null || i_handles == null || i_handles.Count <= 0)
                return null;

            ObjectIdCollection refEnts = null;
            // All or nothing. For example, with handles {A, B} where B does not resolve, A is
            // added, then the partial collection is disposed and null is returned.
            foreach (long h in i_handles)
            {
                ObjectId oid = ObjectId.Null;
                if ((!database.TryGetObjectId(new Handle(h), out oid)) || oid.IsNull)
                {
                    if (refEnts != null)
                        refEnts.Dispose();
                    return null;
                }

                // The collection is created lazily on the first resolved id. The caller owns it
                // and must dispose it, as Offset does with using.
                if (refEnts == null)
                    refEnts = new ObjectIdCollection();

                refEnts.Add(oid);
            }

            return refEnts;
        }

        /// <summary>
        /// i_hanles들을 i_displace만큼 이동한 객체로 복사.
        /// </summary>
        /// <param name="i_handles"></param>
        /// <param name="i_displace"></param>
        /// <param name="o_hdlsCopied"></param>
        /// <returns></returns>
        public bool Copy(ICollection<long> i_handles, HmVector3D i_displace, out IEnumerable<long> o_hdlsCopied)
        {
            // The output stays null on every failure path.
            o_hdlsCopied = null;

            IEnumerable<object> resEnts = null;
            // The copy helper's bool and a non-null result must both hold for success.
            if (HmCopyEntities(Entities.Query(i_handles), i_displace, out resEnts) == false || resEnts == null)
                return false;

            // Cast is deferred and throws InvalidCastException on enumeration if any copied item
            // is not an HmEntity.
            var hmEntities = resEnts.Cast<HmEntity>();
            // The handles of the new copies are returned, not those of the source entities.
            o_hdlsCopied = hmEntities.Select(x => x.Handle);

            return true;
        }

        /// <summary>
        /// i_hmEnts들을 i_displace만큼 이동한 객체로 복사.
        /// </summary>
        /// <param name="i_hmEnts"></param>
        /// <param name="i_displace"></param>
        /// <param name="o_newEnts"></param>
        /// <returns></returns>
        public bool Copy(IEnumerable i_hmEnts, HmVector3D i_displace, out IEnumerable<object> o_newEnts)
        {
            o_newEnts = null;

            // The helper writes o_newEnts directly. A null result counts as failure even if the
            // helper returned true.
            if (HmCopyEntities(i_hmEnts, i_displace, out o_newEnts) == false || o_newEnts == null)
                return false;

            return true;
        }

        public bool Extend(IEnumerable i_hmHosts, IEnumerable i_hmBounds, IEnumerable<HmPoint3D> i_pickPts)
        {
            // Forwards host entities, boundary entities and pick points unchanged to the extend
            // helper.
            return HmExtendEntities(i_hmHosts, i_hmBounds, i_pickPts);
        }

        /// <summary>
        /// Splits each polyline in the current space with the first entity found on the "rec"
        /// layer. Only the middle piece is kept: the original polyline is erased, and the cutter is
        /// erased too if any split happened.
        /// </summary>
        public void TrimDirect()
        {
            // StartUndo is called before any database change.
            StartUndo(false, false);
            ObjectId recLayerId = ObjectId.Null;
            Teigha.DatabaseServices.Entity cutter = null;
            bool cutterUsed = false;
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                // LayerTable에서 rec 레이어를 검출
                LayerTable lt = (LayerTable)tr.GetObject(database.LayerTableId, OpenMode.ForRead);
                // If the layer is missing, recLayerId stays ObjectId.Null.
                if (lt.Has("rec"))
                {
                    // Opened only to read its Id.
                    using (LayerTableRecord ltr = tr.GetObject(lt["rec"], OpenMode.ForWrite) as LayerTableRecord)
                    {
                        recLayerId = ltr.Id;
                    }
                }

                // 도면의 개체를 for문으로 읽어서 rec 레이어의 개체를 추출
                ObjectId currentSpaceId = database.CurrentSpaceId;
                BlockTableRecord btrModelSpace = (BlockTableRecord)tr.GetObject(currentSpaceId, OpenMode.ForWrite);
                // Only the first entity on the rec layer becomes the cutter. Any others on that
                // layer are ignored.
                foreach (ObjectId obj in btrModelSpace)
                {
                    Teigha.DatabaseServices.Entity objEnt = tr.GetObject(obj, OpenMode.ForRead) as Teigha.DatabaseServices.Entity;
                    if (objEnt.LayerId == recLayerId)
                    {
                        cutter = objEnt;
                        break;
                    }
                }

                // 도면의 개체를 다시 for문으로 읽어서 각 폴리라인에 대해 rec 레이어의 개체와 교차점을 연산
                foreach (ObjectId obj in btrModelSpace)
                {
                    // Second pass over the same space, comparing each entity with the cutter.
                    Teigha.DatabaseServices.Entity objEnt = tr.GetObject(obj, OpenMode.ForRead) as Teigha.DatabaseServices.Entity;
                    // Entities on the rec layer, including the cutter, are never split.
                    if (objEnt.LayerId != recLayerId)
                    {
                        Point3dCollection intersections = new Point3dCollection();
                        Polyline curpoly = objEnt as Polyline;
                        Polyline cutterPoly = cutter as Polyline;
                        // Only polyline-to-polyline pairs are handled. Other entity types, or a
                        // cutter that is not a polyline, are skipped.
                        if (curpoly == null || cutterPoly == null) continue;
                        // OnBothOperands keeps only points that lie on both curves as they are,
                        // without extending either one.
                        curpoly.IntersectWith(cutterPoly, Intersect.OnBothOperands, intersections, IntPtr.Zero, IntPtr.Zero);

                        if (intersections.Count != 0)
                        {
                            // Polyline 객체인 경우 GetSplitCurves 함수에 교차점 옵션을 첨부해 실행 후 객체 배열을 반환
                            if (cutter.Id.ObjectClass.DxfName == "LWPOLYLINE")
                            {
                                // GetSplitCurves cuts the polyline at the intersection points. An
                                // open polyline crossed twice gives three pieces: before, between
                                // and after.
                                DBObjectCollection res = curpoly.GetSplitCurves(intersections);
                                // With fewer than three pieces there is no middle piece to keep,
                                // so the pieces are disposed and the polyline is left as it is.
                                if (res.Count < 3) { foreach (DBObject o in res) o.Dispose(); continue; }

                                // This is the same current space record as btrModelSpace, fetched
                                // again for the append.
                                BlockTableRecord btr = (BlockTableRecord)tr.GetObject(database.CurrentSpaceId, OpenMode.ForWrite);

                                // 배열의 가운데(1) 객체는 도면에 추가하고 양 옆 객체는 버림
                                Curve changeLine = res[1] as Curve;
                                // Only index 1, the middle piece, is kept. The end pieces at 0 and
                                // 2 are never added to the database.
                                Curve auxLine1 = res[0] as Curve;
                                Curve auxLine2 = res[2] as Curve;

                                if (!changeLine.IsWriteEnabled) changeLine.UpgradeOpen();
                                // The new curve is added to the current space and then registered
                                // with the transaction, so it is committed with it.
                                btr.AppendEntity(changeLine);
                                tr.AddNewlyCreatedDBObject(changeLine, true);

                                if (!auxLine1.IsWriteEnabled) auxLine1.UpgradeOpen();
                                // The end pieces are not database-resident, so they are just
                                // disposed.
                                auxLine1.Dispose();

                                if (!auxLine2.IsWriteEnabled) auxLine2.UpgradeOpen();
                                auxLine2.Dispose();

                                // The original polyline is erased so that only the middle piece
                                // remains.
                                if (!objEnt.IsWriteEnabled) objEnt.UpgradeOpen();
                                objEnt.Erase();
                                cutterUsed = true;
                            }
                        }
                    }
                }

                // The cutter is removed only if it split at least one polyline.
                if (cutterUsed)
                {
                    if (!cutter.IsWriteEnabled) cutter.UpgradeOpen();
                    cutter.Erase();
                    cutter.Dispose();
                }

                // One commit applies all splits and erasures together.
                tr.Commit();
            }
        }

        /// <summary>
        /// Trims each host with every boundary at once, using the same pick points for all hosts,
        /// and collects all resulting pieces.
        /// </summary>
        public bool Trim(IEnumerable i_hmHosts, IEnumerable i_hmBounds, IEnumerable<HmPoint3D> i_pickPts, out IEnumerable o_resHmEnts)
        {
            // The output stays null until some host gives pieces, so the return value shows
            // whether anything was trimmed.
            o_resHmEnts = null;

            foreach (HmEntity hmEnt in i_hmHosts)
            {
                // The multi-cutter helper returns the trimmed pieces for one host.
                List<HmEntity> ents = HmTrimEntityByMultiCutter(hmEnt, i_hmBounds, i_pickPts);
                if (ents.Any())
                {
                    // The list is created lazily on the first non-empty result.
                    if (o_resHmEnts == null) o_resHmEnts = new List<HmEntity>();
                    (o_resHmEnts as List<HmEntity>).AddRange(ents);
                }
            }

            return o_resHmEnts != null;
        }


        /// <summary>
        /// i_handles를 i_offset만큼 오프셋한 객체를 생성. 그 객체들의 핸들을 o_resHdls에 반환함.
        /// </summary>
        /// <param name="i_handles"></param>
        /// <param name="i_offset"></param>
        /// <param name="o_resHdls"></param>
        /// <returns></returns>
        public bool Offset(ICollection<long> i_handles, double i_offset, out ICollection<long> o_resHdls)
        {
            // The output stays null until an offset curve is found.
            o_resHdls = null;

            // The using block disposes the id collection from GetObjectIds. One unresolved handle
            // makes the whole call return false.
            using (ObjectIdCollection refEnts = GetObjectIds(i_handles))
            {
                if (refEnts == null || refEnts.Count <= 0)
                    return false;

                ObjectIdCollection offsetedEnts = null;
                // The offset helper's return value is not checked; only its output collection is
                // used.
                OffsetCurveEntities(refEnts, i_offset, out offsetedEnts);
                if (offsetedEnts != null && offsetedEnts.Count > 0)
                {
                    foreach (ObjectId offsetedEnt in offsetedEnts)
                    {
                        if (o_resHdls == null)
                            o_resHdls = new List<long>();

                        // Offsets are reported by their raw handle values.
                        o_resHdls.Add(offsetedEnt.Handle.Value);
                    }

                    // The output collection is disposed once its handles have been copied out.
                    offsetedEnts.Dispose();
                }

                // Returns true even when no offset curves were made, in which case o_resHdls stays
                // null.
                return true;
            }
        }

        public bool Fillet(IEnumerable i_hmHosts, IEnumerable i_hmGuests, IEnumerable<HmPoint3D> i_hostPickPts, IEnumerable<HmPoint3D> i_guestPickPts, double i_radius, bool i_adjustHostLen, bool i_adjustGuestLen, out IEnumerable o_resEnts)
        {
            // Forwards hosts, guests, both pick-point sets, the radius and both length flags to
            // the fillet helper.
            return HmFilletEntities(i_hmHosts, i_hmGuests, i_hostPickPts, i_guestPickPts, i_radius, i_adjustHostLen, i_adjustGuestLen, out o_resEnts);
        }

        public bool Fillet(IEnumerable i_hmHosts, IEnumerable i_hmGuests, double i_radius, bool i_adjustLength, out IEnumerable o_resEnts)
        {
            // No pick points are passed, and one length flag is applied to both host and guest.
            return HmFilletEntities(i_hmHosts, i_hmGuests, null, null, i_radius, i_adjustLength, i_adjustLength, out o_resEnts);
        }
        #endregion

        public bool Get_FontDescriptor(string textStyleName, ref string fontName, ref bool fontBold, ref bool fontItalic)
        {
            // Needs a live database with a current text style, whose record supplies both the
            // default name and the fallback font.
            if (database == null || database.IsDisposed || database.Textstyle.IsNull) return false;
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                using (TextStyleTableRecord sr = tr.GetObject(database.Textstyle, Teigha.DatabaseServices.OpenMode.ForRead) as TextStyleTableRecord)
                {
                    // A blank name means the current text style.
                    if (string.IsNullOrWhiteSpace(textStyleName))
                        textStyleName = sr.Name;

                    // Exact, case-sensitive name match against the TextStyles collection, which is
                    // checked before the database record.
                    for (int i = 0; i < TextStyles.Count; i++)
                    {
                        if (TextStyles[i].Name == textStyleName)
                        {
                            HmFontDescriptor font = ((HmTextStyle)TextStyles[i]).Font;
                            fontName = font.TypeFace;
                            fontBold = font.Bold;
                            fontItalic = font.Italic;
                            // Returns here without a commit. The transaction is only read from.
                            return true;
                        }
                    }

                    // Fallback when no collection style matches. The current database style's font
                    // is used even when another name was asked for.
                    string fontFaceName = sr.Font.TypeFace; ;
                    // The Korean names of the Gulim and Dotum fonts are replaced with their Latin
                    // names.
                    if (fontFaceName == "굴림")
                        fontFaceName = "Gulim";
                    if (fontFaceName == "돋움")
                        fontFaceName = "Dotum";

                    // The ref outputs are written only on the success paths. On early false they
                    // keep the caller's values.
                    fontName = fontFaceName;
                    fontBold = sr.Font.Bold;
                    fontItalic = sr.Font.Italic;
                }
                tr.Commit();
            }
            return true;
        }

        /// <summary>
        /// 폴리곤으로 지정된 영역 내/외부의 모든 개체 잘라내기.
        /// </summary>
        /// <param name="i_cutterGeom"></param>
        /// <param name="i_trimInside"></param>
        public bool TrimAll(HmPolyline2D i_cutterGeom, bool i_trimInside, bool isTrimOptionCenter = false, bool explodeEntities = true)
        {
            // Explodes all entities first, so that blocks and compound entities are trimmed piece
            // by piece. ToList gives the helper a fixed snapshot instead of the live collection.
            if (explodeEntities)
                HmExplodeEntities(this.Entities.ToList());
            List<HmEntity> entsToKeep = null;
            List<HmEntity> entsToDel = null;
            List<HmEntity> entsTrimmed = null;
            // TrimRegion sorts entities into kept, deleted and trimmed lists. If it fails,
            // Entities is left unchanged.
            if (!TrimRegion(Entities, i_cutterGeom, i_trimInside, out entsToKeep, out entsToDel, out entsTrimmed, isTrimOptionCenter))
                return false;
            
            // The collection is rebuilt from the kept and trimmed entities. Anything in the delete
            // list is dropped simply by not being added back.
            Entities.RemoveAll();
            if (entsToKeep != null && entsToKeep.Count > 0)
                Entities.AddRange(entsToKeep);
            if (entsTrimmed != null && entsTrimmed.Count > 0)
                Entities.AddRange(entsTrimmed);

            return true;
        }

        /// <summary>
        /// 폴리곤으로 지정된 영역 내/외부의 모든 개체 잘라내기.
        /// </summary>
        /// <param name="i_srcEnts"></param>
        /// <param name="i_cutterGeom"></param>
        /// <param name="i_trimInside"></param>
        /// <param name="o_entsToKeep"></param>
        /// <param name="o_entsToDel"></param>
        /// <param name="o_entsTrimmed"></param>
        public bool TrimRegion(IEnumerable i_srcEnts, HmPolyline2D i_cutterGeom, bool i_trimInside,
                               out List<HmEntity> o_entsToKeep, out List<HmEntity> o_entsToDel, out List<HmEntity> o_entsTrimmed,
                               bool isTOptionCenter = false)
        {
            // All three outputs are always non-null lists, even when returning false partway
            // through.
            o_entsToKeep = new List<HmEntity>();
            o_entsTrimmed = new List<HmEntity>();
            o_entsToDel = new List<HmEntity>();

            int totalEntityCount = 0; // 전체 count

            foreach (HmEntity ent in i_srcEnts)
            {
                // 외부 참조 블록은 삭제 목록에 추가
                var refEnt = ent as HmBlockReference;
                // External reference blocks are not trimmed; they go straight to the delete list.
                if (refEnt != null && refEnt.Block.IsExternalReference)
                {
                    o_entsToDel.Add(refEnt);
                    continue;
                }

                List<HmEntity> splittedEnts = new List<HmEntity>();

                List<HmGEntity> entGeoms = new List<HmGEntity>();
                totalEntityCount++;
                // TrimPolyline writes the surviving geometry into entGeoms and returns a code: 2
                // keeps the entity, 1 means it was split, and 0 means nothing remains.
                int splitFlagFlushedResult = HmGeometry.GeometryEngine.TrimPolyline(i_cutterGeom, ent.Geometry, i_trimInside, ref entGeoms, false, null, isTOptionCenter);

                switch (splitFlagFlushedResult)
                {
                    case 2: // all (not trimmed)
                        o_entsToKeep.Add(ent);
                        break;
                    case 1: // split
                        // A split entity's original is deleted, and new entities built from
                        // entGeoms take its place.
                        splittedEnts.Add(ent);
                        // A hatch's pieces are gathered into one new hatch instead of several
                        // entities.
                        HmHatch sourceHatch = ent as HmHatch;
                        if (sourceHatch != null)
                        {
                            List<HmEntity> entList = CreateHmEntitiesFromGeom(entGeoms, sourceHatch);
                            HmHatch newHatch = new HmHatch();
                            foreach(HmEntity e in entList)
                            {
                                ((HmGroup)newHatch.Geometry).list.Add(e.Geometry);
                            }
                            // The new hatch copies layer, color, label and pattern type from the
                            // source hatch.
                            newHatch.Layer = sourceHatch.Layer;
                            newHatch.ColorIndex = sourceHatch.ColorIndex;
                            newHatch.Label = sourceHatch.Label;
                            
                            newHatch.PatternType = sourceHatch.PatternType;
                            o_entsTrimmed.AddRange(new List<HmEntity>() { newHatch });
                        }
                        else
                        {
                            // Other entity types give one new entity per surviving geometry, built
                            // from the source entity.
                            o_entsTrimmed.AddRange(CreateHmEntitiesFromGeom(entGeoms, ent));
                        }
                        break;
                    case 0: // non
                        // Nothing of this entity lies on the kept side, so it is deleted.
                        o_entsToDel.Add(ent);
                        break;
                    default:
                        // An unknown code stops the whole pass with false, leaving the lists
                        // partly filled.
                        return false;
                }

                // Originals that were split are moved to the delete list here.
                if (splittedEnts.Count > 0)
                {
                    o_entsToDel.AddRange(splittedEnts);
                }
            }

            return true;
        }
    }
}
