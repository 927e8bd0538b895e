using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.GraphicsSystem;
using Teigha.Runtime;
using Teigha.Geometry;
using RENNEREN.Adapter.Lanvinex.Exceptions;
using RENNEREN.Adapter.Lanvinex.Models;
using Layout = Teigha.DatabaseServices.Layout;

namespace RENNEREN.Adapter.Lanvinex.Extensions
{
    /// <summary>
    /// 天正平台扩展方法集
    /// </summary>
    internal static partial class TeighaExtension
    {
        #region 扩展方法

        /// <summary>
        /// 执行(嵌套)事务组处理数据
        /// </summary>
        /// <param name="source">Object集合</param>
        /// <param name="action">回调事件</param>
        /// <param name="mode">打开模式</param>
        public static void DoTransaction(this IEnumerable<ObjectId> source, Action<Transaction> action, OpenMode mode)
        {
            var first = source.FirstOrDefault();
            if (!first.IsNull)
                first.Database.DoTransaction(action, mode);
        }

        /// <summary>
        /// 执行(嵌套)事务组处理数据
        /// </summary>
        /// <param name="source">Object</param>
        /// <param name="action">回调事件</param>
        /// <param name="mode">打开模式</param>
        public static void DoTransaction(this ObjectId source, Action<Transaction> action, OpenMode mode)
        {
            source.Database.DoTransaction(action, mode);
        }

        /// <summary>
        /// 执行(嵌套)事务组处理数据
        /// </summary>
        /// <param name="db">任一数据库对象</param>
        /// <param name="action">回调事件</param>
        /// <param name="mode">打开模式</param>
        public static void DoTransaction(this Database db, Action<Transaction> action, OpenMode mode)
        {
            if (db == null)
                return;

            var isCommit = false;
            var ta = db.TransactionManager.TopTransaction;
            if (ta == null)
            {
                isCommit = true;
                ta = db.TransactionManager.StartTransaction();
            }

            try
            {
                action?.Invoke(ta);

                if (isCommit && mode == OpenMode.ForWrite)
                    ta.Commit();
            }
            catch (TransactionCommitPassException)
            {
            }
            catch (TransactionAbortException)
            {
                if (isCommit)
                    ta.Abort();
            }
            finally
            {
                if (isCommit)
                    ta.Dispose();
            }
        }

        /// <summary>
        /// 从块参照中获取与所输入Tag匹配的属性定义
        /// </summary>
        /// <param name="source">块参照对象</param>
        /// <param name="tag">块属性定义Tag</param>
        /// <returns>属性定义</returns>
        public static AttributeReference GetAttributeReference(this BlockReference source, string tag)
        {
            if (source == null)
                return null;
            var attrCollection = source.AttributeCollection;
            if (attrCollection == null)
                return null;

            var resultId = ObjectId.Null;

            source.Database.DoTransaction(ta =>
            {
                foreach (ObjectId item in attrCollection)
                {
                    if (item.IsNull)
                        continue;

                    var obj = ta.GetObject(item, OpenMode.ForRead);
                    var attref = obj as AttributeReference;
                    if (attref?.Tag == tag)
                    {
                        resultId = item;
                        return;
                    }
                    obj.Dispose();
                }
            }, OpenMode.ForRead);

            //在事务外(或调用方的事务中)打开, 由调用方Dispose
            return resultId.IsNull ? null : resultId.GetObject(OpenMode.ForRead) as AttributeReference;
        }

