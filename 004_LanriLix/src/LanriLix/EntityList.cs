/*
 * Keeps an ordered in-memory list of HmEntity wrappers in step with the entities of a Teigha
 * drawing database, with two handle-keyed maps beside it: EntityDictionary for lookup and
 * QTreeObjectHash for spatial indexing. Adds convert each wrapper through an EntityControl chosen
 * by ControlFactory from the wrapper's runtime type name, append the result inside a transaction,
 * write the assigned handle back, and register it in both maps. Removals erase the database
 * objects and drop their handles from the maps. Most changes set QTreeDirty on the document's main
 * list, and BuildQuadTree later rebuilds QuadTree from QTreeObjectHash on a background task. Query
 * returns subset lists that share the main list's instances, and subset lists refuse every method
 * that writes the database.
 */
using LanriLix.Entities;
using LanriLix.EventArgs;
using LanriLix.Extension;
using LanriLix.Util;
using HmGeometry;
using QuadTrees.QTreeRectF;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using QuadTrees;
using System.Windows;

namespace LanriLix { 
	/// <summary>
	/// A CollectionBase whose items must be HmEntity: the indexer casts on read, and OnValidate
	/// rejects other values on every write that goes through List.
	/// </summary>
	public class EntityList : CollectionBase {

		public delegate void RemoveCompleteEventHandler(HmEntity entity);
		/// <summary>
		/// Raised from OnRemoveComplete after an item has left InnerList. The argument is the
		/// removed item cast to HmEntity.
		/// </summary>
		public event RemoveCompleteEventHandler RemoveComplete;
		/// <summary>
		/// Adds, removes, updates and LoadDatabase set this on Document.Entities, which is the
		/// document's main list and not necessarily this instance. Only a build whose result is
		/// non-null clears it.
		/// </summary>
		public bool QTreeDirty { get; set; }
		/// <summary>
		/// Holds the continuation of a running build, or null when none is running. A non-forced
		/// BuildQuadTree does nothing while this task is still running.
		/// </summary>
		private Task qTreeTask;
		/// <summary>
		/// Replaced as a whole when a build finishes. Until then readers keep seeing the previous
		/// tree.
		/// </summary>
		public HmQuadTree<HmQuadTreeObject> QuadTree { get; private set; }
		/// <summary>
		/// Rectangle tree filled only by LoadDatabase, with entity bounds and ObjectIds. RemoveAll
		/// and LoadDatabase clear it.
		/// </summary>
		public QuadTreeRect<QTreeObject> QTree { get; } = new QuadTreeRect<QTreeObject>();
		/// <summary>
		/// Keyed by Teigha handle value. Its values are the only input to BuildQuadTree, so an
		/// entity missing here is missing from QuadTree.
		/// </summary>
		public Dictionary<long, HmQuadTreeObject> QTreeObjectHash { get; } = new Dictionary<long, HmQuadTreeObject>();
		/// <summary>
		/// Must be set before any method that touches the database. It supplies the database, undo,
		/// file name, Ole2FrameIds and the main list that receives QTreeDirty.
		/// </summary>
		public DravoTo Document { get; set; }
		/// <summary>
		/// A non-forced build needs strictly more hash entries than this. With the default of 100,
		/// 100 entries are skipped and 101 trigger a build.
		/// </summary>
		public int MinimumQTreeBuildCount { get; set; } = 100;

		public HmEntity this[int index]	{
			get	{
				return (HmEntity)List[index];
			}
			set	{
				List[index] = value;
			}
		}

		/// <summary>
		/// Handle-to-wrapper map for the main list. Dictionary.Add throws on a duplicate handle in
		/// AddHmEntitiesOnly and LoadDatabase, and Query fills the map from List when it is empty.
		/// </summary>
		public Dictionary<long, HmEntity> EntityDictionary { get; private set; } = new Dictionary<long, HmEntity>();

		public EntityList() {			
		}
		
		/// <summary>
		/// Used only by Query. Setting m_parentList to the document's main list is what makes
		/// IsQueriedSubset true.
		/// </summary>
		private EntityList(DravoTo i_hmDoc) {
			this.Document = i_hmDoc;
			this.m_parentList = i_hmDoc.Entities;
		}

		
		//24.4 기존 엔티티 리스트가 순차적으로 입력된 것에 의존하는 전역적인 판단 알고리즘을 탑재하고 있어서 서브셋 리스트인지 검사해줌
		public bool IsQueriedSubset => m_parentList != null;
		private EntityList m_parentList;// IsQueriedSubset == true라면 항상 m_parentList != null
		
		/// <summary>
		/// A forced call builds even while another build runs. Otherwise it needs QTreeDirty, no
		/// running task, and more hash entries than MinimumQTreeBuildCount. For example, dirty with
		/// 150 entries and no task builds; dirty with 80 entries does not.
		/// </summary>
		public void BuildQuadTree(bool async = true, bool force = false) {			
			if (force || (QTreeDirty && (qTreeTask == null || qTreeTask.IsCompleted) && QTreeObjectHash.Count > MinimumQTreeBuildCount)) {
				qTreeTask = Task.Run<HmQuadTree<HmQuadTreeObject>>(() => {
					// The tree is built on a thread-pool thread from the hash values it enumerates
					// when the task runs.
					var quadTree = new HmQuadTree<HmQuadTreeObject>(QTreeObjectHash.Values);
					quadTree.BuildTree();
					return quadTree;
				}).ContinueWith(t => {
					// The tree is swapped in and the dirty flag cleared only when a result exists.
					if (t.IsCompleted && t.Result != null) {
						QuadTree = t.Result;
						QTreeDirty = false;
					};
					
					// Clearing the field lets the next non-forced call start a new build.
					qTreeTask = null;
				});

				if (!async) {
					// Waiting on the continuation means QuadTree has been swapped in when a
					// synchronous call returns. The null check covers the field having been
					// cleared already.
					qTreeTask?.Wait();
				}
				
			}
		}
		
		/// <summary>
		/// Touches only the in-memory list. The database, EntityDictionary and QTreeObjectHash are
		/// left unchanged.
		/// </summary>
		internal void AddItem(HmEntity ent) {
			this.List.Add(ent);
		}

		// 테이블 리컨스럭션 모드에서 디큐먼트 생성시 사용하는 재구성 로직
		internal void AddHmEntitiesOnly(List<HmEntity> i_entList) {
			if (i_entList.IsNullOrEmpty()) { return; }

			foreach (var ent in i_entList) {
				// Wrappers without a positive handle are skipped, so they enter neither the list
				// nor the dictionary.
				if (ent.Handle <= 0L) { continue; }
				this.List.Add(ent);
				
				this.EntityDictionary.Add(ent.Handle, ent);
			}
		}

