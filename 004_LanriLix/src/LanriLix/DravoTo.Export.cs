/*
 * Saves the wrapped CAD database to DWG or DXF, renders it to a raster image through a bitmap
 * graphics device, and adjusts the active view's zoom and orientation. Each ExportImage overload
 * fills an ExportBitmapParams and hands it to ExportBitmap. ExportBitmap builds a device over the
 * database, then sizes and aims its first view. It renders to a file and maps the pixel corners
 * back to world coordinates with EyeToWorld, so it can report the area captured. SaveAs keeps the
 * service registry and each HmEntity's document file name in step with the save, and the two
 * comparers order points by their parameter along a curve.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using RENNEREN.Adapter;
using LanriLix.Entities;
using LanriLix.Enums;
using LanriLix.EProgress;
using LanriLix.IService;
using LanriLix.Lib;
using HmGeometry;
using Teigha.DatabaseServices;
using Teigha.Export_Import;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using Teigha.Runtime;
using DxfFiler = Teigha.DatabaseServices.DxfFiler;
using Dictionary = Teigha.Runtime.Dictionary;
using int16_t = System.Int16;
using int32_t = System.Int32;
using int64_t = System.Int64;
using View = Teigha.GraphicsSystem.View;

namespace LanriLix
{
    /// <summary>
    ///  CAD file object wrapping the TD kit.
    /// </summary>
    public partial class DravoTo : IEditableService
    {
        /// <summary>
        /// Process-wide settings reached only through Instance; the Lazy wrapper builds the single
        /// object on first access, and in its default mode builds it once even when threads race.
        /// </summary>
        public sealed class Options
        {
            private static readonly Lazy<Options> lazy = new Lazy<Options>(()=>new Options());
            public static Options Instance => lazy.Value;

            /// <summary>
            /// Defaults are angles in radians and a snap mask that combines end, mid, centre,
            /// quadrant, intersection, perpendicular, tangent and nearest modes.
            /// </summary>
            private Options()
            {
                AngleMode = AngleMode.Radian;
                hmOsnapMode = HmObjectSnapModes.HmOsModeEnd | HmObjectSnapModes.HmOsModeMid | HmObjectSnapModes.HmOsModeCen | HmObjectSnapModes.HmOsModeQuad | HmObjectSnapModes.HmOsModeInt | HmObjectSnapModes.HmOsModePerp | HmObjectSnapModes.HmOsModeTan | HmObjectSnapModes.HmOsModeNear;
            }

            public AngleMode AngleMode { get; set; }
            internal Dictionary<String, int64_t> LayerMap;

            public HmObjectSnapModes hmOsnapMode { get; set; }
            internal string TemplatePath { get; set; } = null;
        }

        /// <summary>
        /// Writes the database to i_file, and does nothing when database is null. i_version 0 to 5
        /// maps to the fixed DwgVersion values below, and any other value keeps DwgVersion.Current.
        /// </summary>
        private void SaveAs(string i_file,int i_version = 1, int i_filterIndex = 1)
        {
            if (database != null)
            {
                DwgVersion dwgVer = DwgVersion.Current;
                if (i_version == 0)
                {
                    dwgVer = DwgVersion.AC1009;
                }
                else if (i_version == 1)
                {
                    dwgVer = DwgVersion.AC1024;
                }
                else if (i_version == 2)
                {
                    dwgVer = DwgVersion.AC1021;
                }
                else if (i_version == 3)
                {
                    dwgVer = DwgVersion.AC1018;
                }
                else if (i_version == 4)
                {
                    dwgVer = DwgVersion.AC1015;
                }
                else if (i_version == 5)
                {
                    dwgVer = DwgVersion.AC1014;
                }

                // The service is removed under the name read before saving and registered again
                // under the name read after, so the registry key follows FileName even if the save
                // changes it.
                HmServiceLocator.RemoveService<IEditableService>(this.FileName);
                // Buckets the filter index: 0 to 6 give 0 and save as DWG, while 7 and up write
                // DXF. For example, 13 / 7.0 truncates to 1, which gives DXF, and -1 gives -0.14,
                // which truncates to zero and saves as DWG.
                if (Math.Truncate(i_filterIndex / 7.0) == 0)
                {
                    database.SaveAs(i_file, dwgVer);
                }
                else
                {
                    database.DxfOut(i_file, 16, dwgVer);
                }

                HmServiceLocator.Register<IEditableService>(this, this.FileName);

                // HmGeometry의 좌표를 새로운 파일명으로 변경해줌.
                foreach (object entity in this.Entities)
                {
                    HmEntity hm = entity as HmEntity;
                    if (hm != null)
                    {
                        hm.HmDocFileName = this.FileName;
                    }
                }


                // The extra Lanvinex save is chosen by the target path's extension, ignoring case,
                // and runs after the DWG or DXF write.
                if (i_file.EndsWith(".lanvinex", StringComparison.OrdinalIgnoreCase))
                {
                    LANVINEX.Save(database);
                }
            }
        }


        /// <summary>
        /// Input bundle for ExportBitmap. The parameterless constructor runs only with an explicit
        /// new. default(ExportBitmapParams) leaves every field zero or null, which ExportBitmap
        /// absorbs by clamping bit depth to at least 1 and size to at least 32 pixels.
        /// </summary>
        internal struct ExportBitmapParams
        {
            public string FileName;
            public int BitPerPixel;

            public int Width;
            public int Height;

            public Color BackgroundColor;

            public bool PlotGeneration;

            /// <summary>
            /// ViewBounds, when set with positive width and height, takes precedence over ZoomFit;
            /// with neither, the layout's view is rendered as it was set up.
            /// </summary>
            public bool ZoomFit;

            public HmGeometry.HmBounds3D ViewBounds;

            public bool UseViewBoundAspectRatio;

            public ExportBitmapParams()
            {
                FileName = null;
                BackgroundColor = default;
                ZoomFit = false;
                ViewBounds = null;
                UseViewBoundAspectRatio = false;

                BitPerPixel = 24;
                Width = 32;
                Height = 32;
                PlotGeneration = true;
            }
        }

        /// <summary>
        /// Renders the database to expParams.FileName and reports the world rectangle the image
        /// covers. It returns false with a null bound only when the bitmap module cannot be loaded.
        /// The using blocks dispose the module, device, context and layout helper on every exit.
        /// </summary>
        internal bool ExportBitmap(in ExportBitmapParams expParams, out HmGeometry.HmBounds3D capturedBound)
        {
            using(var mod = Teigha.Runtime.SystemObjects.DynamicLinker.LoadModule("WinBitmap.txv", false, true) as GsModule)
            {
                if (mod == null)
                {
                    capturedBound = null;
                    return false;
                }

                using (Device bitmapDevice = mod.CreateBitmapDevice())
                {
                    using (Dictionary dict = bitmapDevice.Properties)
                    {
                        dict.AtPut("BitPerPixel", new RxVariant(Math.Max(expParams.BitPerPixel, 1)));
                    }

                    using (ContextForDbDatabase context = new ContextForDbDatabase(GetDatabase()))
                    {
                        using (LayoutHelperDevice helperDevice = LayoutHelperDevice.SetupActiveLayoutViews(bitmapDevice, context))
                        {
                            // Sizes below 32 are raised to 32, so even a zero width and height
                            // yield a 32 by 32 image.
                            int nWidth = Math.Max(expParams.Width, 32);
                            int nHeight = Math.Max(expParams.Height, 32);

                            // 도큐먼트 종횡비에 따라 가로세로 조정
                            if(expParams.UseViewBoundAspectRatio && this.GetBounds(out var viewBounds) && viewBounds.Width > 0)
                            {
                                // Uses the document's bounds, not ViewBounds, and discards the
                                // caller's Height. Example: width 800 and bounds 200 wide by 100
                                // high give ratio 0.5 and a height of 400; a very flat drawing
                                // still gets at least 32 rows.
                                double ratio = viewBounds.Height / viewBounds.Width;
                                nHeight = Math.Max(  (int)(nWidth * ratio), 32 );
                            }


                            // The corner pixels converted at the end use these same nWidth and
                            // nHeight values, so the reported bound matches the rendered image.
                            helperDevice.OnSize(new Rectangle(0, 0, nWidth, nHeight));

                            // ViewMatrix 설정.
                            if (expParams.ViewBounds != null && expParams.ViewBounds.Width > 0 && expParams.ViewBounds.Height > 0)
                            {
                                using (View view = helperDevice.ViewAt(0))
                                {
                                    // Both points sit on the bounds' centre and differ only in Z.
                                    // The view therefore looks straight along the Z axis at that
                                    // centre, with a field exactly as wide and high as the bounds.
                                    var minPoint = new Point3d(expParams.ViewBounds.Center.X, expParams.ViewBounds.Center.Y, 1);
                                    var maxPoint = new Point3d(expParams.ViewBounds.Center.X, expParams.ViewBounds.Center.Y, 0);
                                    var up = Vector3d.YAxis;
                                    var fieldWidth = expParams.ViewBounds.Width;
                                    var fieldHeigth = expParams.ViewBounds.Height;

                                    view.SetView(minPoint, maxPoint, up, fieldWidth, fieldHeigth);
                                }
                            }
                            else if (expParams.ZoomFit)
                            {
                                using (View view = helperDevice.ViewAt(0))
                                {
                                    using (AbstractViewPE abstractViewPE = new AbstractViewPE(view))
                                    {
                                        using (BoundBlock3d boundBlock = new BoundBlock3d())
                                        {
                                            // Zooms only when extents could be computed; otherwise
                                            // the view stays as it was.
                                            if (abstractViewPE.GetViewExtents(boundBlock))
                                            {
                                                abstractViewPE.ZoomExtents(boundBlock);
                                            }
                                        }
                                    }
                                }
                            }

                            context.SetPlotGeneration(expParams.PlotGeneration);
                            context.PaletteBackground = expParams.BackgroundColor;

                            // 배경 : 투명
                            if (expParams.BackgroundColor == Color.Transparent)
                            {
                                // The drawing is rendered over this replacement colour, and
                                // MakeTransparent then clears the matching pixels in the copy
                                // saved to FileName.
                                var replaceColor = Color.FromArgb(0, 254, 1, 254);

                                helperDevice.BackgroundColor = replaceColor;
                                helperDevice.SetLogicalPalette(Device.LightPalette);
                                helperDevice.Update();

                                // The GUID makes the intermediate bitmap name unique per call; the
                                // path is relative, so it resolves against the current directory.
                                var tempFileName = "ToMakeTrans" + Guid.NewGuid() + ".bmp";
                                Export_Import.ExportBitmap(helperDevice, tempFileName);

                                using (Bitmap bitmap = new Bitmap(tempFileName))
                                {
                                    bitmap.MakeTransparent(replaceColor);
                                    bitmap.Save(expParams.FileName);
                                }
                            }
                            else
                            {
                                helperDevice.BackgroundColor = expParams.BackgroundColor;

                                // The background counts as dark only when all three channels are
                                // below 128. (30, 30, 30) picks the dark palette, while (200, 0,
                                // 0) picks the light one because its red channel is 128 or more.
                                bool IsDarkBackGround = helperDevice.BackgroundColor.R < 128 && helperDevice.BackgroundColor.G < 128 && helperDevice.BackgroundColor.B < 128;

                                helperDevice.SetLogicalPalette(IsDarkBackGround ? Device.DarkPalette : Device.LightPalette);

                                helperDevice.Update();
                                Export_Import.ExportBitmap(helperDevice, expParams.FileName);
                            }

                            // Two opposite corners of the rendered pixel rectangle are mapped to
                            // world coordinates, giving the area shown after any aiming or zoom
                            // above.
                            var leftTop     = EyeToWorld(helperDevice, 0, nHeight);
                            var rightBottom = EyeToWorld(helperDevice, nWidth, 0);

                            capturedBound = new HmGeometry.HmBounds3D(new HmGeometry.HmPoint3D(leftTop.ToArray()),
                                                                         new HmGeometry.HmPoint3D(rightBottom.ToArray()));
                            return true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Renders the current view with no change to it, and plot generation is off by default;
        /// the success flag and the captured bound are discarded.
        /// </summary>
        public void ExportImage(string fileName, Color bgColor, int width, int height, int bitPerPixel = 24, bool plotGenerate = false)
        {
            var expParam = new ExportBitmapParams()
            {
                FileName = fileName,
                BitPerPixel = bitPerPixel,
                Width = width,
                Height = height,
                BackgroundColor = bgColor,
                PlotGeneration = plotGenerate,
                ZoomFit = false,
                ViewBounds = null,
                UseViewBoundAspectRatio = false
            };
            ExportBitmap(in expParam, out var captureBound);
        }

        public HmBounds3D ExportImage(string fileName, Color bgColor, int width, int height, bool keepAspectRatio, HmBounds3D viewBounds = null)
        {
            var expParam = new ExportBitmapParams()
            {
                FileName = fileName,
                BitPerPixel = 24,
                Width = width,
                Height = height,
                BackgroundColor = bgColor,
                PlotGeneration = true,
                ZoomFit = false,
                ViewBounds = viewBounds,
                UseViewBoundAspectRatio = keepAspectRatio
            };

            // A failed export returns a newly constructed HmBounds3D instead of null.
            if (ExportBitmap(in expParam, out var captureBound) == false)
                return new HmBounds3D();

            return captureBound;
        }

        /// <summary>
        /// Same as the overload above, except that it may zoom to the drawing's extents instead of
        /// aiming at given bounds.
        /// </summary>
        public HmBounds3D ExportImage(string fileName, Color bgColor, int width, int height, bool keepAspectRatio, bool zoomFit)
        {
            var expParam = new ExportBitmapParams()
            {
                FileName = fileName,
                BitPerPixel = 24,
                Width = width,
                Height = height,
                BackgroundColor = bgColor,
                PlotGeneration = true,
                ZoomFit = zoomFit,
                ViewBounds = null,
                UseViewBoundAspectRatio = keepAspectRatio
            };

            if (ExportBitmap(in expParam, out var captureBound) == false)
                return new HmBounds3D();

            return captureBound;
        }

        /// <summary>
        /// Converts a device pixel to world coordinates using only the device's first view. The
        /// inverse of screen times projection takes the pixel to eye space, and the view's
        /// eye-to-world transform finishes the mapping.
        /// </summary>
        public static Point3d EyeToWorld(LayoutHelperDevice i_device, int i_x, int i_y)
        {
            using (var view = i_device.ViewAt(0))
            {
                Point3d pt = new Point3d(i_x, i_y, 0);

                pt = pt.TransformBy((view.ScreenMatrix * view.ProjectionMatrix).Inverse());

                // Drops the depth left by the inverse projection, so the point lies on the eye
                // plane before the eye-to-world step.
                pt = new Point3d(pt.X, pt.Y, 0.0);

                using (var vpe = new AbstractViewPE(view))
                    return pt.TransformBy(vpe.EyeToWorld);
            }
        }

        // Zoom Extent.
        BoundBlock3d ZoomFit(LayoutHelperDevice helperDevice)
        {
            var database = GetDatabase();

            BoundBlock3d bound = new BoundBlock3d();
            using (View currentView = helperDevice.ViewAt(0))
            {
                using (AbstractViewPE abstractViewPE = new AbstractViewPE(currentView))
                {
                    
                    if (abstractViewPE.GetViewExtents(bound))
                    {
                        abstractViewPE.ZoomExtents(bound);
                    }
                }
            }

            // The block holds the extents found, or stays as newly constructed when GetViewExtents
            // failed.
            return bound;
        }

        /// <summary>
        /// Zooms the database's stored active viewport record to the drawing's extents, not a
        /// device view. The record is opened for write and the transaction committed, so the new
        /// zoom is kept in the database.
        /// </summary>
        public BoundBlock3d ZoomExtendOnlyDocument()
        {
            Database database = GetDatabase();
            BoundBlock3d bound = new BoundBlock3d();

            using (var tr = database.TransactionManager.StartTransaction())
            {
                using (var activeViewport = tr.GetObject(RENNEREN.Adapter.Lanvinex.Extensions.TeighaExtension.ActiveViewportId(database), OpenMode.ForWrite))
                {
                    AbstractViewPE abstractViewPE = new AbstractViewportData(activeViewport);
                    abstractViewPE.GetViewExtents(bound);
                    // The result of GetViewExtents is not checked, so ZoomExtents runs with
                    // whatever the block holds.
                    abstractViewPE.ZoomExtents(bound);
                }

                tr.Commit();
            }

            return bound;
        }

        /// <summary>
        /// Aims a view straight along Z at the rectangle's centre. Example: minX 0, maxX 10, minY 0
        /// and maxY 4 give centre (5, 2) and a 10 by 4 field.
        /// </summary>
        void SetView(View view, double minX, double minY, double maxX, double maxY)
        {
            var target = new Point3d((minX + maxX) / 2.0, (minY + maxY) / 2.0, 1);
            var position = new Point3d((minX + maxX) / 2.0, (minY + maxY) / 2.0, 0);
            var up = new Vector3d(0, 1, 0);
            var width = maxX - minX;
            var height = maxY - minY;

            view.SetView(target, position, up, width, height);
        }

        /// <summary>
        /// Rotates the active viewport within its own plane by replacing only its up vector;
        /// target, direction and field size are passed back unchanged. The UCS Y axis is used when
        /// i_setToUcs is true or no axis is given.
        /// </summary>
        public void SetPlanarViewpoint(bool i_setToUcs, Vector3d? i_axisY = null)
        {
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                var viewportId = RENNEREN.Adapter.Lanvinex.Extensions.TeighaExtension.ActiveViewportId(database);
                using (var viewportTableRecord = transaction.GetObject(viewportId, OpenMode.ForWrite) as ViewportTableRecord)
                {
                    using (var viewportPE = new AbstractViewPE(viewportTableRecord))
                    {
                        Vector3d axisY;

                        if (!i_setToUcs && i_axisY != null)
                            axisY = i_axisY.Value;
                        else
                            axisY = viewportTableRecord.Ucs.Yaxis;

                        viewportPE.SetView(
                            viewportPE.Target,
                            viewportPE.Direction,
                            axisY,
                            viewportPE.FieldWidth,
                            viewportPE.FieldHeight,
                            false,
                            new Vector2d());
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Orders points by their parameter along the curve, for sorting points that lie on it;
        /// differences below 0.000001 count as equal.
        /// </summary>
        internal class PointComparer : IComparer<Point3d>
        {
            private Curve3d m_geCurv;

            public PointComparer(Curve3d i_geCurv)
            {
                m_geCurv = i_geCurv;
            }

            public int Compare(Point3d x, Point3d y)
            {
                double result = m_geCurv.GetParameterOf(x) - m_geCurv.GetParameterOf(y);
                if (Math.Abs(result) < 0.000001)
                    return 0;
                else if (result > 0)
                    return 1;
                else
                    return -1;
            }
        }

        /// <summary>
        /// Like PointComparer, but orders points by the parameter GeometryEngine.ParameterToStart
        /// reports for each point's 2D projection, so Z is ignored; equality uses
        /// Constants.EqualsZero.
        /// </summary>
        private class HmPointComparer : IComparer<HmPoint3D>
        {
            private HmGEntity m_geom;

            public HmPointComparer(HmGEntity i_geom)
            {
                m_geom = i_geom;
            }

            public int Compare(HmPoint3D x, HmPoint3D y)
            {
                double xParameter = 0;
                double yParameter = 0;
                GeometryEngine.ParameterToStart(x.ToPoint2D, m_geom, ref xParameter);
                GeometryEngine.ParameterToStart(y.ToPoint2D, m_geom, ref yParameter);

                double result = xParameter - yParameter;
                if (Constants.EqualsZero(result))
                    return 0;
                else if (result > 0)
                    return 1;
                else
                    return -1;
            }
        }
    }
}
