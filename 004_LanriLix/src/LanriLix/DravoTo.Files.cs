/*
 * Manages the drawing document behind this service: it creates blank or template-based drawings,
 * opens DWG and DXF files, merges other files in as blocks, saves, and extends or fillets curves.
 * StartNew and FileOpen follow the same setup order: clear the document list, start services if
 * needed, install a fresh HostAppServ, build a Teigha Database, make it the working database, then
 * register this object with HmServiceLocator. FileOpen also fills each wrapper collection from the
 * database unless it runs in viewing mode. HmExtendEntities finds boundary crossings and passes
 * one to HmExtendCurve; HmFilletEntities builds helper lines for GeometryEngine.Fillet and writes
 * the trimmed ends back.
 */
using Teigha.DatabaseServices;
using Teigha.Runtime;
using LanriLix.Entities;
using LanriLix.IService;
using LanriLix.Util;
using HmGeometry;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using Teigha.GraphicsInterface;
using static LanriLix.Util.HatchUtil;
using Point = HmGeometry.HmPoint2D;

namespace LanriLix
{
    public partial class DravoTo : IEditableService, IGBlockList, IDisposable
    {
        /// <summary>
        /// Picks one of two frame settings: displayed but not plotted, or neither plotted nor
        /// displayed. It then stores a new HmRasterVariables in RasterVariables under the fixed key
        /// "RasterVariables".
        /// </summary>
        public void VisibleImageFrame(bool isVisible)
        {
            HmFrameSetting frameSetting;
            if (isVisible)
            {
                frameSetting = HmFrameSetting.Image_frame_not_plotted_but_displayed;
            }
            else
            {
                frameSetting = HmFrameSetting.Image_frame_not_plotted_or_displayed;
            }

            // Each call builds a new HmRasterVariables and sets only ImageFrame, so its other
            // members keep their default values.
            HmRasterVariables rv = new HmRasterVariables();
            rv.ImageFrame = frameSetting;
            RasterVariables.Add("RasterVariables", rv);
        }

        #region New()
        /// <summary>
        /// Resets this service. With NewTypes.Default it gets a new blank in-memory drawing; with
        /// any other type it only becomes the current service again. Once the object is disposed,
        /// the call throws before anything changes.
        /// </summary>
        public void StartNew(NewTypes newType = NewTypes.Default)
        {
            if (isDisposed)
            {
                throw new AccessViolationException("Disposed");
            }

            if (newType == NewTypes.Default)
            {
                DocumentListClear();
            }

            // If a session is already started, it is torn down first. The service count goes down
            // and isStart becomes false, so the next check always calls Start(). Every call to
            // StartNew therefore restarts the services.
            if (isStart == true)
            {
                if (newType == NewTypes.Default)
                {
                    // This runs while FileName and database still refer to the old drawing. The
                    // registration key and the closed input are the old ones, not the ones created
                    // below.
                    HmServiceLocator.RemoveService<IEditableService>(this.FileName);
                    database.CloseInput(true);
                }

                LanriLix.Runtime.Service.ServiceCountMinus();
                isStart = false;
            }

            if (isStart == false)
            {
                Start(); // 사용할 서비스 초기화
            }

            // The order is kept on purpose. Host services go in before the Database is built, and
            // LayoutManager.Current is read only after WorkingDatabase points at the new database.
            if (newType == NewTypes.Default)
            {
                HostApplicationServices.Current = new HostAppServ();
                // The arguments (true, true) ask Teigha to build the default drawing contents and
                // not to attach a document, so tables such as text styles already exist for the
                // block below.
                database = new Database(true, true);
                InitializeDatabase();
                HostApplicationServices.WorkingDatabase = database;
                layoutManager = Teigha.DatabaseServices.LayoutManager.Current;
                isOpened = true;

                #region 한글안깨지게 ㅠㅠ
                // Reads the database's current text style by its id, gives it the Malgun Gothic
                // descriptor and malgun.ttf, then writes it back through TextStyles.Update so the
                // wrapper and the database agree.
                HmTextStyle entity = TextStyleControl.GetTextStyleById(database, database.Textstyle);

                HmFontDescriptor fd = new HmFontDescriptor(false, 129, false, 18, "Malgun Gothic");
                entity.Font = fd;
                entity.FileName = "malgun.ttf";
                TextStyles.Update(entity);
                #endregion

                HmServiceLocator.Register<IEditableService>(this, FileName);
            }
            else
            {
                // For types other than Default, the existing database is kept as it is. This
                // object is only made the current IEditableService for its FileName.
                HmServiceLocator.SetCurrentService<IEditableService>(FileName);
            }
        }
        #endregion

        #region New
        /// <summary>
        /// Starts a drawing from a template. By default the template is
        /// ResourceFile/Templates/setting.dwg under the current directory; a non-empty i_file
        /// replaces it. The template is copied and the copy is opened, so later saves go to the
        /// copy and the template stays unchanged.
        /// </summary>
        public void New(bool i_isAvailableSelection, string i_file = "")
        {
            string tempFile;
            string templatePath = Path.Combine(System.Environment.CurrentDirectory, "ResourceFile", "Templates", "setting.dwg");
            if (i_file != "")
            {
                templatePath = i_file;
            }

            // The GUID makes a new temp path each time. File.Copy, which does not overwrite,
            // therefore never meets an existing file. A missing template makes File.Copy throw
            // before FileOpen runs.
            tempFile = Path.GetTempPath() + Guid.NewGuid().ToString() + ".dwg";
            File.Copy(templatePath, tempFile);

            // The copy is opened with partial load on, viewing mode off and ECS fixing off, so
            // every wrapper collection is loaded from it.
            this.FileOpen(tempFile, true, false, false);
            InitializeDatabase();
        }
        #endregion

