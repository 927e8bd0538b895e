/*
 * Extends the drawing class with operations on its Teigha database and on its traced path network.
 * ExportToClipboard renders the active layout to a bitmap file and places it on the clipboard.
 * XClip stores a rectangular spatial filter on a block reference, AttachXRef only adds entries to
 * Xrefs and Entities, and Purge and GetThumnail work directly on the database. TraceBoundary
 * refreshes the quad tree when Entities is dirty, uses ClassifyPathList to pick a ray direction,
 * walks loops with FindLoop and then searches for inner loops. Database edits persist only when
 * their transaction is committed.
 */
using LanriLix.Entities;
using LanriLix.IService;
using LanriLix.ParameterSet;
using HmGeometry;
using QuadTrees;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using Teigha.DatabaseServices;
using Teigha.DatabaseServices.Filters;
using Teigha.Export_Import;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using Teigha.Geometry;
using Teigha.Runtime;
using System.Windows.Media.Imaging;
using LanriLix.PrintUtil;
using LanriLix.DataUtil;

namespace LanriLix;

/// <summary>
/// CAD的图纸管理类，与GRM类似。用于介入CAD 和GRM 的联合工作。
/// 
/// 命名及其习惯：
/// CAD使用Database类型表示一个文档，LANVINEX 使用HmPaper类型表示图纸。
/// 为了统一地理解，LanriLix.DravoTo 等同Database。
/// </summary>
public partial class DravoTo : IEditableService, IGBlockList, IDisposable
{
    #region 成员变量

    /// <summary>
    /// Pairs of display text and semicolon-separated patterns joined by '|': the first entry
    /// accepts all three extensions together, followed by one entry per format, in the form a file
    /// dialog filter expects.
    /// </summary>
    internal const string DialogFilter = "Supported Files|*.dwg;*.dxf;*.lanvinex|DWG files|*.dwg|DXF Files|*.dxf|LANVINEX Files|*.lanvinex";
    /// <summary>
    /// Teigha database behind this drawing; GetThumnail reads this field directly, while the other
    /// methods here obtain the database through GetDatabase().
    /// </summary>
    private Database database = null;
    private LayoutManager layoutManager = null;
    private bool isDisposed = false;
    private bool isStart = false;
    private bool isOpened = false;

    #endregion


    /// <summary>
    /// 导出图框内图形到剪切板，并最大化投影在剪切板大小的范围。
    /// </summary>
    /// <param name="width">要导出的图像的宽度。</param>
    /// <param name="height">要导出的图像的高度。</param>
    /// <param name="backgroundColor">导出图像背景色。不设置时候，根据系统自动判断亮暗色。</param>
    /// <param name="keepAspectRatio">保持长宽比，当为真时候，入参 height 无效。</param>
    /// <param name="viewBounds">视口投影矩形</param>
    public void ExportToClipboard(int width, int height, System.Drawing.Color backgroundColor, bool keepAspectRatio, HmBounds2D viewBounds)
    {
        // The WinOpenGL graphics module supplies an off-screen bitmap device; both are disposed at
        // the end of the using block, after the bitmap file has been written and before the
        // clipboard reads it back.
        using (var module = SystemObjects.DynamicLinker.LoadModule("WinOpenGL.txv", false, true) as Teigha.GraphicsSystem.GsModule)
        using (var device = module.CreateBitmapDevice())
        {
            // The helper wraps the device with the views of the database's active layout, so the
            // rendered content is whatever layout is current, framed by viewBounds below.
            var context = new Teigha.GraphicsInterface.ContextForDbDatabase(GetDatabase());
            Teigha.GraphicsSystem.LayoutHelperDevice layoutHelper = Teigha.GraphicsSystem.LayoutHelperDevice.SetupActiveLayoutViews(device, context);

            context.PaletteBackground = backgroundColor;
            // The light palette is the base; its first entry is adjusted as the note below says
            // and the result is set on the helper as its logical palette.
            var palette = Teigha.GraphicsSystem.Device.LightPalette;

            // Visible colors on white background (Black -> White)
            palette.SetValue(palette[0], 255);

            layoutHelper.SetLogicalPalette(palette);

            Teigha.Geometry.Point3d center, target;

            // With the aspect ratio kept, height is recomputed from width. For example, bounds 200
            // wide by 100 high with width 800 give aspect 2 and height 400. Bounds with zero
            // height make aspect infinite, and the cast then yields height 0.
            if (keepAspectRatio)
            {
                double aspect = viewBounds.Width / viewBounds.Height;
                height = (int)(width / aspect);
            }
            layoutHelper.OnSize(new System.Drawing.Rectangle(0, 0, width, height));
            // The camera sits one unit above the target along Z, so the view looks straight down
            // onto the XY plane with Y up. SetView's field width and height equal viewBounds, so
            // that rectangle fills the image.
            center = new Teigha.Geometry.Point3d(viewBounds.Center.X, viewBounds.Center.Y, 1);
            target = new Teigha.Geometry.Point3d(viewBounds.Center.X, viewBounds.Center.Y, 0);
            
            layoutHelper.ViewAt(0).SetView(center, target, Teigha.Geometry.Vector3d.YAxis, viewBounds.Width, viewBounds.Height);

            // Plot generation is switched on just before the check, so the first branch sets the
            // helper background to the requested colour; the background must be set before
            // Update() renders.
            context.SetPlotGeneration(true);

            if (context.IsPlotGeneration)
            {
                layoutHelper.BackgroundColor = backgroundColor; //Before the Device.Update() call
            }
            else
            {
                layoutHelper.BackgroundColor = System.Drawing.Color.FromArgb(0, 173, 174, 173);
            }

            // Update() renders the scene into the bitmap device; ExportBitmap then writes it to
            // 0.bmp, a relative path resolved against the process's current directory.
            layoutHelper.Update();

            Teigha.Export_Import.Export_Import.ExportBitmap(layoutHelper, "0.bmp");
        }

        // The image is reloaded from that file by URI after the device has been released; WPF's
        // Clipboard requires this call to run on an STA thread.
        System.Windows.Clipboard.SetImage(new System.Windows.Media.Imaging.BitmapImage(new Uri("0.bmp", UriKind.RelativeOrAbsolute)));
    }