		public void Add(HmEntity hmEnt)	{
			// Wraps the entity in a one-element list so that all single adds share AddRange's
			// transaction, undo and registration path.
			if (IsQueriedSubset) throw new InvalidOperationException("Query()를 통해 생성된 서브셋 리스트에는 엔티티를 추가할 수 없음");
			AddRange(new List<HmEntity>() { hmEnt });
		}

		// 사용금지
		[Obsolete("제거 예정. 오버로드된 ObjectId가 없는 메서드를 사용하시오.", true)]
		public void Add(HmEntity entity, ObjectId blockId) {
			if (IsQueriedSubset) throw new InvalidOperationException("Query()를 통해 생성된 서브셋 리스트에는 엔티티를 추가할 수 없음");
			AddRange(new List<HmEntity>() { entity });
		}

		/// <summary>
		/// Adds to the document's model space within one undo step and one transaction, then writes
		/// extension data and XData after the commit. A null item is skipped, and so is an item
		/// whose type has no control.
		/// </summary>
		public void AddRange(List<HmEntity> hmEnts) {
			if (hmEnts.IsNullOrEmpty()) { return; }
			if (IsQueriedSubset) throw new InvalidOperationException("Query()를 통해 생성된 서브셋 리스트에는 엔티티를 추가할 수 없음");
			var hasAdded = false;

			var db = this.Document.GetDatabase();

			// The undo step starts before the transaction, so a caller can undo the whole batch at
			// once.
			this.Document.StartUndo();
			var factory = new ControlFactory();

			using (var tr = db.TransactionManager.StartTransaction()) {
				var bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
				var btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

				foreach (HmEntity item in hmEnts) {
					if (item == null) {
						continue;
					}
					EntityControl con = factory.GetEntityControl(item.GetType().ToString(), this.Document);
					if (con == null) { continue; }
					// The item is listed before its Teigha entity is created. An item whose entity
					// comes back null therefore stays in the list with its handle unchanged.
					List.Add(item);
					using (var entity = con.CreateTeighaEntity(item)) {
						if (entity == null) {
							continue;
						}

						var entId = btr.AppendEntity(entity);
						tr.AddNewlyCreatedDBObject(entity, true);

						// Writing back the handle from AppendEntity is what lets the later handle
						// lookups, SetTeighaExtensionData and the maps find this item.
						item.Handle = entId.Handle.Value;
						item.HmDocFileName = this.Document.FileName;

						try {
							// Block references get their current block list. Any exception here is
							// swallowed, so the item is still registered below.
							if (item is HmBlockReference) {
								var blockref = (HmBlockReference)item;
								HmGBlockRef block = (HmGBlockRef)blockref.Geometry;
								block?.Set_CurrBlockList(item.GetIGBlockList());
							}

						}
						catch (Exception ex) {
						}

						if (con is ArcLeaderControl) {
							// Arc leaders are registered through a block-reference control, so
							// their hash and dictionary entries follow the block-reference path.
							con = new BlockreferenceControl { Document = this.Document };
						}

						con.SetQTreeHash(item, entity);
						con.SetEntityDic(item, entity);

						hasAdded = true;
					}
				}

				tr.Commit();
			}

			// This runs after the commit, so the handles written above resolve to committed
			// objects.
			this.SetTeighaExtensionData(hmEnts);

			if (hasAdded) {
				this.Document.Entities.QTreeDirty = true;
			}

			// 엔티티의 확장 데이터(XData)는 HmXDataManager로 넘겨서 처리함
			var res = from x in hmEnts 
					  where x.XData != null 
					  select x;
			if (res == null) {
				return;
			}
			res.ToList().ForEach(x => {
				var xdata = x.XData as KeyValuePair<DxfCode, object>[];
				if (xdata != null) {
					HmXDataManager.SetXData(x, xdata);
				}
			});
		}

		/// <summary>
		/// Appends into a block table record the caller supplies and registers each result in both
		/// maps. It does not add items to List, start an undo step or set QTreeDirty.
		/// </summary>
		internal void AddRange(List<HmEntity> hmEnts, BlockTableRecord btr) {
			if (hmEnts.IsNullOrEmpty()) { return; }
			if (IsQueriedSubset) throw new InvalidOperationException("Query()를 통해 생성된 서브셋 리스트에는 엔티티를 추가할 수 없음");

			var factory = new ControlFactory();

			using (var tr = this.Document.GetDatabase().TransactionManager.StartTransaction()) {
				foreach (HmEntity item in hmEnts) {
					if (item == null) {
						continue;
					}
					EntityControl con = factory.GetEntityControl(item.GetType().ToString(), this.Document);
					using (var entity = con.CreateTeighaEntity(item)) {
						if (entity == null) {
							continue;
						}
						var id = btr.AppendEntity(entity);
						item.Handle = id.Handle.Value;
						item.HmDocFileName = this.Document.FileName;

						try {
							if (item is HmBlockReference) {
								var blockref = (HmBlockReference)item;
								HmGBlockRef block = (HmGBlockRef)(blockref.Geometry);
								block?.Set_CurrBlockList(item.GetIGBlockList());
							}

						}
						catch (Exception ex) {
						}

						if (con is ArcLeaderControl) {
							con = new BlockreferenceControl { Document = this.Document };
						}

						con.SetQTreeHash(item, entity); // 쿼드트리 해쉬 추가
						con.SetEntityDic(item, entity);
					}
				}
			}
		}

		/// <summary>
		/// Appends into the current space and applies control properties. It does not list the
		/// wrappers, write back handles or touch either map.
		/// </summary>
		public void AddFast(List<HmEntity> entities) {
			if (entities.IsNullOrEmpty()) { return; }

			var sid = this.Document.GetDatabase().CurrentSpaceId;

			this.Document.StartUndo();
			using (var trans = this.Document.GetDatabase().TransactionManager.StartTransaction()) {
				foreach (HmEntity item in entities) {
					if (item == null) {
						continue;
					}
					var factory = new ControlFactory();
					EntityControl con = factory.GetEntityControl(item.GetType().ToString(), this.Document);
					var entity = con.CreateTeighaEntity(item);
					// The space record is opened for write once per item, inside that item's
					// iteration.
					using (var blockTableRecord = (BlockTableRecord)trans.GetObject(sid, OpenMode.ForWrite)) {
						if (entity == null) {
							continue;
						}
						// Database defaults are applied before the append, so UpdateValueSimple
						// and ModifyProperty then overwrite them with the wrapper's values.
						entity.SetDatabaseDefaults(this.Document.GetDatabase());
						blockTableRecord.AppendEntity(entity);
						con.UpdateValueSimple(entity, item);
						var pair = new KeyValuePair<HmEntity, Entity>(item, entity);
						con.ModifyProperty(this.Document, pair);
						trans.AddNewlyCreatedDBObject(entity, true);
					}
					entity?.Dispose();
				}
				trans.Commit();
			}
		}