        /// <summary>
        /// 从(图纸空间/模型空间)中获取块参照
        /// </summary>
        /// <param name="source">图纸空间/模型空间</param>
        /// <returns>块参照集合</returns>
        public static BlockReference[] GetBlockReferences(this Layout source)
        {
            var ids = new List<ObjectId>();

            if (source.BlockTableRecordId.IsNullOrInvalid())
                return null;

            var blockDxfName = EntityNames.GetDxfName(typeof(BlockReference));

            source.Database.DoTransaction(ta =>
            {
                source.BlockTableRecordId.Open<BlockTableRecord>(ta, blockTableRecord =>
                {
                    if (string.IsNullOrWhiteSpace(blockTableRecord.Name))
                        return;

                    blockTableRecord.ForEach(id =>
                    {
                        if (id.IsNullOrInvalid())
                            return;

                        //判断块定义的Dxf名称是否为块参照的Dxf名称
                        if (id.ObjectClass.DxfName.EqualIgnoreCase(blockDxfName))
                        {
                            var tmpObj = ta.GetObject(id, OpenMode.ForRead, false, true);
                            if (tmpObj is BlockReference)
                                ids.Add(id);
                            else
                                tmpObj.Dispose();
                        }
                    });
                }, OpenMode.ForRead, false, false);

            }, OpenMode.ForRead);

            //在事务外(或调用方的事务中)打开, 由调用方Dispose
            return ids.Select(id => id.GetObject(OpenMode.ForRead) as BlockReference).ToArray();
        }

        /// <summary>
        /// 获取布局ID
        /// </summary>
        /// <param name="source">数据库对象</param>
        /// <param name="name">查询布局名</param>
        /// <returns></returns>
        public static ObjectId GetLayoutId(this Database source, string name)
        {
            var result = ObjectId.Null;

            var tempDb = Teigha.DatabaseServices.HostApplicationServices.WorkingDatabase;
            Teigha.DatabaseServices.HostApplicationServices.WorkingDatabase = source;

            source.DoTransaction(ta =>
            {
                result = Teigha.DatabaseServices.LayoutManager.Current.GetLayoutId(name);
                Teigha.DatabaseServices.HostApplicationServices.WorkingDatabase = tempDb;
            }, OpenMode.ForRead);

            return result;
        }

        /// <summary>
        /// 检测是否非法或为空
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool IsNullOrInvalid(this ObjectId obj)
        {
            return obj.IsNull || !obj.IsValid;
        }

        /// <summary>
        /// 在(嵌套)事务组中，打开对象并执行指方法，离开时自动Dispose
        /// <para>调用方法 id.Open(obj =>{...});</para>
        /// </summary>
        /// <param name="source">打开对象</param>
        /// <param name="action">当前项迭代方法</param>
        /// <param name="mode">打开模式</param>
        /// <param name="openErased">是否打开已遗忘的DBO</param>
        /// <param name="forceOpenOnLockedLayer">Determines how the DBObject should be opened if it is on a locked Layer</param>
        public static void Open(this ObjectId source, Action<DBObject> action, OpenMode mode = OpenMode.ForRead, bool openErased = false, bool forceOpenOnLockedLayer = false)
        {
            source.DoTransaction(ta =>
            {
                source.Open(ta, action, mode, openErased, forceOpenOnLockedLayer);
            }, mode);
        }

        /// <summary>
        /// 在指定(嵌套)事务组中，打开对象并执行指方法，离开时自动Dispose
        /// <para>调用方法 id.Open(ta, obj => {...});</para>
        /// </summary>
        /// <param name="source">打开对象</param>
        /// <param name="action">当前项迭代方法</param>
        /// <param name="mode">打开模式</param>
        /// <param name="openErased">是否打开已遗忘的DBO</param>
        /// <param name="forceOpenOnLockedLayer">Determines how the DBObject should be opened if it is on a locked Layer</param>
        public static void Open(this ObjectId source, Transaction transaction, Action<DBObject> action, OpenMode mode = OpenMode.ForRead, bool openErased = false, bool forceOpenOnLockedLayer = false)
        {
            if (source.IsNullOrInvalid())
                return;

            using(var obj = transaction.GetObject(source, mode, openErased, forceOpenOnLockedLayer))
            {
                action?.Invoke(obj);
            }
        }