    #region IXrefProcess 接口的成员

    /// <summary>
    /// Delegates to the handle overload, so the same rules apply: false only when the handle is not
    /// found in the database.
    /// </summary>
    public bool XClip(HmBlockReference blockReference, HmPoint3D firstPoint, HmPoint3D secondPoint)
    {
        return XClip(blockReference.Handle, firstPoint, secondPoint);
    }

    /// <summary>
    /// 由用户交互创建的块参照裁剪图形
    /// </summary>
    /// <param name="handle">块参照句柄</param>
    /// <param name="firstPoint">裁剪框的第一角点</param>
    /// <param name="secondPoint">裁剪框的第二角点</param>
    /// <returns></returns>
    public bool XClip(long handle, HmPoint3D firstPoint, HmPoint3D secondPoint)
    {
        // The transaction is opened before the handle lookup; returning false disposes it without
        // Commit.
        var db = GetDatabase();
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
            if (!db.TryGetObjectId(new Handle(handle), out ObjectId objId))
            {
                return false;
            }

            var bref = tr.GetObject(objId, OpenMode.ForWrite) as BlockReference;

            // The picked corners are in world coordinates; the inverse block transform maps them
            // into the block definition's own coordinates, where the clip boundary is stored. Only
            // X and Y are kept, giving the two opposite corners of a rectangular boundary.
            Matrix3d trans = bref.BlockTransform;
            Matrix3d rev = trans.Inverse();

            Point2dCollection points = new Point2dCollection();
            Point3d tempFirstPoint = new Point3d(firstPoint.ToArray()).TransformBy(rev);
            points.Add(new Teigha.Geometry.Point2d(tempFirstPoint.X, tempFirstPoint.Y));
            Point3d tempSecondPoint = new Point3d(secondPoint.ToArray()).TransformBy(rev);
            points.Add(new Teigha.Geometry.Point2d(tempSecondPoint.X, tempSecondPoint.Y));

            Vector3d normal;
            double elevation = 0.0;
            // TileMode true means model space is active, so the boundary plane's normal and
            // elevation come from the model-space UCS; otherwise the paper-space UCS values are
            // used. The normal is the cross product of the UCS X and Y axes.
            if (db.TileMode == true)
            {
                normal = db.Ucsxdir.CrossProduct(db.Ucsydir);
                elevation = db.Elevation;
            }
            else
            {
                normal = db.Pucsxdir.CrossProduct(db.Pucsydir);
                elevation = db.Pelevation;
            }

            using (var fil = new SpatialFilter())
            {
                // 1e300 for the front and back clip distances leaves depth effectively unclipped,
                // and the final true enables the filter.
                var def = new SpatialFilterDefinition(points, normal, elevation,
                                                                   1e300, 1e300, true);
                fil.Definition = def;

                string ACAD_FILTER = "ACAD_FILTER";
                string SPATIAL = "SPATIAL";

                // The filter is stored under the reference's extension dictionary at
                // ACAD_FILTER/SPATIAL, the location CAD applications read for clipped block
                // references, so the extension dictionary is created on demand.
                if (bref.ExtensionDictionary == ObjectId.Null)
                {
                    bref.CreateExtensionDictionary();
                }

                DBDictionary extDict = tr.GetObject(bref.ExtensionDictionary, OpenMode.ForWrite) as DBDictionary;
                if (extDict.Contains(ACAD_FILTER) == true)
                {
                    // case where the ACAD_FILTER dictionary exists.
                    DBDictionary filDict = tr.GetObject(extDict.GetAt(ACAD_FILTER), OpenMode.ForWrite) as DBDictionary;
                    // An earlier SPATIAL entry is removed first, so calling XClip again replaces
                    // the clip instead of keeping the old one.
                    if (filDict.Contains(SPATIAL))
                    {
                        filDict.Remove(SPATIAL);
                    }
                    filDict.SetAt(SPATIAL, fil);
                }
                else
                {
                    // case where the ACAD_FILTER dictionary does not exist.
                    using (var defDict = new DBDictionary())
                    {
                        // The new sub-dictionary is added to the extension dictionary and
                        // registered with the transaction before the filter is put in it.
                        extDict.SetAt(ACAD_FILTER, defDict);
                        tr.AddNewlyCreatedDBObject(defDict, true);
                        defDict.SetAt(SPATIAL, fil);
                    }
                }
            }
            // Only this commit makes the new dictionaries and the filter part of the database.
            tr.Commit();
        }
        return true;
    }


    /// <summary>
    /// 插入外参。外参总是在最前面绘制。
    /// </summary>
    /// <param name="i_fileName">外参的绝对路径</param>
    /// <param name="i_blockName">块名</param>
    /// <param name="i_insertPoint">插入点，是UCS坐标</param>
    /// <param name="i_layerName">所处图层的名字。有时候，这个外参在标题块图层可以少去显示。</param>
    public void AttachXRef(string i_fileName, string i_blockName, HmPoint3D i_insertPoint, string i_layerName)
    {
        // A missing file is ignored and the caller gets no signal. When the file exists, an HmXref
        // and an HmBlockReference that both carry i_blockName are added to Xrefs and Entities.
        if (File.Exists(i_fileName))
        {
            var xref = new HmXref(i_blockName);
            xref.FilePath = i_fileName;
            Xrefs.Add(xref);
            HmBlockReference hmblock = new(i_blockName);
            hmblock.Position = i_insertPoint;
            hmblock.Layer = i_layerName;
            this.Entities.Add(hmblock);
        }
    }

    #endregion

    #region ILanriLix 接口的成员

    /// <summary>
    /// 执行CAD清理命令，清理视图图元没有用到的样式，块等图元。
    /// </summary>
    /// <param name="type">可选：All,Block,Dimstyle,Layer,Linetype,Mleaderstyle,Textstyle。如果是All 代表清理所有的不可见样式。</param>
    public void Purge(string type)
    {
        // All six symbol collections are read on every call, but a category is acted on only when
        // type names it. The comparison is case-sensitive, and an unknown type purges nothing,
        // although the transaction is still committed.
        var db = GetDatabase();
        using var tr = db.TransactionManager.StartTransaction();
        var bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
        var lt = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
        var ltt = tr.GetObject(db.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;
        var dimst = tr.GetObject(db.DimStyleTableId, OpenMode.ForRead) as DimStyleTable;
        var mlst = tr.GetObject(db.MLeaderStyleDictionaryId, OpenMode.ForRead) as DBDictionary;
        var tst = tr.GetObject(db.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;
        var blockIdset = new ObjectIdCollection();
        var layerIdset = new ObjectIdCollection();
        var ltypeIdset = new ObjectIdCollection();
        var dimstyleIdset = new ObjectIdCollection();
        var mlstyleIdset = new ObjectIdCollection();
        var tstyleIdset = new ObjectIdCollection();

        // Block records whose names start with '*' are left out, so model space, paper space
        // layouts and anonymous blocks are never candidates.
        foreach (var btid in bt)
        {
            using (var btc = tr.GetObject(btid, OpenMode.ForRead) as BlockTableRecord)
            {
                if (!btc.Name.StartsWith("*"))
                {
                    blockIdset.Add(btid);
                }
            }
        }
        foreach (var ltid in lt)
        {
            layerIdset.Add(ltid);
        }
        foreach (var lttid in ltt)
        {
            ltypeIdset.Add(lttid);
        }
        foreach (var dimstid in dimst)
        {
            dimstyleIdset.Add(dimstid);
        }
        // The multileader style dictionary yields name/id entries, so the id is taken from Value.
        foreach (var mldef in mlst)
        {
            mlstyleIdset.Add(mldef.Value);
        }
        foreach (var tstid in tst)
        {
            tstyleIdset.Add(tstid);
        }
        switch (type)
        {
            case "All":
                {
                    // Database.Purge drops from each collection the ids that are still referenced,
                    // leaving only unused ones, which are then erased. With All, every Purge call
                    // runs before any erasure. An item referenced only by another item erased in
                    // the same call, such as a layer used only inside an unused block, therefore
                    // survives until a later purge.
                    db.Purge(blockIdset);
                    db.Purge(layerIdset);
                    db.Purge(ltypeIdset);
                    db.Purge(dimstyleIdset);
                    db.Purge(mlstyleIdset);
                    db.Purge(tstyleIdset);

                    foreach (ObjectId bitem in blockIdset)
                    {
                        if (tr.GetObject(bitem, OpenMode.ForWrite) is BlockTableRecord btr)
                        {
                            btr.Erase();
                        }
                    }
                    foreach (ObjectId litem in layerIdset)
                    {
                        tr.GetObject(litem, OpenMode.ForWrite).Erase();
                    }
                    foreach (ObjectId lttitem in ltypeIdset)
                    {
                        tr.GetObject(lttitem, OpenMode.ForWrite).Erase();
                    }
                    foreach (ObjectId dimstitem in dimstyleIdset)
                    {
                        tr.GetObject(dimstitem, OpenMode.ForWrite).Erase();
                    }
                    foreach (ObjectId mlsitem in mlstyleIdset)
                    {
                        tr.GetObject(mlsitem, OpenMode.ForWrite).Erase();
                    }
                    foreach (ObjectId tstitem in tstyleIdset)
                    {
                        tr.GetObject(tstitem, OpenMode.ForWrite).Erase();
                    }
                    break;
                }
            case "Block":
                {
                    db.Purge(blockIdset);
                    foreach (ObjectId bitem in blockIdset)
                    {
                        tr.GetObject(bitem, OpenMode.ForWrite).Erase();
                    }
                    break;
                }
            case "Layer":
                {
                    db.Purge(layerIdset);
                    foreach (ObjectId litem in layerIdset)
                    {
                        tr.GetObject(litem, OpenMode.ForWrite).Erase();
                    }
                    break;
                }
            case "Linetype":
                {
                    db.Purge(ltypeIdset);
                    foreach (ObjectId lttitem in ltypeIdset)
                    {
                        tr.GetObject(lttitem, OpenMode.ForWrite).Erase();
                    }
                    break;
                }
            case "Dimstyle":
                {
                    db.Purge(dimstyleIdset);
                    foreach (ObjectId dimstitem in dimstyleIdset)
                    {
                        tr.GetObject(dimstitem, OpenMode.ForWrite).Erase();
                    }
                    break;
                }
            case "Mleaderstyle":
                {
                    db.Purge(mlstyleIdset);
                    foreach (ObjectId mlsitem in mlstyleIdset)
                    {
                        tr.GetObject(mlsitem, OpenMode.ForWrite).Erase();
                    }
                    break;
                }
            case "Textstyle":
                {
                    db.Purge(tstyleIdset);
                    foreach (ObjectId tstitem in tstyleIdset)
                    {
                        tr.GetObject(tstitem, OpenMode.ForWrite).Erase();
                    }
                    break;
                }
        }

        // Erasures take effect only on this commit; an exception in any earlier step disposes the
        // transaction and discards them all.
        tr.Commit();
    }

    /// <summary>
    /// 获取DwgThumbnail 缩略图片。支持的格式：jpg,png,bmp
    /// </summary>
    /// <param name="file">将要保存到的图片路径</param>
    /// <returns>操作是否成功</returns>
    public bool GetThumnail(string file)
    {
        // The extension check is case-insensitive through ToUpper; anything other than .jpg, .png
        // or .bmp, including .jpeg, returns false before any file is written.
        string extention = Path.GetExtension(file).ToUpper();
        if (extention != ".JPG" && extention != ".PNG" && extention != ".BMP")
        {
            return false;
        }

        // ThumbnailBitmap is null when the drawing stores no preview, and false is returned;
        // otherwise the bitmap is disposed after saving.
        using (var bm = database.ThumbnailBitmap)
        {

            if (bm == null)
            {
                return false;
            }
            // BMP goes through the overload without an explicit format, while JPG and PNG name
            // their ImageFormat. The three extensions are mutually exclusive, so exactly one save
            // runs.
            if (extention == ".BMP")
            {
                bm.Save(file);
            }

            if (extention == ".JPG")
            {
                bm.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            else if (extention == ".PNG")
            {
                bm.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            }
        }
        return true;
    }

    /// <summary>
    /// 提取四角的单调轮廓列表
    /// </summary>
    /// <param name="positiveXPath">向X轴正方向延长射线上的轮廓列表，类似XLine无限长</param>
    /// <param name="negativeXPath">向X轴负方向延长射线上的轮廓列表，类似XLine无限长</param>
    /// <param name="positiveYPath">向Y轴正方向延长射线上的轮廓列表，类似XLine无限长</param>
    /// <param name="negativeYPath">向Y轴负方向延长射线上的轮廓列表，类似XLine无限长</param>
    private void ClassifyPathList(HmPoint2D pickPoint, out List<HmPath> positiveXPath, out List<HmPath> negativeXPath, out List<HmPath> positiveYPath, out List<HmPath> negativeYPath)
    {
        // A path joins an X list when its bounding box strictly straddles the horizontal line
        // through pickPoint, and a Y list when it straddles the vertical line; the side depends on
        // the box reaching past the point. With pick (5,5), a box x 6..8, y 0..10 lands only in
        // positiveX, because 5 is not between 6 and 8 and xMin 6 is not below 5. A box x 0..10, y
        // 0..10 lands in all four lists.
        var positiveX = new List<HmPath>();
        var negativeX = new List<HmPath>();
        var positiveY = new List<HmPath>();
        var negativeY = new List<HmPath>();
        // Above 10000 paths the test runs in parallel with each Add guarded by lockObject, so list
        // order is not deterministic; the sequential branch keeps pathList order. Both branches
        // apply identical tests.
        if (pathList.Count > 10000)
        {
            Parallel.ForEach(pathList, (HmPath path) =>
            {
                if (pickPoint.Y < path.Bounds.yMax && pickPoint.Y > path.Bounds.yMin)
                {
                    if (pickPoint.X < path.Bounds.xMax)
                    {
                        lock (lockObject)
                        {
                            positiveX.Add(path);
                        }
                    }
                    if (pickPoint.X > path.Bounds.xMin)
                    {
                        lock (lockObject)
                        {
                            negativeX.Add(path);
                        }
                    }
                }
                if (pickPoint.X < path.Bounds.xMax && pickPoint.X > path.Bounds.xMin)
                {
                    if (pickPoint.Y < path.Bounds.yMax)
                    {
                        lock (lockObject)
                        {
                            positiveY.Add(path);
                        }
                    }
                    if (pickPoint.Y > path.Bounds.yMin)
                    {
                        lock (lockObject)
                        {
                            negativeY.Add(path);
                        }
                    }
                }
            });
        }
        else
        {

            foreach (var path in pathList)
            {
                // Strict comparisons exclude boxes that only touch the line, such as a horizontal
                // path lying exactly at pickPoint.Y.
                if (pickPoint.Y < path.Bounds.yMax && pickPoint.Y > path.Bounds.yMin)
                {
                    if (pickPoint.X < path.Bounds.xMax)
                    {
                        positiveX.Add(path);
                    }
                    if (pickPoint.X > path.Bounds.xMin)
                    {
                        negativeX.Add(path);
                    }
                }
                if (pickPoint.X < path.Bounds.xMax && pickPoint.X > path.Bounds.xMin)
                {
                    if (pickPoint.Y < path.Bounds.yMax)
                    {
                        positiveY.Add(path);
                    }
                    if (pickPoint.Y > path.Bounds.yMin)
                    {
                        negativeY.Add(path);
                    }
                }
            }
        }

        positiveXPath = positiveX;
        negativeXPath = negativeX;
        positiveYPath = positiveY;
        negativeYPath = negativeY;
    }

    /// <summary>
    /// 追踪点到最近轮廓线
    /// </summary>
    /// <param name="pickPoint">被追踪点</param>
    /// <param name="detectInnerLoop">是否检测内环</param>
    /// <returns></returns>
    public IEnumerable<HmPolyline2D> TraceBoundary(HmPoint3D pickPoint, bool detectInnerLoop = true, double tolerance = 1e-6)
    {
        // When Entities changed since the last trace, the quad tree is rebuilt and segments are
        // split at the given tolerance before pathList is classified.
        if (Entities.QTreeDirty)
        {
            Entities.BuildQuadTree(false, true);
            SplitSegment(tolerance);
        }
        var loop = new List<HmPolyline2D>();
        var pointOnModelSpace = pickPoint.ToPoint2D;
        ClassifyPathList(pointOnModelSpace, out var positiveXPath, out var negativeXPath, out var positiveYPath, out var negativeYPath);
        // With no candidate path in any one of the four directions, the point cannot be enclosed
        // on that side, so null is returned without tracing.
        if (positiveXPath.Count == 0 || negativeXPath.Count == 0 || positiveYPath.Count == 0 || negativeYPath.Count == 0)
        {
            return null;
        }

        //选择最快找到边界的射线方向
        KeyValuePair<HmVector2D, List<HmPath>>[] pairs = {
            new KeyValuePair<HmVector2D, List<HmPath>>(HmVector2D.AxisX, positiveXPath),
            new KeyValuePair<HmVector2D, List<HmPath>>(-HmVector2D.AxisX, negativeXPath),
            new KeyValuePair<HmVector2D, List<HmPath>>(HmVector2D.AxisY, positiveYPath),
            new KeyValuePair<HmVector2D, List<HmPath>>(-HmVector2D.AxisY, negativeYPath),
        };
        // The direction with the fewest candidates is chosen to minimise intersection tests. Ties
        // keep the earlier entry in the order +X, -X, +Y, -Y, because the comparison is strict.
        int radiatedPathCount = positiveXPath.Count;
        HmVector2D direction = HmVector2D.AxisX;
        List<HmPath> radiatedPath = positiveXPath;
        for (int i = 1; i < 4; i++)
        {
            var pair = pairs[i];
            if (pair.Value.Count < radiatedPathCount)
            {
                radiatedPathCount = pair.Value.Count;
                radiatedPath = pair.Value;
                direction = pair.Key;
            }
        }

        //在射线上找到交点，构建回路
        var rayCastLine = new HmLine2D(pointOnModelSpace, pointOnModelSpace + direction);
        var pointList = new List<HmPoint2D>();
        var distanceKeyValuePairs = new List<KeyValuePair<double, HmPath>>();
        bool findIntersect = false;
        // Every intersection point of the ray with a candidate's segments is recorded with its
        // distance from the pick point and its owning path, so one path can appear several times.
        for (int i = 0; i < radiatedPath.Count; i++)
        {
            foreach (var segment in radiatedPath[i])
            {
                pointList.Clear();
                if (rayCastLine.IntersectWith(segment.Geometry, ref pointList, true))
                {
                    findIntersect = true;
                    foreach (var p in pointList)
                    {
                        var dist = (rayCastLine.StartPoint - p).Length();
                        distanceKeyValuePairs.Add(new KeyValuePair<double, HmPath>(dist, radiatedPath[i]));
                    }
                }
            }
        }

        //如果没有求得交点，返回空值
        if (!findIntersect)
            return null;

        //根据距离进行排序，按照距离最近的交点构建环
        distanceKeyValuePairs.Sort((p1, p2) => { return p1.Key.CompareTo(p2.Key); });
        // Hits are tried nearest first, and the method returns at the first hit whose traced loop
        // actually contains the point. Farther hits are tried only while nearer ones yield loops
        // that do not contain it.
        foreach (var item in distanceKeyValuePairs)
        {
            var hitPath = item.Value;
            var startVertex = hitPath.StartVertex;
            var path = hitPath;
            // The walk direction is chosen from the pick point and the path's first segment. When
            // IsCCW is false, the path is reversed by switching to OppositePath and its end
            // vertex, so FindLoop starts with the same orientation relative to the point.
            if (!IsCCW(pointOnModelSpace, hitPath[0]))
            {
                startVertex = hitPath.EndVertex;
                path = hitPath.OppositePath;
            }
            // Besides the loop, FindLoop returns the paths it used, the paths it touched and solid
            // objects; the touched paths seed visitedPathList, and the solid objects feed the quad
            // tree for inner-loop detection.
            var outerLoop = FindLoop(startVertex, path, out var loopPath, out var visitedPathList, out var solidObjectList, tolerance);
            if (outerLoop == null)
            {
                //理论上不可能出现交点在轮廓上且没有找到回路的情况
                return null;
            }
            // The cheap bounding-rectangle test runs first; after it, IsInsidePolyline must return
            // exactly 1 for the loop to be accepted.
            if (outerLoop.GetBoundRect.IsInside(pointOnModelSpace) && IsInsidePolyline(outerLoop, pointOnModelSpace) == 1)
            {
                if (outerLoop != null)
                {
                    loop.Add(outerLoop);
                    if (detectInnerLoop)
                    {
                        // The inner search starts from the outer loop and a copy of pathList.
                        // While findClosedLoop is true, candidates must also pass the endpoint
                        // test against the current solid tree.
                        var lastRect = outerLoop;
                        var candidatePahs = new List<HmPath>(pathList);
                        bool findClosedLoop = true;
                        // At most MaxInnerLoopCount passes run; each pass adds one loop, narrows
                        // the candidates, returns, or ends the search.
                        for (int n = 0; n < MaxInnerLoopCount; n++)
                        {
                            // The tree is rebuilt on each pass from the current solidObjectList,
                            // so the endpoint tests refer to the solids chosen on the previous
                            // pass.
                            var tree = new HmQuadTree<HmQuadTreeObject>(solidObjectList)
                            {
                                MinObjectNumberToSplit = 10
                            };
                            tree.BuildTree();
                            var rect = lastRect.GetBoundRect;
                            var innerPathList = new List<HmPath>();
                            HmPath firstPath = null;
                            Parallel.ForEach(candidatePahs, path =>
                            {
                                var pathBound = path.Bounds;
                                // In the first pass a candidate's box must lie strictly inside the
                                // outer rectangle and, while findClosedLoop holds, both endpoints
                                // must test 1. In later passes a box reaching past the rectangle's
                                // right, top or bottom is accepted outright; otherwise both
                                // endpoints must test -1. In both cases visited paths are skipped,
                                // and the accepted candidate with the smallest xMin becomes
                                // firstPath.
                                if (loop.Count == 1)
                                {
                                    //第一次探测的时候比较严格，必须包围整个外轮廓
                                    if (rect.Left < pathBound.xMin &&
                                        rect.Right > pathBound.xMax &&
                                        rect.Top > pathBound.yMax &&
                                        rect.Bottom < pathBound.yMin)
                                    {
                                        if (visitedPathList.Contains(path))
                                            return;
                                        else
                                        {
                                            if (!findClosedLoop ||
                                                IsInsidePolyline(tree, path.StartVertex.Position) == 1 && IsInsidePolyline(tree, path.EndVertex.Position) == 1)
                                            {
                                                lock (lockObject)
                                                {
                                                    if (firstPath == null || pathBound.xMin < firstPath.Bounds.xMin)
                                                    {
                                                        firstPath = path;
                                                    }
                                                    innerPathList.Add(path);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (visitedPathList.Contains(path))
                                        return;
                                    if (rect.Right < pathBound.xMax ||
                                        rect.Top < pathBound.yMax ||
                                        rect.Bottom > pathBound.yMin)
                                    {
                                        lock (lockObject)
                                        {
                                            if (firstPath == null || pathBound.xMin < firstPath.Bounds.xMin)
                                            {
                                                firstPath = path;
                                            }
                                            innerPathList.Add(path);
                                        }
                                    }
                                    else
                                    {
                                        if (!findClosedLoop ||
                                            IsInsidePolyline(tree, path.StartVertex.Position) == -1 && IsInsidePolyline(tree, path.EndVertex.Position) == -1)
                                        {
                                            lock (lockObject)
                                            {
                                                if (firstPath == null || pathBound.xMin < firstPath.Bounds.xMin)
                                                {
                                                    firstPath = path;
                                                }
                                                innerPathList.Add(path);
                                            }
                                        }
                                    }
                                }
                            });
                            // No candidate left means no further inner loop can be traced, so the
                            // loops found so far are returned.
                            if (innerPathList.Count == 0)
                            {
                                break;
                            }

                            //下面2个探测相当于射线法判断点是否位于多段线内
                            //1）先找到水平最左侧的轮廓
                            //2）求它的反路径：以反路径为起点找环
                            //3）如果能找到那么继续，否则退出
                            //4）求反路径 找环
                            //5）如果能找到那么继续，否则退出
                            //6）对比1和4的二个闭合环
                            //   a）如果矩形左右边界线都一样而且外轮廓顶点集没有相交，那么就是内轮廓
                            //   c）else 取二个边界矩形左右边比较近的那个
                            var firstRightPath = firstPath;
                            // The leftmost candidate is traced in both directions, and comparing
                            // the two results decides which side of that path the enclosed region
                            // lies on.
                            var innerLoop = FindLoop(firstRightPath.StartVertex, firstRightPath, out var innerPath, out var innerHitPathList, out var innerObjectLisst, tolerance);

                            var oppositePath = firstRightPath.OppositePath;
                            var leftRayCastResult = FindLoop(oppositePath.StartVertex, oppositePath, out var leftLoopPath, out var leftHitPathList, out var continuedSolidObjectList, tolerance);
                            // When neither direction closes, the touched and used paths become the
                            // visited set. The next pass then searches only this pass's candidates
                            // without the endpoint test. If nothing was touched at all, the search
                            // stops.
                            if (innerLoop == null && leftRayCastResult == null)
                            {
                                visitedPathList = innerHitPathList;
                                visitedPathList.UnionWith(leftHitPathList);
                                visitedPathList.UnionWith(innerPath);
                                visitedPathList.UnionWith(leftLoopPath);
                                if (visitedPathList.Count == 0)
                                    break;
                                findClosedLoop = false;
                                candidatePahs = innerPathList;
                                continue;
                            }
                            // When only one direction closes, the loops found so far are returned
                            // as they stand.
                            if (innerLoop == null && leftRayCastResult != null || innerLoop != null && leftRayCastResult == null)
                            {
                                return loop;
                            }
                            var r = innerLoop.GetBoundRect;
                            var r1 = leftRayCastResult.GetBoundRect;
                            // Rectangles equal within Tolerance_LowLength mean both walks went
                            // round the same region. Identical hit sets accept innerLoop.
                            // Otherwise, a differing edge with both endpoints inside the opposite
                            // walk's solids selects leftRayCastResult, and if there is none
                            // innerLoop is kept.
                            if (System.Math.Abs(r.Left - r1.Left) < Constants.Tolerance_LowLength &&
                                System.Math.Abs(r.Right - r1.Right) < Constants.Tolerance_LowLength &&
                                System.Math.Abs(r.Top - r1.Top) < Constants.Tolerance_LowLength &&
                                System.Math.Abs(r.Bottom - r1.Bottom) < Constants.Tolerance_LowLength)
                            {
                                // differences is a deferred query, evaluated once by Count() and
                                // again by the foreach below.
                                var differences = innerHitPathList.Except(leftHitPathList);
                                visitedPathList = new HashSet<HmPath>(innerHitPathList);
                                visitedPathList.UnionWith(innerPath);
                                visitedPathList.UnionWith(leftLoopPath);
                                if (innerHitPathList.Count == leftHitPathList.Count && differences.Count() == 0)
                                {
                                    loop.Add(innerLoop);
                                    lastRect = innerLoop;
                                    solidObjectList = innerObjectLisst;
                                }
                                else
                                {
                                    var solidTree = new HmQuadTree<HmQuadTreeObject>(continuedSolidObjectList)
                                    {
                                        MinObjectNumberToSplit = 10
                                    };
                                    solidTree.BuildTree();
                                    bool pointOnPath = false;
                                    foreach (var edge in differences)
                                    {
                                        if (IsInsidePolyline(solidTree, edge.StartVertex.Position) == 1 &&
                                            IsInsidePolyline(solidTree, edge.EndVertex.Position) == 1)
                                        {
                                            pointOnPath = true;
                                            break;
                                        }
                                    }
                                    if (pointOnPath)
                                    {
                                        loop.Add(leftRayCastResult);
                                        solidObjectList = innerObjectLisst;
                                    }
                                    else
                                    {
                                        loop.Add(innerLoop);
                                        solidObjectList = continuedSolidObjectList;
                                    }
                                    visitedPathList.UnionWith(leftHitPathList);
                                }
                            }
                            else if (r.Left > r1.Left - Constants.Tolerance_LowLength &&
                                     r.Right < r1.Right + Constants.Tolerance_LowLength &&
                                     r.Top < r1.Top + Constants.Tolerance_LowLength &&
                                     r.Bottom > r1.Bottom - Constants.Tolerance_LowLength)
                            {
                                // When the forward loop's rectangle fits inside the opposite
                                // loop's rectangle, the larger opposite loop is kept, and its
                                // paths seed the next visited set.
                                loop.Add(leftRayCastResult);
                                lastRect = leftRayCastResult;
                                visitedPathList = leftLoopPath;
                                visitedPathList.UnionWith(leftHitPathList);
                                solidObjectList = continuedSolidObjectList;
                            }
                            else
                            {
                                // When neither rectangle contains the other, the forward loop is
                                // kept together with its paths and solids.
                                loop.Add(innerLoop);
                                lastRect = innerLoop;
                                visitedPathList = innerPath;
                                visitedPathList.UnionWith(innerHitPathList);
                                solidObjectList = innerObjectLisst;
                            }
                            // After any accepted loop the endpoint test is switched back on, and
                            // the next pass considers only this pass's candidates.
                            findClosedLoop = true;
                            candidatePahs = innerPathList;
                        }
                    }
                    return loop;
                }
            }
        }

        // Reached when no hit produced a loop that contains the point.
        return null;
    }

    #endregion
}