		/// <summary>
		/// Works in two transactions. The first appends every entity to the given block record, and
		/// the second reopens each one by handle and applies ModifyProperty. Items are listed only
		/// when the target record is model space.
		/// </summary>
		internal void AddRange(List<HmEntity> entities, ObjectId blockId) {
			if (entities == null) { return; }
			if (IsQueriedSubset) throw new InvalidOperationException("Query()를 통해 생성된 서브셋 리스트에는 엔티티를 추가할 수 없음");

			Dictionary<HmEntity, Int64> idDic = new Dictionary<HmEntity, Int64>();
			bool hasUpdatedQTree = false;

			var db = this.Document.GetDatabase();

			this.Document.StartUndo();
			using (var trans = db.TransactionManager.StartTransaction()) {
				foreach (HmEntity item in entities) {
					if (item == null) {
						continue;
					}
					var factory = new ControlFactory();
					EntityControl con = factory.GetEntityControl(item.GetType().ToString(), this.Document);

					// Keys drive the second pass. Passing the same wrapper twice makes
					// Dictionary.Add throw.
					idDic.Add(item, item.Handle);

					using (var blockTableRecord = trans.GetObject(blockId, OpenMode.ForWrite) as BlockTableRecord) {
						if (blockTableRecord != null) {
							// Compares case-insensitively through ToUpper, so a record named
							// "*Model_Space" also matches.
							if (blockTableRecord.Name.ToUpper() == "*MODEL_SPACE") {
								List.Add(item);
							}
						}

						var entity = con.CreateTeighaEntity(item);
						if (entity == null) {
							continue;
						}

						// A failure for one item is swallowed, so the remaining items are still
						// appended.
						try {
							var id = blockTableRecord.AppendEntity(entity);
							trans.AddNewlyCreatedDBObject(entity, true);

							item.Handle = id.Handle.Value;
							con.SetCommonTeighaProperties(entity, item);
							if (!string.IsNullOrEmpty(item.Label)) {
								EntityControl.SetLabel(id, "Label", item.Label);
							}
							item.HmDocFileName = this.Document.FileName;

							if (item is HmBlockReference) {
								var blockref = (HmBlockReference)item;
								HmGBlockRef block = (HmGBlockRef)(blockref.Geometry);
								block?.Set_CurrBlockList(item.GetIGBlockList());
							}
						}
						catch (Exception ex) {
						}
					}
				}

				trans.Commit();
			}

			using (var trans = db.TransactionManager.StartTransaction()) {
				foreach (var item in idDic.Keys) {
					EntityControl con = new ControlFactory()
							.GetEntityControl(item.GetType().ToString(), this.Document);
					if (con is ArcLeaderControl) {
						con = new BlockreferenceControl { Document = this.Document };
					}

					Handle handle = new Handle(item.Handle);
					ObjectId oId = ObjectId.Null;
					// When the handle is not positive or the lookup fails, oId stays
					// ObjectId.Null. The GetObject attempt then runs inside the try, so any
					// exception skips only that item.
					if (item.Handle > 0 && db.TryGetObjectId(handle, out oId)) {
						if (oId == ObjectId.Null) {
							continue;
						}
					}
					try {
						using (var entity = trans.GetObject(oId, OpenMode.ForWrite) as Entity) {
							var pair = new KeyValuePair<HmEntity, Entity>(item, entity);
							con.ModifyProperty(this.Document, pair);
							hasUpdatedQTree = true;
						}
					}
					catch (Exception ex) {
					}


				}
				trans.Commit();

			}

			if (hasUpdatedQTree) {
				this.Document.Entities.QTreeDirty = true;
			}
		}

		/// <summary>
		/// Runs the same hook sequence as CollectionBase removal: validate, OnRemove, remove, then
		/// OnRemoveComplete. It then erases the database entity and drops the handle from both
		/// maps.
		/// </summary>
		public void RemoveAt(int index, bool i_updateTeighaDB = true) {
			if (IsQueriedSubset) throw new InvalidOperationException("Query()를 통해 생성된 서브셋 리스트에서는 엔티티를 제거할 수 없음");
			if (index < 0 || index >= Count) {
				throw new ArgumentOutOfRangeException("index", "Index를 벗어남.");
			}

			object o = this.InnerList[index];
			this.OnValidate(o);
			this.OnRemove(index, o);
			this.InnerList.RemoveAt(index);

			try {
				OnRemoveComplete(index, o);
			}
			catch {
				// If a RemoveComplete handler throws, the item is put back at its old index before
				// the exception propagates.
				this.InnerList.Insert(index, o);
				throw;
			}

			HmEntity removedEntity = o as HmEntity;
			if (removedEntity != null && removedEntity.Handle > 0) {
				
				if (i_updateTeighaDB) {
					Database db = this.Document.GetDatabase();
					using (Transaction trans = db.TransactionManager.StartTransaction()) {
						try {
							HmEntity hmEnt = o as HmEntity;
							var oId = db.GetObjectId(false, new Handle(hmEnt.Handle), 0);
							trans.GetObject(oId, OpenMode.ForWrite).Erase();
							trans.Commit();
						}
						catch (Teigha.Runtime.Exception ex) {
							// An object that is already erased is tolerated: the transaction is
							// aborted and the map cleanup still runs.
							if (ex.Message != "eWasErased") {// 프로퍼티 변경 등으로 인한 지우기 클리어 작업은 제외
								throw;
							}
							trans.Abort();
						}
					}
				}

				// Both maps lose the handle even when i_updateTeighaDB is false.
				this.QTreeObjectHash.Remove(removedEntity.Handle);
				this.EntityDictionary.Remove(removedEntity.Handle);
			}
		}
		
		public void Remove(HmEntity entity ) {
			Remove(new List<HmEntity> { entity });
		}