        /// <summary>
        /// 在(嵌套)事务组中，打开对象并执行指方法，离开时自动Dispose
        /// <para>调用方法 id.Open(obj =>{...});</para>
        /// </summary>
        /// <param name="source"></param>
        /// <param name="action">当前项迭代方法</param>
        /// <param name="mode">打开模式</param>
        /// <param name="openErased">是否打开已遗忘的DBO</param>
        /// <param name="forceOpenOnLockedLayer">Determines how the DBObject should be opened if it is on a locked Layer</param>
        public static void Open<T>(this ObjectId source, Action<T> action, OpenMode mode = OpenMode.ForRead, bool openErased = false, bool forceOpenOnLockedLayer = false)
        {
            source.DoTransaction(ta =>
            {
                source.Open(ta, action, mode, openErased, forceOpenOnLockedLayer);
            }, mode);
        }

        /// <summary>
        /// 在指定(嵌套)事务组，打开对象并执行指方法，离开时自动Dispose
        /// <para>调用方法 ids.OpenForEach(ta, obj => {...});</para>
        /// </summary>
        /// <param name="source">打开对象</param>
        /// <param name="transaction">(嵌套)事务组</param>
        /// <param name="action">当前项迭代方法</param>
        /// <param name="mode">打开模式</param>
        /// <param name="openErased">是否打开已遗忘的DBO</param>
        /// <param name="forceOpenOnLockedLayer">Determines how the DBObject should be opened if it is on a locked Layer</param>
        public static void OpenForEach(this IEnumerable<ObjectId> source, Transaction transaction, Action<DBObject> action, OpenMode mode = OpenMode.ForRead, bool openErased = false, bool forceOpenOnLockedLayer = false)
        {
            foreach (var id in source)
            {
                if (id.IsNullOrInvalid())
                    continue;

                if (id.IsErased)
                    continue;

                using (var obj = transaction.GetObject(id, mode, openErased, forceOpenOnLockedLayer))
                {
                    action?.Invoke(obj);
                }
            }
        }

        /// <summary>
        /// 在指定事务组，打开对象并迭代OJB集合，当满足条件时中断循环
        /// <para>调用方法 ids.OpenForEach(ta, obj => {... return true;});</para>
        /// </summary>
        /// <param name="source">ObjID集合</param>
        /// <param name="transaction">事务组</param>
        /// <param name="breakableAction">当前项迭代方法，满足条件时返回false，中断循环</param>
        /// <param name="mode">打开模式</param>
        /// <param name="openErased">是否打开已遗忘的DBO</param>
        /// <param name="forceOpenOnLockedLayer">Determines how the DBObject should be opened if it is on a locked Layer</param>
        public static void OpenForEach(this IEnumerable<ObjectId> source, Transaction transaction, Func<DBObject, bool> breakableAction, OpenMode mode = OpenMode.ForRead, bool openErased = false, bool forceOpenOnLockedLayer = false)
        {
            foreach(var id in source)
            {
                if (id.IsNullOrInvalid())
                    continue;

                if (id.IsErased)
                    continue;

                using (var obj = transaction.GetObject(id, mode, openErased, forceOpenOnLockedLayer))
                {
                    if (breakableAction?.Invoke(obj) == false)
                        break;
                }
            }
        }

        /// <summary>
        /// 获取布局图范围
        /// </summary>
        /// <param name="layout">布局图</param>
        /// <returns>布局范围</returns>
        public static Extents3d? GetLayoutBounds(this Layout layout)
        {
            var min = Point3d.Origin;
            var max = Point3d.Origin;
            if (layout.LayoutName.Equals("Model", StringComparison.OrdinalIgnoreCase))
            {
                min = layout.Database.Extmin;
                max = layout.Database.Extmax;
            }
            else
            {
                var exts = layout.Extents;
                min = new Point3d(exts.MinPoint.X, exts.MinPoint.Y, 0.0);
                max = new Point3d(exts.MaxPoint.X, exts.MaxPoint.Y, 0.0);
            }
            return new Extents3d(min, max);
        }