        #region Open()
        /// <summary>
        /// Returns false when the user cancels the dialog, or when a given path does not exist
        /// (after showing a message). Otherwise it returns true once FileOpen and
        /// InitializeDatabase have run.
        /// </summary>
        public bool Open(bool i_isAvailableSelection, string i_file = "", bool ViewingMode = false, bool isFixECS = false)
        {
            if(i_file == "")
            {
                // With an empty i_file the user picks a file. The dialog uses DialogFilter, the
                // same filter that SaveAs uses.
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = DialogFilter;
                if (dlg.ShowDialog() == true)
                {
                    FileOpen(dlg.FileName, true, ViewingMode, isFixECS);
                }
                else
                {
                    return false;
                }
            }
            else if(System.IO.File.Exists(i_file))
            {
                FileOpen(i_file, true, ViewingMode, isFixECS);
            }
            else
            {
                MessageBox.Show("Open 하려는 파일 경로가 존재하지 않습니다: " + i_file);
                return false;
            }

            InitializeDatabase();
            return true;
        }
        #endregion

        #region FileOpen
        /// <summary>
        /// Replaces the current database with one read from i_file and registers this service under
        /// the new database's file name. If the object is disposed, it throws; if i_file is empty,
        /// no file is read and the existing database is reinitialized and registered again.
        /// </summary>
        public void FileOpen(string i_file, bool i_isPartialLoad, bool ViewingMode = false, bool isFixECS = false)
        {
            if (isDisposed)
            {
                throw new AccessViolationException("Disposed");
            }

            #region Document List            
            // The document list is cleared on every call, even when i_file is empty.
            DocumentListClear();
                        
            #endregion

            if(i_file != "")
            {
                // The old registration is removed under the old FileName before the database is
                // replaced. After that point FileName would refer to the new file.
                if (isOpened == true) //이미 열린 파일이 있을때
                {
                    if (database != null)
                    {
                        HmServiceLocator.RemoveService<IEditableService>(this.FileName);
                        
                    }
                }

                if (isStart == false)
                {
                    Start();
                }

                // Detaches the working database and the layout manager from the old drawing before
                // a new Database is assigned to the field.
                if (layoutManager != null)
                {
                    HostApplicationServices.WorkingDatabase = null;
                    layoutManager = null;
                }

                HostApplicationServices.Current = new HostAppServ();
                
                string strTmp;
                bool isOpenSuccessed = true;
                // The arguments (false, false) build an empty database with no default contents.
                // Only the read below fills it.
                database = new Database(false, false);
                try
                {
                    // The extension is upper-cased, so ".dwg", ".Dwg" and ".DWG" all match. A file
                    // whose extension is not DWG, LANVINEX or DXF reads nothing into the new
                    // database, and setup still continues.
                    strTmp = Path.GetExtension(i_file);
                    strTmp = strTmp.ToUpper();
                    if (strTmp.EndsWith(".DWG") || strTmp.EndsWith(".LANVINEX"))
                    {
                        // OpenForReadAndAllShare opens the file so other readers and writers are
                        // not locked out. i_isPartialLoad lets the DWG be loaded on demand instead
                        // of all at once.
                        database.ReadDwgFile(i_file, FileOpenMode.OpenForReadAndAllShare, false, null, i_isPartialLoad);
                    }
                    else if (strTmp.EndsWith(".DXF"))
                    {
                        database.DxfIn(i_file, "");
                    }
                }
                catch (System.Exception ex)
                {
                    // On a read error the user sees the file name and exception text, and the
                    // method returns. InitializeDatabase, registration and the collection loads
                    // are skipped, and isOpened keeps its earlier value.
                    System.Windows.MessageBox.Show("파일을 열지 못함. 파일명: " + i_file + "\n에러 메시지: " + ex.Message);
                    isOpenSuccessed = false;
                    return;
                }
                
                if(isOpenSuccessed == true)
                {
                    HostApplicationServices.WorkingDatabase = database;
                    layoutManager = Teigha.DatabaseServices.LayoutManager.Current;
                    this.isOpened = true;
                }
            }
            InitializeDatabase();
            // Registers under database.Filename, the name the database holds, and not under the
            // i_file string.
            HmServiceLocator.Register<IEditableService>(this, database.Filename);

            // Viewing mode opens only the Teigha database and leaves every wrapper collection
            // unloaded. Entities are loaded first and are the only load that receives isFixECS.
            if(ViewingMode == false)
            {
                Entities.LoadDatabase(isFixECS);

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
        }
        #endregion 

        #region MergeFiles
        /// <summary>
        /// Merges each listed drawing into the current one as a new block. When the list is null or
        /// empty, a multi-select dialog supplies the paths; if it is still empty after that, the
        /// method returns.
        /// </summary>
        public void MergeFiles(List<string> i_files, bool isInsert = true)
        {
            if (i_files.IsNullOrEmpty())
            {
                Microsoft.Win32.OpenFileDialog fileopen = new Microsoft.Win32.OpenFileDialog();
                fileopen.Filter = "DWG files|*.dwg|DXF Files|*.dxf|EPSG files|*.epsg|All files|*.*";
                fileopen.Multiselect = true;
                var dialogResult = fileopen.ShowDialog();
                if (dialogResult.GetValueOrDefault() && fileopen.FileNames.Length > 0)
                {
                    foreach (var item in fileopen.FileNames)
                    {
                        if (i_files == null)
                        {
                            i_files = new List<string>();
                        }
                        i_files.Add(item);
                    }
                }
            }

            if (i_files.IsNullOrEmpty())
            {
                return;
            }

            Dictionary<string, int> epsgs = null;
            // Paths ending in "EPSG" are matched without regard to case. They are treated as side
            // files, not drawings, and are excluded from the merge loop below.
            List<string> epsgPaths = i_files.Where(x => x.ToUpper().EndsWith("EPSG")).ToList();
            if (epsgPaths != null && epsgPaths.Count > 0)
            {
                foreach (var path in epsgPaths)
                {
                    if (File.Exists(path))
                    {
                        using (StreamReader reader = new StreamReader(path))
                        {
                            string lineText = reader.ReadLine();
                            if(!string.IsNullOrWhiteSpace(lineText))
                            {
                                if (epsgs == null)
                                {
                                    epsgs = new Dictionary<string, int>();
                                }

                                // The key is the path without its last five characters, so
                                // "C:\maps\area.epsg" is stored as "C:\maps\area". Convert.ToInt32
                                // throws on a first line that is not numeric, and Dictionary.Add
                                // throws if the same EPSG path appears twice.
                                epsgs.Add(path.Substring(0, path.Length - 5), Convert.ToInt32(lineText));
                            }
                        }
                    }
                }
            }

            // Files that do not exist are skipped without a message.
            foreach (string sFilePath in i_files)
            {
                if (System.IO.File.Exists(sFilePath) && !epsgPaths.Contains(sFilePath))
                {
                    // The GUID suffix gives each merged file its own block name, so merging the
                    // same file twice never clashes with an existing block.
                    string sBlockName = string.Format("FRMFIL{0}", Guid.NewGuid());
                    HmBlock block = new HmBlock(sBlockName);
                    block.FilePath = sFilePath;
                    Blocks.Add(block);

                    // With isInsert, a reference to the new block is added and exploded, so the
                    // file's contents land as separate entities. Without it, only the block
                    // definition is added.
                    if (isInsert == true)
                    {
                        HmBlockReference br = new HmBlockReference(sBlockName);
                        Entities.Add(br);
                        br.Explode();
                        Console.WriteLine(sFilePath+" is Merged!");
                    }
                }
            }
        }
        #endregion

        #region Save(), SaveAs()
        /// <summary>
        /// Calls StartUndo(false, false), then writes the database to its own file. For a drawing
        /// made by New, that file is the temp copy, not the template.
        /// </summary>
        public void Save()
        {
            this.StartUndo(false, false);
            this.database.Save();
        }

        public void SaveAs()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // Path.GetFileName returns null for a null path, so "Drawing1" is used only when there
            // is no database. An empty Filename gives an empty name, not "Drawing1".
            saveFileDialog.FileName = System.IO.Path.GetFileName(database?.Filename) ?? "Drawing1";
            saveFileDialog.DefaultExt = ".dwg";
            saveFileDialog.Filter = DravoTo.DialogFilter;

            if (saveFileDialog.ShowDialog() == true)
            {
                // FilterIndex is 1-based. The overload receives FilterIndex % 7 and the raw index:
                // index 3 passes 3 and 3, index 7 passes 0 and 7, and index 8 passes 1 and 8.
                int filenamepos = saveFileDialog.FilterIndex;
                int filenamepos2 = filenamepos % 7;
                SaveAs(
                    saveFileDialog.FileName,
                    filenamepos2,
                    filenamepos
                    );
            }
        }

