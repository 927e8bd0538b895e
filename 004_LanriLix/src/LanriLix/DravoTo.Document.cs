/*
 * Sets up a DravoTo document and manages its life. The constructor creates every table and
 * dictionary list with a back-reference to the document. Start and Dispose acquire and release the
 * runtime service. StartUndo, Undo and Redo manage undo records and reload the lists after the
 * database changes. The edit helpers open one transaction, change the Teigha objects, then rebuild
 * the matching Hm objects in Entities and flag the quadtree. The curve helpers wrap Teigha
 * intersection and closest-point queries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using HmGeometry;
using LanriLix.Entities;
using LanriLix.IService;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace LanriLix
{
    /// <summary>
    /// DravoTo: 생성과 수명(데이터베이스, 실행 환경 서비스, 실행 취소), 편집 도우미(이동·회전·축척·대칭·복사·분해).
    /// </summary>
    public partial class DravoTo
    {
        /// <summary>경계 추적: 교점 그래프의 정점과 경로, 병렬 처리용 잠금, 안쪽 루프 탐색 횟수 한도</summary>
        private List<HmVertex> vertices = new List<HmVertex>();
        private List<HmPath> pathList = new List<HmPath>();
        private readonly object lockObject = new object();
        private const int MaxInnerLoopCount = 100;

        /// <summary>도면의 OLE 틀 객체</summary>
        internal ObjectIdCollection Ole2FrameIds { get; } = new ObjectIdCollection();

        /// <summary>지금 열린 실행 취소 기록이 있는지 (IsGroupMode 동안 이어 쓴다)</summary>
        private bool undoRecordOpen;

        public DravoTo()
        {
            // Options.Instance is shared, so the layer map is created once and kept for later
            // documents.
            if (Options.Instance.LayerMap == null)
                Options.Instance.LayerMap = new Dictionary<string, long>();

            // Every list gets Document = this. Table lists also get a table name, and dictionaries
            // get a dictionary name.
            Entities = new EntityList { Document = this };
            Blocks = new BlockList { Document = this, TableName = "Block" };
            DimStyles = new DimStyleList { Document = this, TableName = "DimStyle" };
            Layers = new LayerList { Document = this, TableName = "Layer" };
            LayerGroups = new LayerGroupList { Document = this };
            LineTypes = new LineTypeList { Document = this, TableName = "LineType" };
            RegApps = new RegAppList { Document = this, TableName = "RegApp" };
            TextStyles = new TextStyleList { Document = this, TableName = "TextStyle" };
            Ucss = new UcsList { Document = this, TableName = "Ucs" };
            Xrefs = new XrefList { Document = this, TableName = "Xref" };
            Viewports = new ViewportList { Document = this, TableName = "Viewport" };
            Materials = new MaterialDictionary(new Dictionary<string, HmDBDictionaryEntry>()) { Document = this, DictionaryName = "Material" };
            RasterVariables = new RasterVariablesDictionary(new Dictionary<string, HmDBDictionaryEntry>()) { Document = this, DictionaryName = "RasterVariables" };
            Groups = new GroupDictionary(new Dictionary<string, HmDBDictionaryEntry>()) { Document = this, DictionaryName = "Group" };
            LeaderLineStyles = new LeaderLineStyleDictionary(new Dictionary<string, HmDBDictionaryEntry>()) { Document = this, DictionaryName = "LeaderLineStyle" };
            // XData is built last, after the lists it may use exist.
            XData = new HmXData(this);
        }

        /// <summary>도면 파일 경로 (서비스 등록 키). 새 도면이면 빈 문자열.</summary>
        public string FileName => database?.Filename ?? "";

        /// <summary>마우스 휠 확대/축소 중인지 (화면이 실행 취소 기록을 쓰지 않게 한다)</summary>
        public bool WheelMode { get; set; }

        /// <summary>true인 동안 StartUndo는 새 실행 취소 기록을 열지 않고 지금 기록에 이어 쓴다.</summary>
        public bool IsGroupMode { get; set; }

        public Database GetDatabase() => database;

        /// <summary>
        /// Only swaps the reference. It neither disposes the previous database nor reloads the
        /// lists.
        /// </summary>
        public void SetDatabase(Database i_database)
        {
            database = i_database;
        }

        public object GetDravoTo() => this;

        /// <summary>Teigha 실행 환경 서비스(모듈)를 쓰기 시작한다.</summary>
        public void Start()
        {
            // Only the getter's side effect is wanted, and the value is discarded. isStart tells
            // Dispose to balance it with ServiceCountMinus.
            _ = LanriLix.Runtime.Service.Instance;
            isStart = true;
        }

        /// <summary>
        /// 실행 취소 기록을 연다. undoGrouping이면 열린 기록에 이어 쓰고, undoActive면 그룹 모드를 켜서
        /// IsGroupMode를 끌 때까지 뒤따르는 편집을 한 기록으로 묶는다.
        /// </summary>
        public void StartUndo(bool undoGrouping = false, bool undoActive = false)
        {
            if (database == null) return;
            // A new record opens unless a record is already open and either group mode or
            // undoGrouping is on. If IsGroupMode is on and no record is open, one opens and later
            // calls reuse it. If both flags are off, every call opens a new record.
            if (!((IsGroupMode || undoGrouping) && undoRecordOpen))
            {
                // Passing false turns undo recording back on before the record starts.
                database.DisableUndoRecording(false);
                database.StartUndoRecord();
                undoRecordOpen = true;
            }
            // Group mode is set after the check, so the call that turns it on still opens its own
            // record when none is open.
            if (undoActive) IsGroupMode = true;
        }

        public void Undo()
        {
            if (database == null || !database.HasUndo) return;
            database.Undo();
            // After an undo the record counts as closed, so the next StartUndo opens a fresh one
            // even in group mode.
            undoRecordOpen = false;
            ReloadDocumentLists();
        }

        public void Redo()
        {
            if (database == null || !database.HasRedo) return;
            database.Redo();
            // Redo leaves undoRecordOpen as it was.
            ReloadDocumentLists();
        }

        /// <summary>데이터베이스가 바뀐 뒤(실행 취소/다시 실행) 객체·테이블 목록을 다시 읽는다.</summary>
        private void ReloadDocumentLists()
        {
            // Clears the lists, then reloads each one from the current database.
            DocumentListClear();
            Entities.LoadDatabase();
            Blocks.LoadDatabase();
            DimStyles.LoadDatabase();
            Layers.LoadDatabase();
            LineTypes.LoadDatabase();
            RegApps.LoadDatabase();
            TextStyles.LoadDatabase();
            Ucss.LoadDatabase();
            Xrefs.LoadDatabase();
            Viewports.LoadDatabase();
            XData.LoadDatabase();
        }

        public bool SetLineTypeScale(double i_ltScale)
        {
            // Returns false, leaving the scale unchanged, when there is no database or the scale
            // is zero or negative.
            if (database == null || i_ltScale <= 0) return false;
            database.Ltscale = i_ltScale;
            return true;
        }

        /// <summary>
        /// Falls back to 1.0 when no database is set.
        /// </summary>
        public double GetLineTypeScale() => database?.Ltscale ?? 1.0;

        public void Dispose()
        {
            // Repeated calls do nothing.
            if (isDisposed) return;
            if (database != null)
            {
                // The service is removed while the database is still set, because FileName reads
                // database.Filename and becomes "" once the field is null.
                HmServiceLocator.RemoveService<IEditableService>(FileName);
                database.Dispose();
                database = null;
            }
            if (isStart)
            {
                LanriLix.Runtime.Service.ServiceCountMinus();
                isStart = false;
            }
            isDisposed = true;
        }

        #region Edit helpers

        /// <summary>
        /// Move, rotate, scale and mirror each build a Matrix3d and pass it to HmTransformEntities.
        /// They return true when at least one entity was transformed.
        /// </summary>
        private bool HmMoveEntities(IEnumerable i_hmEnts, HmVector3D i_vector)
            => HmTransformEntities(i_hmEnts, Matrix3d.Displacement(i_vector.ToVector3d())).Count > 0;

        private bool HmRotateEntities(IEnumerable i_hmEnts, double i_ang, HmVector3D i_axis, HmPoint3D i_center, bool i_useRadian)
        {
            // Degrees are converted when i_useRadian is false, e.g. 90 becomes π/2.
            double rad = i_useRadian ? i_ang : LanriLix.Util.MathExtensions.DegeeToRadian(i_ang);
            var mat = Matrix3d.Rotation(rad, i_axis.ToVector3d(), i_center.ToPoint3d());
            return HmTransformEntities(i_hmEnts, mat).Count > 0;
        }

        private bool HmScaleEntities(IEnumerable i_hmEnts, double i_sclFac, HmPoint3D i_center)
            => HmTransformEntities(i_hmEnts, Matrix3d.Scaling(i_sclFac, i_center.ToPoint3d())).Count > 0;

        private bool HmMirrorEntities(IEnumerable i_hmEnts, HmPoint3D i_mirrorPt1, HmPoint3D i_mirrorPt2)
        {
            var axis = new Line3d(i_mirrorPt1.ToPoint3d(), i_mirrorPt2.ToPoint3d());
            return HmTransformEntities(i_hmEnts, Matrix3d.Mirroring(axis)).Count > 0;
        }

        /// <summary>복제한 뒤 변위만큼 옮긴다. 복제본 목록을 돌려준다.</summary>
        private bool HmCopyEntities(IEnumerable i_hmEnts, HmVector3D i_displace, out IEnumerable<object> o_newEnts)
        {
            o_newEnts = null;
            var clones = new List<HmEntity>();
            foreach (HmEntity hmEnt in i_hmEnts)
            {
                // Null objects, objects whose Handle is 0 or less, and failed clones are skipped.
                var clone = hmEnt == null || hmEnt.Handle <= 0 ? null : Entities.Clone(hmEnt);
                if (clone == null) continue;
                Entities.AddHmEntitiesOnly(new List<HmEntity> { clone });
                clones.Add(clone);
            }
            if (clones.Count == 0) return false;
            // HmTransformEntities skips clones whose Handle is 0 or less, or that are not found in
            // the database. o_newEnts holds only the clones that moved, yet true is returned
            // whenever any clone was made.
            var moved = HmTransformEntities(clones, Matrix3d.Displacement(i_displace.ToVector3d()));
            o_newEnts = moved.Cast<object>().ToList();
            return true;
        }

        /// <summary>
        /// 도면의 객체를 변환하고, 목록의 Hm 객체를 도면에서 다시 읽은 것으로 바꾼다 (쿼드트리 해시 갱신, 변경 이벤트).
        /// </summary>
        private List<HmEntity> HmTransformEntities(IEnumerable i_hmEnts, Matrix3d i_mat)
        {
            var result = new List<HmEntity>();
            if (database == null || i_hmEnts == null) return result;

            // Null objects and objects with no handle are dropped, and the list is built before
            // the transaction opens.
            var targets = i_hmEnts.Cast<HmEntity>().Where(x => x != null && x.Handle > 0).ToList();
            // One undo record, or the record already open in group mode, covers the whole
            // transform.
            StartUndo();
            using (var tr = database.TransactionManager.StartTransaction())
            {
                foreach (var hmEnt in targets)
                {
                    // Handles missing from the database, or pointing to erased objects, are
                    // skipped silently, so the result can be shorter than the input.
                    if (!database.TryGetObjectId(new Handle(hmEnt.Handle), out ObjectId id) || id.IsErased) continue;
                    using (var ent = tr.GetObject(id, OpenMode.ForWrite) as Entity)
                    {
                        if (ent == null) continue;
                        // The write-opened entity is disposed after the transform. RefreshHmEntity
                        // then reads it again in the same transaction.
                        ent.TransformBy(i_mat);
                    }
                    result.Add(RefreshHmEntity(tr, id, hmEnt));
                }
                // A single commit applies every transform together.
                tr.Commit();
            }
            // The quadtree is flagged only when something changed.
            if (result.Count > 0) Entities.QTreeDirty = true;
            return result;
        }

        /// <summary>도면 객체를 Hm 객체로 다시 읽어 목록의 같은 핸들 자리에 넣는다.</summary>
        private HmEntity RefreshHmEntity(Transaction i_tr, ObjectId i_id, HmEntity i_old)
        {
            var ent = i_tr.GetObject(i_id, OpenMode.ForRead) as Entity;
            // ControlFactory picks the entity control from the full runtime type name of the
            // drawing object.
            var con = new ControlFactory().GetEntityControl(ent.GetType().ToString(), this);
            var fresh = con?.CreateHmEntity(ent);
            // With no control, or no Hm object created, the old object is returned and the lists
            // stay as they were.
            if (fresh == null) return i_old;
            con.GetValue(this, ent, fresh);

            // A linear scan replaces the first entry with the same handle, so the entry keeps its
            // position in the list.
            for (int i = 0; i < Entities.Count; i++)
            {
                if (Entities[i].Handle == fresh.Handle)
                {
                    Entities[i] = fresh;
                    break;
                }
            }
            // The handle dictionary is updated too, so lookup by index and lookup by handle return
            // the same object.
            Entities.EntityDictionary[fresh.Handle] = fresh;
            // The old quadtree hash is dropped, then recomputed from the transformed entity.
            Entities.QTreeObjectHash.Remove(fresh.Handle);
            con.SetQTreeHash(fresh, ent);
            RaiseEntityChangedEvent(new EntityChangedEventArgs(i_old, fresh));
            return fresh;
        }

        private List<HmEntity> HmExplodeEntities(IEnumerable i_hmEnts) => ExplodeEntities(i_hmEnts, false);

        /// <summary>분해하되 블록 참조의 속성은 그 값을 가진 문자로 남긴다.</summary>
        private List<HmEntity> HmBurstEntities(IEnumerable i_hmEnts) => ExplodeEntities(i_hmEnts, true);

        /// <summary>
        /// 객체를 한 단계 분해한다: 조각을 현재 공간에 넣고 원래 객체를 지운 뒤, 조각을 Hm 객체로 목록에 더해 돌려준다.
        /// </summary>
        private List<HmEntity> ExplodeEntities(IEnumerable i_hmEnts, bool i_burst)
        {
            var result = new List<HmEntity>();
            if (database == null || i_hmEnts == null) return result;

            // Same filtering as HmTransformEntities: null objects and objects without a handle are
            // dropped before the transaction.
            var sources = i_hmEnts.Cast<HmEntity>().Where(x => x != null && x.Handle > 0).ToList();
            var exploded = new List<HmEntity>();
            var newIds = new List<ObjectId>();
            StartUndo();
            using (var tr = database.TransactionManager.StartTransaction())
            {
                // Pieces go into the current space, which is opened for write once for all
                // sources.
                var space = (BlockTableRecord)tr.GetObject(database.CurrentSpaceId, OpenMode.ForWrite);
                foreach (var hmEnt in sources)
                {
                    if (!database.TryGetObjectId(new Handle(hmEnt.Handle), out ObjectId id) || id.IsErased) continue;
                    var ent = tr.GetObject(id, OpenMode.ForRead) as Entity;
                    if (ent == null) continue;

                    // For a burst, each attribute value is recorded by tag from the block
                    // reference before exploding.
                    var attValues = new Dictionary<string, string>();
                    if (i_burst && ent is BlockReference blockRef)
                    {
                        foreach (ObjectId attId in blockRef.AttributeCollection)
                        {
                            if (tr.GetObject(attId, OpenMode.ForRead) is AttributeReference attRef)
                                attValues[attRef.Tag] = attRef.TextString;
                        }
                    }

                    var pieces = new DBObjectCollection();
                    // An object that cannot be exploded is skipped and stays in the list.
                    try
                    {
                        ent.Explode(pieces);
                    }
                    catch (Teigha.Runtime.Exception)
                    {
                        continue;
                    }
                    // An object that yields no pieces also stays in the list.
                    if (pieces.Count == 0) continue;

                    foreach (Entity piece in pieces)
                    {
                        Entity added = piece;
                        if (piece is AttributeDefinition attDef)
                        {
                            // A plain explode drops every attribute definition. A burst keeps a
                            // definition only if it is constant or the reference had a value for
                            // its tag. For example, tag ROOM with value 101 becomes a DBText
                            // reading 101 at the definition's position; without a value, the
                            // definition's own text is used.
                            if (!i_burst || !attDef.Constant && !attValues.ContainsKey(attDef.Tag)) continue;
                            added = new DBText
                            {
                                Position = attDef.Position,
                                Height = attDef.Height,
                                Rotation = attDef.Rotation,
                                TextString = attValues.TryGetValue(attDef.Tag, out var value) ? value : attDef.TextString,
                                Layer = attDef.Layer,
                            };
                        }
                        // The new ids are kept so the Hm objects can be read back after the
                        // commit.
                        newIds.Add(space.AppendEntity(added));
                        tr.AddNewlyCreatedDBObject(added, true);
                    }
                    // Only sources that produced pieces count as exploded.
                    exploded.Add(hmEnt);
                }
                tr.Commit();
            }

            if (exploded.Count == 0) return result;
            // The sources are removed from the entity list after the commit.
            Entities.Remove(exploded);
            foreach (var id in newIds)
            {
                // Ids with no Hm object are skipped.
                var hmEnt = Entities.GetHmEntityById(id);
                if (hmEnt != null) result.Add(hmEnt);
            }
            Entities.AddHmEntitiesOnly(result);
            Entities.QTreeDirty = true;
            return result;
        }

        #endregion

        #region Curve helpers

        /// <summary>
        /// 두 곡선의 교점. 무한 곡선으로 볼 쪽(unbounded)은 선분을 직선으로, 호를 원으로 늘려서 구한다.
        /// </summary>
        private static List<Point3d> GetIntersectionPoints(Curve3d i_host, Curve3d i_guest, bool i_hostUnbounded, bool i_guestUnbounded)
        {
            // Treating a side as unbounded extends it. Segment (0,0)-(1,0) and segment
            // (2,-1)-(2,1) do not meet, but with the host unbounded they meet at (2,0).
            var host = i_hostUnbounded ? Unbounded(i_host) : i_host;
            var guest = i_guestUnbounded ? Unbounded(i_guest) : i_guest;
            var result = new List<Point3d>();
            // The Z axis is passed to the intersector as the plane normal.
            var intersector = new CurveCurveIntersector3d(host, guest, Vector3d.ZAxis);
            for (int i = 0; i < intersector.NumberOfIntersectionPoints; i++)
                result.Add(intersector.GetIntersectionPoint(i));
            return result;
        }

        private static Curve3d Unbounded(Curve3d i_curve)
        {
            if (i_curve is LineSegment3d segment) return new Line3d(segment.StartPoint, segment.EndPoint);
            // An arc becomes a full circle with the same center, normal and radius. Other curve
            // types pass through unchanged.
            if (i_curve is CircularArc3d arc) return new CircularArc3d(arc.Center, arc.Normal, arc.Radius);
            return i_curve;
        }

        /// <summary>
        /// Returns the point on the curve nearest to i_point.
        /// </summary>
        private static Point3d ClosestPointOnCurve(Curve3d i_curve, Point3d i_point) => i_curve.GetClosestPointTo(i_point).Point;

        #endregion
    }
}