        /// <summary>
        /// 遍历BlockTableRecord的实体集，并对每个对象ID执行自定义的方法
        /// <para>调用方法 blockTableRecod.ForEach(id => id.Open(obj => {...}));</para>
        /// </summary>
        /// <param name="source">BlockTableRecord集合</param>
        /// <param name="action">当前项迭代方法</param>
        public static void ForEach(this BlockTableRecord source, Action<ObjectId> action)
        {
            foreach (var id in source)
            {
                action?.Invoke(id);
            }
        }

        /// <summary>
        /// 忽略大小写比较字符串是否相等
        /// </summary>
        /// <param name="source">源字符串</param>
        /// <param name="target">目标字符串</param>
        /// <returns>相等返回true</returns>
        public static bool EqualIgnoreCase(this string source, string target)
        {
            return string.Equals(source, target, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 遍历DBDictionary的实体集，并执行自定义的方法，返回false时中断循环
        /// </summary>
        /// <param name="source">DBDictionaryEntry集合</param>
        /// <param name="action">当前项迭代方法</param>
        public static void ForEach(this DBDictionary source, Func<DBDictionaryEntry, bool> action)
        {
            foreach (var item in source)
            {
                if (item.Value.IsNullOrInvalid())
                    continue;

                if (item.Value.IsErased)
                    continue;

                if (action?.Invoke(item) == false)
                    break;
            }
        }

        /// <summary>
        /// 图纸空间布局循环
        /// </summary>
        /// <param name="source">数据库</param>
        /// <param name="action">布局迭代回调函数</param>
        public static void LoopLayout(this Database source, Func<Layout, bool> action)
        {
            source.DoTransaction(ta =>
            {
                source.LayoutDictionaryId.Open<DBDictionary>(ta, dbDic =>
                {
                    dbDic.ForEach(dbEntry =>
                    {
                        bool isContinue = true;
                        dbEntry.Value.Open<Layout>(ta, layout =>
                        {
                            isContinue = action?.Invoke(layout) ?? false;
                        }, OpenMode.ForRead, false, true);
                        return isContinue;
                    });
                }, OpenMode.ForRead, false, true);
            }, OpenMode.ForRead);
        }

        /// <summary>
        /// 在指定事务组中，根据输入对象Id移除已打开对象
        /// </summary>
        /// <param name="entityId">待处理对象</param>
        /// <param name="openErased">是否打开已遗忘的DBO</param>
        /// <param name="forceOpenOnLockedLayer">Determines how the DBObject should be opened if it is on a locked Layer</param>
        public static void Erase(this ObjectId entityId, bool openErased = false, bool forceOpenOnLockedLayer = false)
        {
            if (entityId.IsNullOrInvalid())
                return;
            if (entityId.IsErased)
                return;

            entityId.DoTransaction(ta =>
            {
                entityId.Erase(ta, openErased, forceOpenOnLockedLayer);
            }, OpenMode.ForWrite);
        }

        /// <summary>
        /// 在指定事务组中，根据输入对象Id移除已打开对象
        /// </summary>
        /// <param name="entityId">待处理对象</param>
        /// <param name="openErased">是否打开已遗忘的DBO</param>
        /// <param name="forceOpenOnLockedLayer">Determines how the DBObject should be opened if it is on a locked Layer</param>
        public static void Erase(this ObjectId entityId, Transaction transaction, bool openErased = false, bool forceOpenOnLockedLayer = false)
        {
            if (entityId.IsNullOrInvalid())
                return;
            if (entityId.IsErased)
                return;

            entityId.Open(transaction, entity => entity.Erase(), OpenMode.ForWrite, openErased, forceOpenOnLockedLayer);
        }

        /// <summary>
        /// 在指定事务组中，根据输入对象Id移除已打开对象
        /// </summary>
        /// <param name="entityIds">待处理对象集合</param>
        /// <param name="openErased">是否打开已遗忘的DBO</param>
        /// <param name="forceOpenOnLockedLayer">Determines how the DBObject should be opened if it is on a locked Layer</param>
        public static void Erase(this IEnumerable<ObjectId> entityIds, bool openErased = false, bool forceOpenOnLockedLayer = false)
        {
            entityIds.DoTransaction(ta =>
            {
                entityIds.Erase(ta, openErased, forceOpenOnLockedLayer);
            }, OpenMode.ForWrite);
        }

        /// <summary>
        /// 在指定事务组中，根据输入对象Id移除已打开对象
        /// </summary>
        /// <param name="entityIds">待处理对象集合</param>
        /// <param name="openErased">是否打开已遗忘的DBO</param>
        /// <param name="forceOpenOnLockedLayer">Determines how the DBObject should be opened if it is on a locked Layer</param>
        public static void Erase(this IEnumerable<ObjectId> entityIds, Transaction transaction, bool openErased = false, bool forceOpenOnLockedLayer = false)
        {
            foreach (var id in entityIds)
            {
                if (id.IsNullOrInvalid())
                    continue;
                if (id.IsErased)
                    continue;

                id.Open(transaction, entity => entity.Erase(), OpenMode.ForWrite, openErased, forceOpenOnLockedLayer);
            }
        }

        /// <summary>
        /// 在指定事务组中，根据输入对象Id，转换指定类型对象实例，并且移除已打开对象
        /// </summary>
        /// <typeparam name="T">指定类型</typeparam>
        /// <param name="entityId">待处理对象</param>
        /// <param name="openErased">是否打开已遗忘的DBO</param>
        /// <param name="forceOpenOnLockedLayer">Determines how the DBObject should be opened if it is on a locked Layer</param>
        public static void Erase<T>(this ObjectId entityId, Transaction transaction, bool openErased = false, bool forceOpenOnLockedLayer = false) where T : DBObject
        {
            if (entityId.IsNullOrInvalid())
                return;
            if (entityId.IsErased)
                return;

            entityId.Open<T>(transaction, entity => entity.Erase(), OpenMode.ForWrite, openErased, forceOpenOnLockedLayer);
        }

        /// <summary>
        /// 在指定事务组中，根据输入对象Id集合，转换指定类型对象实例，并且移除已打开对象
        /// </summary>
        /// <typeparam name="T">指定类型</typeparam>
        /// <param name="entityIds">待处理对象集合</param>
        /// <param name="openErased">是否打开已遗忘的DBO</param>
        /// <param name="forceOpenOnLockedLayer">Determines how the DBObject should be opened if it is on a locked Layer</param>
        public static void Erase<T>(this IEnumerable<ObjectId> entityIds, bool openErased = false, bool forceOpenOnLockedLayer = false) where T : DBObject
        {
            entityIds.DoTransaction(ta =>
            {
                entityIds.Erase<T>(ta, openErased, forceOpenOnLockedLayer);
            }, OpenMode.ForWrite);
        }

        /// <summary>
        /// 在指定事务组中，根据输入对象ID集合，转换指定类型对象实例，并且移除已打开对象
        /// </summary>
        /// <typeparam name="T">指定类型</typeparam>
        /// <param name="entityIds">待处理对象集合</param>
        /// <param name="transaction">事务内容</param>
        /// <param name="openErased">是否打开已遗忘的DBO</param>
        /// <param name="forceOpenOnLockedLayer">Determines how the DBObject should be opened if it is on a locked Layer</param>
        public static void Erase<T>(this IEnumerable<ObjectId> entityIds, Transaction transaction, bool openErased = false, bool forceOpenOnLockedLayer = false) where T : DBObject
        {
            foreach (var id in entityIds)
            {
                if (id.IsNullOrInvalid())
                    continue;
                if (id.IsErased)
                    continue;

                id.Open<T>(transaction, entity => entity.Erase(), OpenMode.ForWrite, openErased, forceOpenOnLockedLayer);
            }
        }

        /// <summary>
        /// 实现天正平台ZoomFit功能
        /// </summary>
        /// <param name="database">数据库</param>
        /// <param name="helperDevice">帮助器</param>
        public static BoundBlock3d ZoomFit(this Database database, LayoutHelperDevice helperDevice)
        {
            var resultBound = new BoundBlock3d();

            database.DoTransaction(ta =>
            {
                database.ActiveViewportId().Open(ta, activeView =>
                {
                    using (var i_view = helperDevice.ActiveView)
                    {
                        using (var viewPE = new AbstractViewPE(i_view))
                        {
                            var bGetExtents = viewPE.GetViewExtents(resultBound);

                            //再次注意：通过LayoutHelperDevice获得的Layout的视范围非常奇怪，XMax < XMin，YMax < YMin
                            if (activeView is Viewport viewport && viewport.Number == 1)
                            {
                                if (!bGetExtents || (!(resultBound.GetMinimumPoint().X < resultBound.GetMaximumPoint().X) || !(resultBound.GetMinimumPoint().Y < resultBound.GetMaximumPoint().Y)))
                                {
                                    bGetExtents = TryGetLayoutExtents(database, i_view, ref resultBound);
                                }
                            }
                            else if (!bGetExtents)
                            {
                                bGetExtents = TryGetLayoutExtents(database, i_view, ref resultBound);
                            }
                            if (!bGetExtents)
                            {
                                // 最后根据默认页面大小和当前视图投影作为范围，修正显示
                                if (database.Measurement == MeasurementValue.Metric)
                                {
                                    resultBound.Set(Point3d.Origin, new Point3d(297, 210, 0)); //公制默认A4纸大小
                                }
                                else
                                {
                                    resultBound.Set(Point3d.Origin, new Point3d(11, 8.5, 0)); //英制默认Letter纸大小
                                }
                                resultBound.TransformBy(i_view.ViewingMatrix); //转换到WCS坐标系
                            }
                            viewPE.ZoomExtents(resultBound);
                        }

                        if (Math.Abs(i_view.FieldWidth) > 1e15 &&
                            Math.Abs(i_view.FieldHeight) > 1e15)
                            return;

                        using (var viewData = new AbstractViewportData(activeView))
                        {
                            viewData.SetView(i_view);
                        }
                    }
                }, OpenMode.ForWrite, false, false);
            }, OpenMode.ForWrite);
            return resultBound;
        }

        /// <summary>
        /// 获取当前激活的视口ID
        /// </summary>
        /// <param name="database">数据库</param>
        /// <returns></returns>
        public static ObjectId ActiveViewportId(this Database database)
        {
            if (database.TileMode)
            {
                return database.CurrentViewportTableRecordId;
            }
            else
            {
                var result = ObjectId.Null;

                database.DoTransaction(ta =>
                {
                    database.CurrentSpaceId.Open<BlockTableRecord>(ta, btr => btr.LayoutId.Open<Layout>(ta, layout =>
                    {
                        result = layout.CurrentViewportId;
                    }));
                }, OpenMode.ForRead);

                return result;
            }
        }

        /// <summary>
        /// 获取布局的边界
        /// </summary>
        /// <param name="database"></param>
        /// <param name="i_view"></param>
        /// <param name="boundBlock"></param>
        /// <returns></returns>
        public static bool TryGetLayoutExtents(this Database database, View i_view, ref BoundBlock3d boundBlock)
        {
            var temp = boundBlock;
            var result = false;

            database.DoTransaction(ta =>
            {
                database.BlockTableId.Open<BlockTable>(ta, bt => bt[BlockTableRecord.PaperSpace].Open<BlockTableRecord>(ta, btr => btr.LayoutId.Open<Layout>(ta, layout =>
                {
                    var exts = new Extents3d();
                    if (layout.GetViewports().Count > 0)
                    {
                        exts.TransformBy(i_view.ViewingMatrix);
                    }
                    else
                    {
                        exts = layout.Extents;
                    }
                    temp.Set(exts.MinPoint, exts.MaxPoint);
                    result = exts.MinPoint != exts.MaxPoint;
                })));
            }, OpenMode.ForRead);

            boundBlock = temp;
            return result;
        }

        /// <summary>
        /// 视口坐标转世界坐标
        /// </summary>
        /// <param name="device">帮助器</param>
        /// <param name="x">鼠标X屏幕坐标值</param>
        /// <param name="y">鼠标Y屏幕坐标值</param>
        /// <returns>世界坐标</returns>
        public static Point3d EyeToWorld(this LayoutHelperDevice device, int x, int y)
        {
            var point = new Point3d(x, y, 0);
            point = point.TransformBy((device.ActiveView.ScreenMatrix * device.ActiveView.ProjectionMatrix).Inverse());
            point = new Point3d(point.X, point.Y, 0);
            using (var viewPE = new AbstractViewPE(device.ActiveView))
            {
                return point.TransformBy(viewPE.EyeToWorld);
            }
        }

        /// <summary>
        /// 当前布局是否处于激活状态
        /// </summary>
        /// <param name="layout">布局对象</param>
        /// <returns>true：激活状态；false：非激活状态</returns>
        public static bool IsActive(this Layout layout)
        {
            if (layout == null)
                return false;

            return layout.Database.CurrentSpaceId.Equals(layout.BlockTableRecordId);
        }

        /// <summary>
        /// 在(嵌套)事务组中，打开对象并执行指方法，离开时自动Dispose
        /// <para>调用方法 ids.OpenForEach(ta, obj => {..., return true;});</para>
        /// </summary>
        /// <typeparam name="T">子对象的类型</typeparam>
        /// <param name="source">BlockTableRecord=>BlockRecord or Layout or Entity</param>
        /// <param name="transaction">当前事务组</param>
        /// <param name="breakableAction">对每个子对象的处理方法，并返回true表示正常，返回false表示不正常</param>
        /// <param name="mode">打开模型式</param>
        /// <param name="openErased">是否打开已遗忘的DBO</param>
        /// <param name="forceOpenOnLockedLayer">Determines how the DBObject should be opened if it is on a locked Layer</param>
        public static void OpenForEach<T>(this IEnumerable<ObjectId> source, Transaction transaction, Func<T, bool> breakableAction, OpenMode mode = OpenMode.ForRead, bool openErased = false, bool forceOpenOnLockedLayer = false) where T : DBObject
        {
            foreach (var id in source)
            {
                if (id == ObjectId.Null)
                    continue;

                if (id.IsErased)
                    continue;

                using (var obj = transaction.GetObject(id, mode, openErased, forceOpenOnLockedLayer))
                {
                    var entity = obj as T;
                    if (entity == null)
                        continue;

                    if (breakableAction?.Invoke(entity) == false)
                        break;
                }
            }
        }

        /// <summary>
        /// 在(嵌套)事务组中，打开对象并执行指方法，离开时自动Dispose
        /// <para>调用方法 ids.OpenForEach(ta, obj => {...});</para>
        /// </summary>
        /// <typeparam name="T">子对象的类型</typeparam>
        /// <param name="source">BlockTableRecord=>BlockRecord or Layout or Entity</param>
        /// <param name="transaction">当前事务组</param>
        /// <param name="action">对每个子对象的处理方法</param>
        /// <param name="mode">打开模型式</param>
        /// <param name="openErased">是否打开已遗忘的DBO</param>
        /// <param name="forceOpenOnLockedLayer">Determines how the DBObject should be opened if it is on a locked Layer</param>
        public static void OpenForEach<T>(this IEnumerable<ObjectId> source, Transaction transaction, Action<T> action, OpenMode mode = OpenMode.ForRead, bool openErased = false, bool forceOpenOnLockedLayer = false) where T : DBObject
        {
            foreach (var id in source)
            {
                if (id.IsNullOrInvalid())
                    continue;

                if (id.IsErased)
                    continue;

                using (var obj = transaction.GetObject(id, mode, openErased, forceOpenOnLockedLayer))
                {
                    var entity = obj as T;
                    if (entity == null)
                        continue;

                    action?.Invoke(entity);
                }
            }
        }
        #endregion
    }
}