        public void SaveAs(string i_file)
        {
            FileInfo fileinfo = new FileInfo(i_file);
            // The comparison is case-sensitive. "plan.dxf" takes the (1, 7) branch, while
            // "PLAN.DXF" falls through to (1, 1).
            if (fileinfo.Extension == ".dxf")
            {
                SaveAs(i_file, 1, 7); // open button 프레임이랑 save button 프레임이랑 값이 다릅니다.
            }
            else
            {
                SaveAs(i_file, 1, 1);
            }
        }

        /// <summary>
        /// Fixes the second argument at 1 and passes filterIndex as the third. A call with only a
        /// path binds to SaveAs(string), because C# prefers the overload that leaves no optional
        /// parameter unfilled.
        /// </summary>
        public void SaveAs(string i_file, int filterIndex =1)
        {
            int filenamepos = filterIndex;
            SaveAs(
                i_file,
                1,
                filenamepos
                );
        }
        #endregion

        #region Extend()
        /// <summary>
        /// 도형을 지정된 점까지 연장함
        /// </summary>
        /// <param name="i_geCurve">연장대상 도형</param>
        /// <param name="i_pt">연장할 점</param>
        /// <param name="i_goBackward">역방향 연장여부</param>
        private static void HmExtendCurve(HmGEntity i_geCurve, HmPoint3D i_pt, bool i_goBackward)
        {
            // Moves one end of the curve to i_pt, changing the geometry in place: the start when
            // i_goBackward is true, the end otherwise. Closed polylines, types not listed and the
            // checks that fail below leave the curve unchanged.
            HmGEntityType curveType = i_geCurve.Get_Type();

            if (i_goBackward)
            {
                switch (curveType)
                {
                    case HmGEntityType.Arc2D:
                        #region Arc 2D
                        // ModifyArc receives the new start and the arc's current end point, so the
                        // end stays where it is.
                        HmArc2D pArc2D = i_geCurve as HmArc2D;
                        HmPoint2D ptArcEnd2 = pArc2D.EndPoint;
                        pArc2D.ModifyArc(i_pt.ToPoint2D, ptArcEnd2);
                        #endregion
                        break;
                    case HmGEntityType.Arc3D:
                        #region Arc 3D
                        HmArc3D pArc3D = i_geCurve as HmArc3D;
                        // Angles are measured in the XY projection around the center and fall in
                        // 0..2π. If the new start matches the end to four decimals, the arc would
                        // collapse, so nothing changes.
                        HmPoint2D pArcCenter = pArc3D.Center.ToPoint2D;
                        HmVector2D vector = new HmVector2D(pArcCenter, i_pt.ToPoint2D);
                        double dStartRad = vector.GetRad2PI;

                        vector = new HmVector2D(pArcCenter, pArc3D.EndPoint.ToPoint2D);
                        double dEndRad = vector.GetRad2PI;
                        if (System.Math.Round(dStartRad, 4) == System.Math.Round(dEndRad, 4))
                            break;
                        pArc3D.StartAngle = dStartRad;

                        // A negative difference wraps around the circle. For example, start 5.5
                        // and end 0.5 give -5.0, then 2π - 5.0 ≈ 1.283.
                        double dSweepAngle = dEndRad - dStartRad;
                        if (dSweepAngle < 0)
                            dSweepAngle = System.Math.PI * 2 + dSweepAngle;

                        pArc3D.SweepAngle = dSweepAngle;
                        #endregion
                        break;

                    case HmGEntityType.Line2D:
                        #region Line 2D
                        HmLine2D pLine2D = i_geCurve as HmLine2D;
                        // Unlike the 3D line case, a 2D line gets its start point replaced with no
                        // direction check.
                        pLine2D.StartPoint = i_pt.ToPoint2D;
                        #endregion
                        break;

                    case HmGEntityType.Line3D:
                        #region Line 3D
                        HmLine3D pLine3D = i_geCurve as HmLine3D;
                        // Both vectors start at the midpoint. The start moves only when i_pt lies
                        // in the same direction from the midpoint as the current start, so a point
                        // on the other side is ignored.
                        HmVector3D vStart3 = pLine3D.StartPoint.ToVector - pLine3D.MidPoint.ToVector;
                        HmVector3D vIntersection3 = i_pt.ToVector - pLine3D.MidPoint.ToVector;
                        if (vStart3.Normal != vIntersection3.Normal)
                            break;

                        (i_geCurve as HmLine3D).StartPoint = i_pt;
                        #endregion
                        break;

                    case HmGEntityType.Polyline2D:
                        #region Polyline 2D
                        HmPolyline2D pPline2D = i_geCurve as HmPolyline2D;
                        if (pPline2D.IsClosed)
                        {
                            break;
                        }

                        // A non-zero bulge at index 0 means the first segment is an arc. It is
                        // then refitted through i_pt; otherwise it is handled as a straight line.
                        // GetArc(1) and GetLine(1) fetch the segment that this bulge belongs to.
                        if (Constants.EqualsZero(pPline2D.GetBulge(0)) == false)
                        {
                            // Arc
                            HmArc2D hmArc = pPline2D.GetArc(1);
                            HmPoint2D pArcCenter2D = hmArc.Center;
                            if (hmArc.Bulge < 0) //시계방향으로 start가 바뀜
                            {
                                // In the clockwise case the new point becomes the start angle and
                                // the old start point becomes the end angle. Together with the
                                // wrap below, the sweep stays positive.
                                dStartRad = new HmVector2D(pArcCenter2D, i_pt.ToPoint2D).GetRad2PI;
                                dEndRad = new HmVector2D(pArcCenter2D, hmArc.StartPoint).GetRad2PI;

                                hmArc.StartAngle = dStartRad;
                                dSweepAngle = dEndRad - dStartRad;
                                if (dSweepAngle < 0)
                                    dSweepAngle = System.Math.PI * 2 + dSweepAngle;
                                hmArc.SweepAngle = dSweepAngle;
                                pPline2D.SetPoint(0, i_pt.ToPoint2D);

                                //Arc가 시계방향으로 진행한경우 bulge값이 부호가 바뀜
                                pPline2D.SetBulge(0, -hmArc.Bulge);
                            }
                            else
                            {
                                // Here the old start point stays as the start angle and i_pt
                                // becomes the end angle, so only the sweep grows.
                                dStartRad = new HmVector2D(pArcCenter2D, hmArc.StartPoint).GetRad2PI;
                                dEndRad = new HmVector2D(pArcCenter2D, i_pt.ToPoint2D).GetRad2PI;

                                hmArc.StartAngle = dStartRad;
                                dSweepAngle = dEndRad - dStartRad;
                                if (dSweepAngle < 0)
                                    dSweepAngle = System.Math.PI * 2 + dSweepAngle;
                                hmArc.SweepAngle = dSweepAngle;
                                pPline2D.SetPoint(0, i_pt.ToPoint2D);

                                //Arc가 반시계방향으로 진행한경우 bulge값 기존의 부호유지
                                pPline2D.SetBulge(0, hmArc.Bulge);
                            }

                        }
                        else
                        {
                            //line
                            HmLine2D pLine = pPline2D.GetLine(1);
                            // Both vectors point from the segment's end. Vertex 0 moves only when
                            // the end-to-pick direction matches the end-to-start direction to four
                            // decimals. For a segment from (0,0) to (10,0), a pick at (-5,0)
                            // matches at π.
                            HmVector2D vStart = pLine.StartPoint.ToVector - pLine.EndPoint.ToVector;
                            HmVector2D vIntersection = i_pt.ToPoint2D.ToVector - pLine.EndPoint.ToVector;
                            double tempLine = System.Math.Round(vStart.GetRad2PI, 4);
                            double tempInter = System.Math.Round(vIntersection.GetRad2PI, 4);
                            if (tempLine != tempInter)
                            {
                                break;
                            }

                            pPline2D.SetPoint(0, i_pt.ToPoint2D);
                        }
                        #endregion
                        break;

                    case HmGEntityType.Polyline3D:
                        #region Polyline 3D
                        HmPolyline3D pPline3D = i_geCurve as HmPolyline3D;
                        if (pPline3D.IsClosed == true)
                        {
                            break;
                        }

                        // No direction check is made for 3D polylines; vertex 0 is simply
                        // replaced.
                        pPline3D.SetPoint(0, i_pt);
                        #endregion
                        break;
                }
            }
            else
            {
                switch (curveType)
                {
                    case HmGEntityType.Arc2D:
                        #region Arc 2D
                        HmArc2D pArc2D = i_geCurve as HmArc2D;
                        HmPoint2D ptArcStart = pArc2D.StartPoint;
                        pArc2D.ModifyArc(ptArcStart, i_pt.ToPoint2D);
                        #endregion
                        break;

                    case HmGEntityType.Arc3D:
                        #region Arc 3D
                        // Going forward, only SweepAngle changes, so the start angle stays fixed
                        // and the end moves to i_pt's angle.
                        HmArc3D pArc3D = i_geCurve as HmArc3D;
                        HmPoint2D pArcCenter = pArc3D.Center.ToPoint2D;
                        double dStartRad = new HmVector2D(pArcCenter, pArc3D.StartPoint.ToPoint2D).GetRad2PI;
                        double dEndRad = new HmVector2D(pArcCenter, i_pt.ToPoint2D).GetRad2PI;
                        if (System.Math.Round(dStartRad, 4) == System.Math.Round(dEndRad, 4))
                            break;
                        double dSweepAngle = dEndRad - dStartRad;

                        if (dSweepAngle < 0)
                            dSweepAngle = System.Math.PI * 2 + dSweepAngle;
                        pArc3D.SweepAngle = dSweepAngle;
                        #endregion
                        break;

                    case HmGEntityType.Line2D:
                        #region Line 2D
                        HmLine2D pLine2D = i_geCurve as HmLine2D;
                        // As in the backward case, a 2D line end is replaced without a direction
                        // check.
                        pLine2D.EndPoint = i_pt.ToPoint2D;
                        #endregion
                        break;

                    case HmGEntityType.Line3D:
                        #region Line 3D
                        HmLine3D pLine3D = i_geCurve as HmLine3D;
                        // The same midpoint test as the backward branch, now measured against the
                        // end point.
                        HmVector3D vEnd3 = pLine3D.EndPoint.ToVector - pLine3D.MidPoint.ToVector;
                        HmVector3D vIntersection3 = i_pt.ToVector - pLine3D.MidPoint.ToVector;
                        if (vEnd3.Normal != vIntersection3.Normal)
                            break;

                        (i_geCurve as HmLine3D).EndPoint = i_pt;
                        #endregion
                        break;

                    case HmGEntityType.Polyline2D:
                        #region Polyline 2D
                        HmPolyline2D pPline2D = i_geCurve as HmPolyline2D;
                        if (pPline2D.IsClosed)
                        {
                            break;
                        }

                        // VertexCount - 2 is the bulge index of the last segment, and the vertex
                        // after it is the polyline's end. With 4 vertices, bulge 2 is read,
                        // segment 3 is fetched and vertex 3 moves.
                        int iPickIndex = pPline2D.VertexCount - 2;
                        if (Constants.EqualsZero(pPline2D.GetBulge(iPickIndex)) == false)
                        {
                            // Arc
                            HmArc2D hmArc2D = pPline2D.GetArc(iPickIndex + 1);
                            HmPoint2D pArcCenter2D = hmArc2D.Center;
                            if (hmArc2D.Bulge < 0) //시계방향으로 start가 바뀜
                            {
                                dStartRad = new HmVector2D(pArcCenter2D, i_pt.ToPoint2D).GetRad2PI;
                                dEndRad = new HmVector2D(pArcCenter2D, hmArc2D.StartPoint).GetRad2PI;

                                hmArc2D.StartAngle = dStartRad;
                                dSweepAngle = dEndRad - dStartRad;
                                if (dSweepAngle < 0)
                                    dSweepAngle = System.Math.PI * 2 + dSweepAngle;
                                hmArc2D.SweepAngle = dSweepAngle;
                                pPline2D.SetPoint(iPickIndex + 1, i_pt.ToPoint2D);

                                //Arc가 시계방향으로 진행한경우 bulge값이 부호가 바뀜
                                pPline2D.SetBulge(iPickIndex, -hmArc2D.Bulge);
                            }
                            else
                            {
                                dStartRad = new HmVector2D(pArcCenter2D, hmArc2D.StartPoint).GetRad2PI;
                                dEndRad = new HmVector2D(pArcCenter2D, i_pt.ToPoint2D).GetRad2PI;

                                hmArc2D.StartAngle = dStartRad;
                                dSweepAngle = dEndRad - dStartRad;
                                if (dSweepAngle < 0)
                                    dSweepAngle = System.Math.PI * 2 + dSweepAngle;
                                hmArc2D.SweepAngle = dSweepAngle;
                                pPline2D.SetPoint(iPickIndex + 1, i_pt.ToPoint2D);

                                //Arc가 반시계방향으로 진행한경우 bulge값 기존의 부호유지
                                pPline2D.SetBulge(iPickIndex, hmArc2D.Bulge);
                            }
                        }
                        else
                        {
                            HmLine2D pLine = pPline2D.GetLine(iPickIndex + 1);
                            // The check mirrors the backward line case, measured from the last
                            // segment's start. Vertex VertexCount - 1 moves only when i_pt lies
                            // along the segment's direction.
                            HmVector2D vEnd = pLine.EndPoint.ToVector - pLine.StartPoint.ToVector;
                            HmVector2D vIntersection = i_pt.ToPoint2D.ToVector - pLine.StartPoint.ToVector;
                            if (System.Math.Round(vEnd.GetRad2PI, 4) != System.Math.Round(vIntersection.GetRad2PI, 4))
                            {
                                break;
                            }

                            pPline2D.SetPoint(iPickIndex + 1, i_pt.ToPoint2D);
                        }
                        #endregion
                        break;

                    case HmGEntityType.Polyline3D:
                        #region Polyline 3D
                        HmPolyline3D pPline3D = i_geCurve as HmPolyline3D;
                        if (pPline3D.IsClosed == true)
                        {
                            break;
                        }

                        // The last vertex is replaced without a direction check.
                        pPline3D.SetPoint(pPline3D.VertexCount - 1, i_pt);
                        #endregion
                        break;
                }
            }
        }
        #region Real Extend Algorithm
        /// <summary>
        /// 지정된 엔티티이후의 연장 부분에 가장 가까운 교차점을 찾음
        /// </summary>
        private bool HmExtendEntities(IEnumerable i_hostEnts, IEnumerable i_bndEnts, IEnumerable<HmPoint3D> i_pickPts)
        {
            // Pairs each host entity with the next pick point in order. If the picks run out, it
            // throws; extra picks are ignored. It returns false if any write-back fails but still
            // processes the rest.
            bool _ret = true;
            var pickIter = i_pickPts.GetEnumerator();
            // Reset is called before use. Enumerators from C# iterator methods do not support
            // Reset, so i_pickPts must come from a collection such as a List or an array.
            pickIter.Reset();
            foreach (LanriLix.Entities.HmEntity hostEnt in i_hostEnts)
            {
                if (!pickIter.MoveNext())
                {
                    throw new InvalidOperationException("연장할 엔티티 갯수와 선택점의 갯수가 일치하지 않음");
                }

                HmPoint3D pickSel = pickIter.Current;

                // Circles, rectangles and closed polylines have no free end and are skipped. Their
                // pick point is still used up, so later hosts stay paired with the right picks.
                if (hostEnt is LanriLix.Entities.HmCircle
                    || hostEnt is LanriLix.Entities.HmRect)
                {
                    continue;
                }

                if (hostEnt is LanriLix.Entities.HmPolyline
                    && (hostEnt as LanriLix.Entities.HmPolyline).Closed == true)
                {
                    continue;
                }

                if (hostEnt is LanriLix.Entities.Hm2DPolyline
                    && (hostEnt as LanriLix.Entities.Hm2DPolyline).Closed == true)
                {
                    continue;
                }

                if (hostEnt is LanriLix.Entities.Hm3DPolyline
                    && (hostEnt as LanriLix.Entities.Hm3DPolyline).Closed == true)
                {
                    continue;
                }

                List<HmPoint3D> hmIntPts = null;
                HmGEntity hostGe = hostEnt.Geometry;
                HmPointComparer ptComp = new HmPointComparer(hostGe);
                // Half the end parameter is the midpoint in parameter space. A pick whose
                // parameter lies below it selects the start end. For example, end parameter 10 and
                // pick parameter 3 give IsStart2 true.
                double param = GetEndParameter(hostGe) / 2;

                // bnd가 여러개일 경우(HT와 V가 교차하는 경우) 이번 파라미터값 검색
                double hostInt_param = -1;
                GeometryEngine.ParameterToStart(pickSel.ToPoint2D, hostGe, ref hostInt_param);
                bool IsStart2 = hostInt_param < param;

                foreach (LanriLix.Entities.HmEntity bndEnt in i_bndEnts)
                {
                    HmGEntity bndGe = bndEnt.Geometry;
                    // The true call returns crossings with the host taken as extended. Removing
                    // the ones returned by the false call leaves only points on the extended part.
                    List<HmPoint3D> intPts = HmGetIntersectionPoints(hostGe, bndGe, true);

                    // 겹치는 교점 삭제
                    List<HmPoint3D> outlist = HmGetIntersectionPoints(hostGe, bndGe, false);
                    if (outlist != null)
                    {
                        HashSet<HmPoint3D> hash = new HashSet<HmPoint3D>(outlist);
                        intPts.RemoveAll(item => hash.Contains(item));
                    }

                    // Crossings from every boundary are merged into one list kept sorted by
                    // ptComp. A point that BinarySearch already finds (index >= 0) is not inserted
                    // twice.
                    if (intPts != null && intPts.Count > 0)
                    {
                        if (hmIntPts == null)
                        {
                            hmIntPts = new List<HmPoint3D>();

                        }
                        foreach (HmPoint3D intPt in intPts)
                        {
                            int index = hmIntPts.BinarySearch(intPt, ptComp);
                            if (index < 0)
                            {
                                hmIntPts.Insert(~index, intPt);
                            }
                        }
                    }
                }

                if (hmIntPts != null && hmIntPts.Count > 0)
                {
                    // 바로 위 항목 찾기
                    int index = hmIntPts.BinarySearch(pickSel, ptComp);
                    if (index < 0)
                    {
                        index = ~index;
                    }

                    if (IsStart2)
                    {
                        if (index > 0)
                        {
                            index--;
                        }
                    }
                    else
                    {
                        if (index >= hmIntPts.Count)
                        {
                            index--;
                        }
                    }

                    HmPoint3D extPt = hmIntPts[index];
                    HmExtendCurve(hostGe, extPt, IsStart2);

                    // Writes the changed geometry back to the stored entity. A failed update only
                    // sets the result to false.
                    if (HmEntityExt.Update(hostEnt, false) == false)
                    {
                        _ret = false;
                    }
                }
            }

            return _ret;
        }
        #endregion
        #endregion