		/// <summary>
		/// Erases the entities from the database first, then rebuilds the list from the entries
		/// whose handle is not among the removed ones.
		/// </summary>
		public void Remove(List<HmEntity> entities) {
			if (entities.IsNullOrEmpty()) { return; }
			if (IsQueriedSubset) throw new InvalidOperationException("Query()를 통해 생성된 서브셋 리스트에서는 Teigha 엔티티에 접근할 수 없음");

			Database db = Document.GetDatabase();
			this.Document.StartUndo();
			EntityControl.DeleteTeighaEntities(db, entities);
			
			var tempList = new List<HmEntity>();

			foreach (HmEntity hmEnt in this.List) {
				// Matching is by handle, not by reference. Every listed entry with a matching
				// handle goes, so if the argument holds a wrapper with handle 0, all listed
				// wrappers with handle 0 are dropped too.
				if (entities.Exists(h => h.Handle == hmEnt.Handle)) {
					QTreeObjectHash.Remove(hmEnt.Handle);
					this.EntityDictionary.Remove(hmEnt.Handle);
				}
				else {
					tempList.Add(hmEnt);
				}
			}

			// Clearing and then refilling InnerList skips the per-item remove hooks, so
			// RemoveComplete is not raised here.
			List.Clear();
			InnerList.AddRange(tempList);
			this.Document.Entities.QTreeDirty = true;
		}

		/// <summary>
		/// Erases every database entity through EntityControl, then empties the list, both maps and
		/// QTree.
		/// </summary>
		public void RemoveAll() {
			if (IsQueriedSubset) throw new InvalidOperationException("Query()를 통해 생성된 서브셋 리스트에서는 Teigha 엔티티에 접근할 수 없음");
			this.Document.StartUndo();
			EntityControl.DeleteAllTeighaEntities(this.Document.GetDatabase());
			List.Clear();
			QTree.Clear();
			QTreeObjectHash.Clear();
			this.EntityDictionary.Clear();
			this.Document.Entities.QTreeDirty = true;
		}

		/// <summary>
		/// Memory only. List.Remove raises RemoveComplete, and CollectionBase throws an
		/// ArgumentException if the entity is not in the list. QTreeObjectHash keeps the handle.
		/// </summary>
		public void RemoveHmOnly(HmEntity entity)	{
			this.List.Remove(entity);
			this.EntityDictionary.Remove(entity.Handle);
		}