        #region HmFilletEntities
        /// <summary>
        /// 2개의 엔티티간 필렛을 수행함
        /// </summary>
        /// <param name="i_hostEnts">필렛을 수행할 Host 엔티티</param>
        /// <param name="i_guestEnts">필렛을 수행할 Guest 엔티티</param>
        /// <param name="i_hostPickPts">필렛을 수행할 Host 엔티티의 Picking Point</param>
        /// <param name="i_guestPickPts">필렛을 수행할 Guest 엔티티의 Picking Point</param>
        /// <param name="i_radius">Fillet 반경</param>
        /// <param name="i_adjustHostLen">Host 엔티티의 연장여부</param>
        /// <param name="i_adjustGuestLen">Guest 엔티티의 연장여부</param>
        /// <param name="o_resEnts">Fillet결과로 생성된 Arc 목록</param>
        /// <returns>수행결과</returns>
        private bool HmFilletEntities(IEnumerable i_hostEnts, IEnumerable i_guestEnts,
            IEnumerable<HmPoint3D> i_hostPickPts, IEnumerable<HmPoint3D> i_guestPickPts,
            double i_radius, bool i_adjustHostLen, bool i_adjustGuestLen,
            out IEnumerable o_resEnts)
        {
            // Fillets host and guest entities pair by pair and stops at the shorter list. Arcs
            // made for each processed pair are returned in o_resEnts and also added to Entities;
            // o_resEnts stays null when no pair qualifies.
            bool _ret = true;
            o_resEnts = null;

            IEnumerator[] iters = new IEnumerator[2]
            {
                i_hostEnts.GetEnumerator(),
                i_guestEnts.GetEnumerator()
            };

            IEnumerator[] pickIters = new IEnumerator[2];

            if (i_hostPickPts != null)
            {
                pickIters[0] = i_hostPickPts.GetEnumerator();
            }
            if (i_guestPickPts != null)
            {
                pickIters[1] = i_guestPickPts.GetEnumerator();
            }

            foreach (var iter in iters)
            {
                iter.Reset();
            }

            while (iters[0].MoveNext() && iters[1].MoveNext())
            {
                LanriLix.Entities.HmEntity[] hmEnts = new LanriLix.Entities.HmEntity[2]
                {
                    (LanriLix.Entities.HmEntity)iters[0].Current,
                    (LanriLix.Entities.HmEntity)iters[1].Current
                };

                HmPoint3D[] pickPts = new HmPoint3D[2];
                // Pick points are optional on either side. A missing one leaves IsStart false for
                // that entity. Picks are read before the type check, so skipped pairs still use up
                // their picks.
                if (pickIters != null)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        if (pickIters[i] != null && pickIters[i].MoveNext())
                        {
                            pickPts[i] = pickIters[i].Current as HmPoint3D;
                        }
                    }
                }

                // Only HmLine and HmPolyline entities are filleted. Any other type skips the whole
                // pair.
                if ((hmEnts[0] is LanriLix.Entities.HmLine
                        || hmEnts[0] is LanriLix.Entities.HmPolyline)
                    == false)
                {
                    continue;
                }

                if ((hmEnts[1] is LanriLix.Entities.HmLine
                        || hmEnts[1] is LanriLix.Entities.HmPolyline)
                    == false)
                {
                    continue;
                }

                HmGEntity[] hmGes = new HmGEntity[2]
                {
                    hmEnts[0].Geometry,
                    hmEnts[1].Geometry
                };

                bool[] IsStart = new bool[2];
                HmPoint2D[] startPts = new HmPoint2D[2];
                HmPoint2D[] excPts = new HmPoint2D[2];

                for (int i = 0; i < 2; i++)
                {
                    if (pickPts[i] != null)
                    {
                        double param = GetEndParameter(hmGes[i]) / 2;
                        double param2 = -1;
                        GeometryEngine.ParameterToStart(pickPts[i].ToPoint2D, hmGes[i], ref param2);

                        if (i == 0)
                        {
                            // The host's flag is true when the pick lies near its start, and the
                            // guest's when the pick lies near its end. Because the two tests are
                            // opposite, both helper lines below face the same way around the
                            // corner.
                            IsStart[i] = param2 < param;
                        }
                        else
                        {
                            IsStart[i] = param2 > param;
                        }
                    }

                    HmGEntityType Get_Type = hmGes[i].Get_Type();
                    switch (Get_Type)
                    {
                        case HmGEntityType.Polyline2D:
                            HmPolyline2D pPline = hmGes[i] as HmPolyline2D;
                            // iSize is the last segment index. With 5 vertices it is 4. Index 1
                            // selects the first segment and iSize the last, chosen by which end
                            // the pick selected.
                            int iSize = pPline.VertexCount - 1;
                            if (IsStart[i] == true)
                            {
                                int iTest = (i == 0) ? 1 : iSize;
                                startPts[i] = pPline.GetLine(iTest).EndPoint;
                                excPts[i] = pPline.GetLine(iTest).StartPoint;
                            }
                            else
                            {
                                int iTest = (i == 0) ? iSize : 1;
                                startPts[i] = pPline.GetLine(iTest).StartPoint;
                                excPts[i] = pPline.GetLine(iTest).EndPoint;
                            }
                            break;

                        case HmGEntityType.Line3D:
                            startPts[i] = IsStart[i] ? (hmGes[i] as HmLine3D).EndPoint.ToPoint2D :
                                                        (hmGes[i] as HmLine3D).StartPoint.ToPoint2D;
                            excPts[i] = IsStart[i] ? (hmGes[i] as HmLine3D).StartPoint.ToPoint2D :
                                                            (hmGes[i] as HmLine3D).EndPoint.ToPoint2D;
                            break;

                        case HmGEntityType.Line2D:
                            startPts[i] = IsStart[i] ? (hmGes[i] as HmLine2D).EndPoint :
                                                        (hmGes[i] as HmLine2D).StartPoint;
                            excPts[i] = IsStart[i] ? (hmGes[i] as HmLine2D).StartPoint :
                                                            (hmGes[i] as HmLine2D).EndPoint;
                            break;
                    }
                }