		/// <summary>
		/// Scans the current space for entities whose "Label" XData holds exactly this label,
		/// erases them and drops them from the maps. It then removes listed wrappers whose Label
		/// property equals the label. Any exception aborts the transaction and returns false.
		/// </summary>
		public bool RemoveByLabel(string label) {
			if (IsQueriedSubset) throw new InvalidOperationException("Query()를 통해 생성된 서브셋 리스트에서는 Teigha 엔티티에 접근할 수 없음");
			var db = this.Document.GetDatabase();
			using (var trans = db.TransactionManager.StartTransaction()) {
				try {
					using (var blockTableRecord = trans.GetObject(db.CurrentSpaceId, OpenMode.ForRead) as BlockTableRecord) {
						foreach (var id in blockTableRecord) {
							var ent = trans.GetObject(id, OpenMode.ForWrite) as Entity;
							List<string> labels = new List<string>();
							XDataManager.GetXData(id, "Label", ref labels);
							if (labels.Contains(label)) {
								this.QTreeObjectHash.Remove(ent.Handle.Value);
								this.EntityDictionary.Remove(ent.Handle.Value);
								ent.Erase();
							}
						}

						var entities = List.Cast<HmEntity>().Where(x => x?.Label == label);
						// The query is re-evaluated on each ElementAt. Walking from the end keeps
						// this correct: with matches [a,b,c], c goes at i=2, and then at i=1 the
						// query is [a,b] and yields b.
						for (int i = entities.Count() - 1; i >= 0; i--) {
							var entity = entities.ElementAt(i);
							if (List.Contains(entity)) {
								List.Remove(entity);
							}
						}
					}
					trans.Commit();
				}
				catch (Exception ex) {
					trans.Abort();
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Same as RemoveByLabel, except a label matches when any stored label contains it as a
		/// substring. Listed wrappers are removed by the handles of the erased entities, not by
		/// their Label property.
		/// </summary>
		public bool RemoveByLabelContains(string label) {
			if (IsQueriedSubset) throw new InvalidOperationException("Query()를 통해 생성된 서브셋 리스트에서는 Teigha 엔티티에 접근할 수 없음");

			var db = this.Document.GetDatabase();
			List<Int64> willRemoveObjHandles = new List<long>();

			using (var trans = db.TransactionManager.StartTransaction()) {
				try {
					using (var blockTableRecord = trans.GetObject(db.CurrentSpaceId, OpenMode.ForRead) as BlockTableRecord) {
						foreach (var id in blockTableRecord) {
							var ent = trans.GetObject(id, OpenMode.ForWrite) as Entity;
							List<string> labels = new List<string>();
							XDataManager.GetXData(id, "Label", ref labels);
							if (labels.Exists(j => j.Contains(label))) {
								this.QTreeObjectHash.Remove(ent.Handle.Value);
								this.EntityDictionary.Remove(ent.Handle.Value);
								ent.Erase();
								willRemoveObjHandles.Add(id.Handle.Value);
							}
						}

						// OrderByDescending buffers the whole source before yielding. Removals
						// inside the loop therefore do not disturb the enumeration, and going from
						// the highest index down keeps the lower indexes valid; indexes 1 and 4
						// are removed as 4, then 1.
						var entityPairs = List.Cast<HmEntity>()
							.Select((v, i) => new { entity = v, index = i })
							.Where(j => j.entity != null && willRemoveObjHandles.Contains(j.entity.Handle))
							.OrderByDescending(j => j.index);

						foreach (var entityPair in entityPairs) {
							List.RemoveAt(entityPair.index);
						}
					}
					trans.Commit();
				}
				catch (Exception ex) {
					trans.Abort();
					return false;
				}
			}
			return true;
		}

		
		// 리스트 원소중에 하나라도 찾을 라벨을 갖고 있으면 삭제 처리
		public bool RemoveByLabelContains(List<string> labels) {
			if (IsQueriedSubset) throw new InvalidOperationException("Query()를 통해 생성된 서브셋 리스트에서는 Teigha 엔티티에 접근할 수 없음");
			var db = this.Document.GetDatabase();
			List<Int64> willRemoveObjHandles = new List<long>();

			using (var trans = db.TransactionManager.StartTransaction()) {
				try {
					using (var blockTableRecord = trans.GetObject(db.CurrentSpaceId, OpenMode.ForRead) as BlockTableRecord) {
						foreach (var id in blockTableRecord) {
							var ent = trans.GetObject(id, OpenMode.ForWrite) as Entity;
							List<string> entLabels = new List<string>();
							XDataManager.GetXData(id, "Label", ref entLabels);
							bool found = false;
							foreach (var t in labels) {
								if (entLabels.Exists(j => j.Contains(t))) {
									found = true;
									break;
								}
							}
							if (found) {
								this.QTreeObjectHash.Remove(ent.Handle.Value);
								this.EntityDictionary.Remove(ent.Handle.Value);
								ent.Erase();
								willRemoveObjHandles.Add(id.Handle.Value);
							}
						}

						var entityPairs = List.Cast<HmEntity>()
							.Select((v, i) => new { entity = v, index = i })
							.Where(j => j.entity != null && willRemoveObjHandles.Contains(j.entity.Handle))
							.OrderByDescending(j => j.index);

						foreach (var entityPair in entityPairs) {
							List.RemoveAt(entityPair.index);
						}
					}
					trans.Commit();
				}
				catch (Exception ex) {
					trans.Abort();
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Only the main list accepts a merge, and only from a subset or a plain sequence. Wrappers
		/// whose handle is already listed update their database entities. Wrappers with no handle
		/// are added through AddRange, and wrappers with an unknown positive handle are ignored.
		/// </summary>
		public void Merge(IEnumerable i_thatEnts) {
			if (IsQueriedSubset) throw new InvalidOperationException("도큐먼트내 엔티티 리스트에만 서브셋을 병합할 수 있음");

			if (i_thatEnts is EntityList && !(i_thatEnts as EntityList).IsQueriedSubset) {
				throw new InvalidOperationException("다른 도큐먼트의 엔티티 리스트를 병합할 수 없음. Query()로 생성된 서브셋만 병합 가능");
			}
			// A null argument passes the type check above, since null is not an EntityList, and
			// returns here.
			if (i_thatEnts == null) { return; }

			var thatEnts = i_thatEnts.Cast<HmEntity>().Where(x => x != null);
			var prevHandles = this.Cast<HmEntity>().Select(x => x.Handle);
			var matchedOldEnts = thatEnts.Where(x => prevHandles.Contains(x.Handle));
			var newEnts = thatEnts.Where(x => x.Handle <= 0L);

			// 기존 핸들을 갖고 있는 엔티들에 대해서 적용
			if (matchedOldEnts.Any()) {
				var factory = new ControlFactory();
				Database db = this.Document.GetDatabase();
				using (var trans = db.TransactionManager.StartTransaction()) {
					foreach (HmEntity hmEnt in matchedOldEnts) {
						if (hmEnt == null) continue;
						if (hmEnt.Handle <= 0L) continue;

						var con = factory.GetEntityControl(hmEnt.GetType().ToString(), this.Document);
						ObjectId id;
						if (db.TryGetObjectId(new Handle(hmEnt.Handle), out id)) {
							using (var entity = trans.GetObject(id, OpenMode.ForWrite) as Entity) {
								con.UpdateTeighaEntity(entity, hmEnt);
							}
						}
					}
					trans.Commit();
				}
			}

			// 핸들이 없는 엔티들은 새로 추가
			if (newEnts.Any()) {
				AddRange(newEnts.ToList());
			}
		}

		/// <summary>
		/// Returns null rather than an empty list when there are no items, so callers must check
		/// for null.
		/// </summary>
		public List<HmEntity> ToList() {
			if (List == null || List.Count <= 0) {
				return null;
			}
			List<HmEntity> entList = new List<HmEntity>(List.Count);
			foreach (HmEntity item in this)
				entList.Add(item);
			return entList;
		}

		//24.3
		public HmEntity Clone(HmEntity hmEntity) {//도큐먼트 내에서만 사용가능
			long fHandle = 0;
			var db = this.Document.GetDatabase();

			using (var trans = db.TransactionManager.StartTransaction()){  
				using (var blockTableRecord = trans.GetObject(db.CurrentSpaceId, OpenMode.ForRead) as BlockTableRecord){
                	var id = db.GetObjectId(false, new Handle(hmEntity.Handle), 0);
                	var tmpOriginIdList = new ObjectIdCollection(new ObjectId[] { id });

                    IdMapping map = new IdMapping();
					db.DeepCloneObjects(tmpOriginIdList, db.CurrentSpaceId, map, false);
					
					foreach (ObjectId oId in tmpOriginIdList) {
						if (map[oId].IsCloned) {
							using (var entity = (Entity)trans.GetObject(map[oId].Value, OpenMode.ForWrite)) {
								fHandle = entity.Handle.Value;
							}
						}
					}
				}
				trans.Commit();
			}

			return GetEntityByHandle(fHandle);
		}
		
		/// <summary>
		/// Builds a new wrapper from the database rather than returning the listed instance.
		/// Returns null for handle 0, erased objects, Solid entities or types with no control.
		/// </summary>
		public HmEntity GetEntityByHandle(long handle) {
			if (IsQueriedSubset) throw new InvalidOperationException("Query()를 통해 생성된 서브셋 리스트에서는 Teigha 엔티티에 접근할 수 없음");
			var s = this.GetHmEntityListByHandle(new List<long> { handle });
			if (!s.Any()) return null;
			return s[0];
		}

		//24.3
		public HmEntity GetHmEntityById(ObjectId id) {
			if (IsQueriedSubset) throw new InvalidOperationException("Query()를 통해 생성된 서브셋 리스트에서는 Teigha 엔티티에 접근할 수 없음");
			HmEntity res = null;
			using (var trans = this.Document.GetDatabase().TransactionManager.StartTransaction()) {
				var ent = trans.GetObject(id, OpenMode.ForRead) as Entity;
				if (ent == null) {
					return res;
				}

				if (ent.GetType() == typeof(Solid)) {
					return res;
				}
				var factory = new ControlFactory();
				EntityControl con = factory.GetEntityControl(ent.GetType().ToString(), this.Document);
				if (con == null) {
					return res;
				}

				if (con is Polyline3dControl) {
					Polyline3dControl poly3dCon = (Polyline3dControl)con;
					res = poly3dCon.GetHmEntityById(id);
				}
				else {
					res = con.CreateHmEntity((Entity)ent);
				}

				if (res != null) {
					con.GetValue(Document, (Entity)ent, res);
				}
			}
			return res;
		}

		/// <summary>
		/// The output follows the input order, but skipped handles leave no gap. Result index i
		/// therefore matches input index i only when nothing was skipped.
		/// </summary>
		public List<HmEntity> GetHmEntityListByHandle(List<long> handles) {
			if (IsQueriedSubset) throw new InvalidOperationException("Query()를 통해 생성된 서브셋 리스트에서는 Teigha 엔티티에 접근할 수 없음");
			var results = new List<HmEntity>();
			var db = this.Document.GetDatabase();
			using (var trans = db.TransactionManager.StartTransaction()) {
				foreach (var item in handles) {
					if (item == 0) {
						continue;
					}
					var id = db.GetObjectId(false, new Handle(item), 0);
					if(id.IsErased) continue;
					var ent = trans.GetObject(id, OpenMode.ForRead) as Entity;
					if (ent == null) {
						continue;
					}

					if (ent.GetType() == typeof(Solid)) {
						continue;
					}
					var factory = new ControlFactory();
					EntityControl con = factory.GetEntityControl(ent.GetType().ToString(), this.Document);
					if (con == null) {
						continue;
					}

					HmEntity res = null;

					if (con is Polyline3dControl) {
						Polyline3dControl poly3dCon = (Polyline3dControl)con;
						res = poly3dCon.GetHmEntityById(id);
					}
					else {
						res = con.CreateHmEntity((Entity)ent);
					}

					if (res != null) {
						con.GetValue(Document, (Entity)ent, res);
						results.Add(res);
					}
				}
			}
			return results;
		}

		public bool Update(HmEntity entity) {
			return this.Update(new List<HmEntity> { entity });
		}

		[Obsolete("사용금지", true)]
		public bool Update(HmEntity entity, ObjectId blockId) {
			return this.Update(new List<HmEntity> { entity });
		}

		//24.3
		public bool Update(List<HmEntity> entities, bool updateEntityList = false) {
			var db = this.Document.GetDatabase();
			using (var trans = db.TransactionManager.StartTransaction()) {
				foreach (HmEntity hmEnt in entities) {
					if (hmEnt == null) continue;
					if (hmEnt.Handle <= 0L) continue;

					// Read before UpdateTeighaEntity, so this wrapper holds the entity's previous
					// values for the event.
					var ent = GetEntityByHandle(hmEnt.Handle);
					var factory = new ControlFactory();
					var con = factory.GetEntityControl(hmEnt.GetType().ToString(), this.Document);
					ObjectId id;
					if (db.TryGetObjectId(new Handle(hmEnt.Handle), out id)) {
						using (var entity = trans.GetObject(id, OpenMode.ForWrite) as Entity) {
							con.UpdateTeighaEntity(entity, hmEnt);
						}

						if (updateEntityList) {
							// Searches the list in parallel for the first slot with the same
							// handle, replaces it under the List lock, and stops the loop once a
							// match is found.
							Parallel.For(0, List.Count, (i, state) => {
								if (this[i].Handle == hmEnt.Handle) {
									lock (List) {
										List[i] = hmEnt;
										EntityDictionary[hmEnt.Handle] = hmEnt;
									}
									state.Stop();
								}
							});
						}

						this.Document.RaiseEntityChangedEvent(new EntityChangedEventArgs(ent, hmEnt));
					}
				}
				trans.Commit();
			}
			return true;
		}

		/// <summary>
		/// Rewrites every listed entity from its wrapper. When UpdateTeighaEntity reports a change,
		/// the hash entry is rebuilt so its bounds follow the new geometry.
		/// </summary>
		public void Update() {
			Database db = this.Document.GetDatabase();
			bool hasUpdatedQTree = false;
			using (var trans = db.TransactionManager.StartTransaction()) {
				foreach (HmEntity hmEnt in this) {
					if (hmEnt == null) continue;
					if (hmEnt.Handle <= 0L) continue;

					var ent = GetEntityByHandle(hmEnt.Handle);

					var factory = new ControlFactory();
					EntityControl con = factory.GetEntityControl(hmEnt.GetType().ToString(), this.Document);
					ObjectId id;
					if (db.TryGetObjectId(new Handle(hmEnt.Handle), out id)) {
						using (var entity = trans.GetObject(id, OpenMode.ForWrite) as Entity) {
							if (con.UpdateTeighaEntity(entity, hmEnt)) {
								QTreeObjectHash.Remove(hmEnt.Handle); // 기존 키 삭제
								con.SetQTreeHash(hmEnt, entity);
								hasUpdatedQTree = true;
							}
						}

						this.Document.RaiseEntityChangedEvent(new EntityChangedEventArgs(ent, hmEnt));
					}
				}
				trans.Commit();
			}

			if (hasUpdatedQTree) {
				this.Document.Entities.QTreeDirty = true;
			}
		}


		/// <summary>
		/// Clears all in-memory state, then rebuilds the list, the dictionary, QTree and the hash
		/// from the current space. Entities with no control are skipped. The final GetObject flag
		/// opens entities on locked layers for write as well.
		/// </summary>
		public bool LoadDatabase(bool isFixECS = false)	{
			EntityDictionary.Clear();
			QTree.Clear();
			QTreeObjectHash.Clear();
			this.Document.Entities.QTreeDirty = true;
			if (IsQueriedSubset) throw new InvalidOperationException("Query()를 통해 생성된 서브셋 리스트에 Teigha 데이터베이스를 로드할 수 없음");
			List.Clear();

			var db = this.Document.GetDatabase();
			using (var trans = db.TransactionManager.StartTransaction()) {
				using (var blockTableRecord = trans.GetObject(db.CurrentSpaceId, OpenMode.ForRead) as BlockTableRecord) {
					foreach (var id in blockTableRecord) {
						using (var entity = trans.GetObject(id, OpenMode.ForWrite, false, true) as Entity) {

							var factory = new ControlFactory();
							EntityControl con = factory.GetEntityControl(entity.GetType().ToString(), this.Document);
							if (con == null) {
								continue;
							}

							// Flattens a polyline whose normal is not +Z: it keeps the world
							// points, transforms the polyline into its own coordinate system, then
							// sets each vertex to the world X and Y it had before.
							if (isFixECS) {
								Polyline poly = entity as Teigha.DatabaseServices.Polyline;
								if (poly != null) {
									if (poly.Normal != Vector3d.ZAxis) {
										List<Point3d> tmpPts = new List<Point3d>();
										for (int i = 0; i < poly.NumberOfVertices; i++) {
											tmpPts.Add(poly.GetPoint3dAt(i));
										}
										poly.TransformBy(poly.Ecs.Inverse());
										for (int i = 0; i < poly.NumberOfVertices; i++) {
											poly.SetPointAt(i, new Point2d(tmpPts[i].X, tmpPts[i].Y));
										}
									}
								}
							}

							HmEntity hmEnt = null;

							if (con is Polyline3dControl) {
								Polyline3dControl poly3dCon = (Polyline3dControl)con;
								hmEnt = poly3dCon.GetHmEntityById(id);
							}
							else {
								hmEnt = con.CreateHmEntity((Entity)entity);
							}

							if (hmEnt == null) {
								continue;
							}
							con.GetValue(Document, entity, hmEnt);
							List.Add(hmEnt);
							EntityDictionary.Add(entity.Handle.Value, hmEnt);

							// Without a WPF Application the bounds are added directly. With one,
							// they are added through the calling thread's dispatcher at Send
							// priority, and that path also skips bounds whose diagonal is not
							// longer than Constants.Tolerance_LowLength.
							if (Application.Current == null) {// WPF 애플리케이션이 없는 경우
								var tmp = entity.Bounds;
								if (tmp != null) {
									var width = (float)Math.Abs(tmp.Value.MaxPoint.X - tmp.Value.MinPoint.X);
									var height = (float)Math.Abs(tmp.Value.MaxPoint.Y - tmp.Value.MinPoint.Y);
									// The RectangleF takes the minimum corner plus size, while
									// HmBounds2D takes minX, maxX, minY, maxY. Bounds (2,3)-(5,7)
									// give the RectangleF (2,3,3,4) and the HmBounds2D (2,5,3,7).
									var r = new System.Drawing.RectangleF((float)tmp.Value.MinPoint.X, (float)tmp.Value.MinPoint.Y, width, height);
									QTree.Add(new QTreeObject(r, entity.ObjectId));
									if (!QTreeObjectHash.ContainsKey(entity.Handle.Value))
										QTreeObjectHash.Add(entity.Handle.Value, new HmQuadTreeObject(hmEnt.Geometry, new HmBounds2D(tmp.Value.MinPoint.X, tmp.Value.MaxPoint.X, tmp.Value.MinPoint.Y, tmp.Value.MaxPoint.Y), hmEnt));
								}
							}
							else {  // GUI 모드라면
								System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(() => {
									var tmp = entity.Bounds;
									if (tmp != null) {
										if ((tmp.Value.MaxPoint - tmp.Value.MinPoint).Length > Constants.Tolerance_LowLength) {
											var width = (float)Math.Abs(tmp.Value.MaxPoint.X - tmp.Value.MinPoint.X);
											var height = (float)Math.Abs(tmp.Value.MaxPoint.Y - tmp.Value.MinPoint.Y);
											var r = new System.Drawing.RectangleF((float)tmp.Value.MinPoint.X, (float)tmp.Value.MinPoint.Y, width, height);
											QTree.Add(new QTreeObject(r, entity.ObjectId));
											if (!QTreeObjectHash.ContainsKey(entity.Handle.Value))
												QTreeObjectHash.Add(entity.Handle.Value, new HmQuadTreeObject(hmEnt.Geometry, new HmBounds2D(tmp.Value.MinPoint.X, tmp.Value.MaxPoint.X, tmp.Value.MinPoint.Y, tmp.Value.MaxPoint.Y), hmEnt));
										}
									}
								}, System.Windows.Threading.DispatcherPriority.Send);
							}

							if (entity is Ole2Frame) {
								if (!entity.IsErased) {
									// Ole2FrameIds is only appended to here, never cleared, so
									// repeated loads add the ids again.
									this.Document.Ole2FrameIds.Add(entity.ObjectId);
								}
							}

						}

					}
				}
				trans.Commit();
			}
			return true;
		}

		//도큐먼트에 있는 엔티티를 리턴함 하지만 Query()의 대체재로서 사용가능
		public List<HmEntity> GetEntitiesByLabel(string label) {
			if (IsQueriedSubset) throw new InvalidOperationException("Query()를 통해 생성된 서브셋 리스트에서는 Teigha 엔티티에 접근할 수 없음");
			var results = new List<HmEntity>();

			var db = this.Document.GetDatabase();
			using (var trans = db.TransactionManager.StartTransaction()) {

				using (var blockTableRecord = trans.GetObject(db.CurrentSpaceId, OpenMode.ForRead) as BlockTableRecord) {
					foreach (var id in blockTableRecord) {
						using (var entity = trans.GetObject(id, OpenMode.ForWrite) as Entity) {
							List<string> labels = new List<string>();
							XDataManager.GetXData(id, "Label", ref labels);
							if (!labels.Contains(label)) {
								continue;
							}

							var factory = new ControlFactory();
							EntityControl con = factory.GetEntityControl(entity.GetType().ToString(), this.Document);

							HmEntity res = null;
							if (con is Polyline3dControl) {
								Polyline3dControl poly3dCon = (Polyline3dControl)con;
								res = poly3dCon.GetHmEntityById(id);
							}
							else {
								res = con.CreateHmEntity(entity);
							}

							if (res == null) {
								continue;
							}

							con.GetValue(Document, entity, res);
							results.Add(res);
						}
					}
				}
				trans.Commit();
			}
			return results;
		}

		// 동일 라벨을 가진 엔티티의 갯수를 리턴
		public Int32 GetEntitiesCountByLabel(string label) {
			if (IsQueriedSubset) throw new InvalidOperationException("Query()를 통해 생성된 서브셋 리스트에서는 Teigha 엔티티에 접근할 수 없음");
			int result = 0;
			var db = this.Document.GetDatabase();
			using (var trans = db.TransactionManager.StartTransaction()) {
				using (var blockTableRecord = trans.GetObject(db.CurrentSpaceId, OpenMode.ForRead) as BlockTableRecord) {
					foreach (var id in blockTableRecord) {
						using (var entity = trans.GetObject(id, OpenMode.ForWrite) as Entity) {
							List<string> labels = new List<string>();
							XDataManager.GetXData(id, "Label", ref labels);
							if (!labels.Contains(label)) {
								continue;
							}
							result++;
						}
					}
				}
				trans.Commit();
			}
			return result;
		}

        /// <summary>
        /// CollectionBase calls this for every insert, set and remove through List. Writes straight
        /// to InnerList, as in Query and Remove, bypass it.
        /// </summary>
        protected override void OnValidate(Object value) {
			if (!(value is HmEntity))
				throw new System.ArgumentException("value must be of type Int16.", "value");
		}
		
		// 리스트 순서는 건드리지 않고 Teigha의 그리기 순서만 변경함
		public bool ChangeOrder(List<HmEntity> hmEntities, bool isBack) {
			if (hmEntities.IsNullOrEmpty()) { return true; }
			if (IsQueriedSubset) throw new InvalidOperationException("Query()를 통해 생성된 서브셋 리스트에서는 Teigha 엔티티에 접근할 수 없음");

			var db = this.Document.GetDatabase();
			var handles = hmEntities.Select(m => m.Handle).ToList();

			using (var trans = db.TransactionManager.StartTransaction()) {
				ObjectIdCollection drawOrderEntIds = new ObjectIdCollection();
				foreach (var item in handles) {
					var id = db.GetObjectId(false, new Handle(item), 0);
					drawOrderEntIds.Add(id);
				}

				using (var blockTable = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable) {
					using (var blockTableRecord = trans.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord) {
						using (var drawOrderTable = trans.GetObject(blockTableRecord.DrawOrderTableId, OpenMode.ForWrite) as DrawOrderTable) {
							if (isBack) {
								drawOrderTable.MoveToBottom(drawOrderEntIds);
							}
							else {
								drawOrderTable.MoveToTop(drawOrderEntIds);
							}
						}
					}
				}
				trans.Commit();
			}

			return true;
		}
		
		public bool ChangeOrder(HmEntity hmEntity, bool isBack) {
			return ChangeOrder(new List<HmEntity> { hmEntity }, isBack );
		}

		// 서브셋 리스트는 원본 리스트의 엔티티 참조만 가짐
		public EntityList Query(IEnumerable<long> i_handles) {
			if (IsQueriedSubset) throw new InvalidOperationException("Query()를 통해 생성된 서브셋 리스트로부터 또다른 서브셋을 생성할 수 없음");
			if (i_handles.IsNullOrEmpty()) return null;
			
			// The dictionary is filled from List only when it is completely empty. A partly filled
			// dictionary is used as it is.
			if (EntityDictionary.Count == 0) {
				foreach (HmEntity ent in List) {
					if (ent.Handle > 0)
						this.EntityDictionary.Add(ent.Handle, ent);
				}
			}		

			var tmpResults = new List<HmEntity>(i_handles.Count());
			foreach (var handle in i_handles) {
				HmEntity found;
				if (this.EntityDictionary.TryGetValue(handle, out found)) {
					tmpResults.Add(found);
				}
			}

			EntityList entList = null;
			if (tmpResults.Count > 0) {
				entList = new EntityList(this.Document);
				entList.InnerList.AddRange(tmpResults);
			}

			return entList;
		}

		/// <summary>
		/// Matches by handle and returns the main list's own instances, not the objects passed in.
		/// Wrappers without a positive handle are dropped.
		/// </summary>
		public EntityList Query(IEnumerable<HmEntity> i_subList) {
			if (IsQueriedSubset) throw new InvalidOperationException("Query()를 통해 생성된 서브셋 리스트로부터 또다른 서브셋을 생성할 수 없음");
			if ( i_subList.IsNullOrEmpty()) return null;
			
			if (EntityDictionary.Count == 0) {
				foreach (HmEntity ent in List) {
					if (ent.Handle > 0)
						this.EntityDictionary.Add(ent.Handle, ent);
				}
			}

			var tmpResults = new List<HmEntity>(i_subList.Count());
			foreach (HmEntity hmEnt in i_subList) {
				HmEntity found;
				if (hmEnt.Handle > 0 && this.EntityDictionary.TryGetValue(hmEnt.Handle, out found)) {
					tmpResults.Add(found);
				}
			}

			EntityList entList = null;
			if (tmpResults.Count > 0) {
				entList = new EntityList(this.Document);
				entList.InnerList.AddRange(tmpResults);
			}

			return entList;
		}

		#region under obsolete

		/// <summary>
		/// Reads the current viewport's view extents. The minimum corner is the block base point
		/// offset by the view target, and each maximum adds one direction component. With base plus
		/// target at (10,5,0) and Direction1.X = 20, X spans 10 to 30.
		/// </summary>
		public bool GetBounds(out HmBounds3D bounds) {
			var db = this.Document.GetDatabase();
			using (var trans = db.TransactionManager.StartTransaction()) {
				using (var tr = trans.GetObject(db.CurrentViewportTableRecordId, OpenMode.ForWrite) as ViewportTableRecord) {
					using (AbstractViewPE view = new AbstractViewPE(tr)) {
						using (BoundBlock3d tmp = new BoundBlock3d()) {
							if (view.GetViewExtents(tmp)) {
								Point3d pt = tmp.BasePoint + view.Target.GetAsVector();
								bounds = new HmBounds3D(pt.X, tmp.Direction1.X + pt.X
									, pt.Y, tmp.Direction2.Y + pt.Y
									, pt.Z, tmp.Direction3.Z + pt.Z);
								return true;
							}
						}
					}
				}
				trans.Commit();
			}
			bounds = null;
			return false;
		}

		#endregion under obsolete

		/// <summary>
		/// Also reached from List.Remove and from RemoveAt. Items that are not HmEntity are passed
		/// to handlers as null.
		/// </summary>
		protected override void OnRemoveComplete(int index, object value) {
			RemoveComplete?.Invoke(value as HmEntity);
		}

		// 엔티티의 ExtensionData를 Teigha 엔티티의 확장 딕셔너리에 Xrecord로 기록함
		public void SetTeighaExtensionData(List<HmEntity> hmEnts) {
			var db = this.Document.GetDatabase();
			using (var trans = db.TransactionManager.StartTransaction()) {
				using (trans.GetObject(db.CurrentSpaceId, OpenMode.ForRead) as BlockTableRecord) {
					foreach (HmEntity hmEnt in hmEnts) {
						var extData = (Dictionary<string, object>)hmEnt.ExtensionData;
						ObjectId id;
						if (!extData.Any() || !db.TryGetObjectId(new Handle(hmEnt.Handle), out id)) {
							continue;
						}

						using (var entity = trans.GetObject(id, OpenMode.ForWrite) as Entity) {
							// The extension dictionary is created the first time it is needed, so
							// the GetObject below has a valid id.
							if (!entity.ExtensionDictionary.IsValid) {
								entity.CreateExtensionDictionary();
							}
							using (var extDic = trans.GetObject(entity.ExtensionDictionary, OpenMode.ForWrite) as DBDictionary) {
								foreach (var pair in extData) {
									var xrec = new Xrecord();
									var rb = new ResultBuffer();
									if (pair.Value is string) {
										rb.Add(new TypedValue(1000, pair.Value));
									}
									else if (pair.Value is IEnumerable<string> strs) {
										foreach (var str in strs) {
											rb.Add(new TypedValue(1000, str));
										}
									}
									xrec.Data = rb;
									extDic.SetAt(pair.Key, xrec);
									trans.AddNewlyCreatedDBObject(xrec, true);
								}
							}
						}
					}
				}
				trans.Commit();
			}
		}

	}
}