                // The host's helper line runs from its far point to the corner end, and the
                // guest's from the corner end outward. Fillet fills hmArc and may move these
                // lines' ends; a false result sets the return value to false.
                HmArc2D hmArc = new HmArc2D();
                HmLine2D hmLine1 = new HmLine2D(startPts[0], excPts[0]);
                HmLine2D hmLine2 = new HmLine2D(startPts[1], excPts[1]);
                if (GeometryEngine.Fillet(hmLine1, hmLine2, i_radius, false, false,
                                        i_adjustHostLen, i_adjustGuestLen,
                                        ref hmArc) == false)
                {
                    _ret = false;
                }

                HmPoint2D[] srcPts = new HmPoint2D[2] { hmLine1.StartPoint, hmLine2.StartPoint };
                HmPoint2D[] dstPts = new HmPoint2D[2] { hmLine1.EndPoint, hmLine2.EndPoint };

                for (int i = 0; i < 2; i++)
                {
                    if (((i == 0 && i_adjustHostLen)
                        || (i == 1 && i_adjustGuestLen)) == false)
                    {
                        continue;
                    }

                    // The host's trimmed corner point is its helper line's end and the guest's is
                    // its start. This follows the orientation set up above.
                    HmPoint2D modPt = i == 0 ? dstPts[i] : srcPts[i];
                    switch (hmEnts[i].Geometry.Get_Type())
                    {
                        case HmGEntityType.Line3D:
                            HmLine3D line3 = hmEnts[i].Geometry as HmLine3D;
                            // The XOR turns the helper-line orientation back into the real end.
                            // For example, a host with IsStart false (pick near the end) gets its
                            // EndPoint moved, as does a guest with IsStart true.
                            if ((i == 0 ^ IsStart[i]) == true)
                            {
                                line3.EndPoint = modPt.ToPoint3D;
                            }
                            else
                            {
                                line3.StartPoint = modPt.ToPoint3D;
                            }
                            break;

                        case HmGEntityType.Line2D:
                            HmLine2D line2 = hmEnts[i].Geometry as HmLine2D;
                            if ((i == 0 ^ IsStart[i]) == true)
                            {
                                line2.EndPoint = modPt;
                            }
                            else
                            {
                                line2.StartPoint = modPt;
                            }
                            break;

                        case HmGEntityType.Polyline2D:
                            HmPolyline2D poly2 = hmEnts[i].Geometry as HmPolyline2D;
                            if ((i == 0 ^ IsStart[i]) == true)
                            {
                                // Polylines change only their last vertex or vertex 0, whichever
                                // is the picked end.
                                poly2.SetPoint(poly2.VertexCount - 1, modPt);
                            }
                            else
                            {
                                poly2.SetPoint(0, modPt);
                            }
                            break;

                        default:
                            // Geometry types not handled above throw here, but only when that side
                            // was asked to be adjusted.
                            throw new InvalidOperationException();
                    }

                    Entities.Update(hmEnts[i]);
                }

                // Arcs are gathered first and added to Entities in one AddRange after the loop.
                if (o_resEnts == null)
                {
                    o_resEnts = new List<LanriLix.Entities.HmEntity>();
                }

                (o_resEnts as List<LanriLix.Entities.HmEntity>).Add(new LanriLix.Entities.HmArc(hmArc));
            }

            if (o_resEnts != null)
            {
                var acEnts = o_resEnts as List<LanriLix.Entities.HmEntity>;
                if (acEnts.Count > 0)
                {
                    Entities.AddRange(acEnts);
                }
            }

            return _ret;
        }
        #endregion

    }
}
