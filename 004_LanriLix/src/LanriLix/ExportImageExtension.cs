/*
 * Renders a drawing's active layout to a bitmap file and picks an image format from a file name.
 * ExportImage loads the bitmap rendering module, builds a device with the requested bit depth and
 * background, and zooms the first view. It zooms either to a caller-given window or to computed
 * extents, with a fixed fallback size. The zoomed view is written back into the active viewport,
 * then the device is sized, updated and exported. GetFormat is separate and only maps a file
 * extension to an ImageFormat.
 */
using HmGeometry;

using System.Drawing;
using System.Drawing.Imaging;

using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using Teigha.Runtime;

namespace LanriLix
{
    public static class ExportImageExtension
    {
        /// <summary>
        /// The four window bounds default to double.MinValue and double.MaxValue, which act as "not
        /// given"; leaving any single one at its default makes the method ignore the other three
        /// and compute extents itself.
        /// </summary>
        public static void ExportImage(this DravoTo document, string exportFileName, int width, int height, Color bgColor,
                                        double minX = double.MinValue, double minY = double.MinValue, double maxX = double.MaxValue, double maxY = double.MaxValue,
                                        int bitPerPixel = 8)
        {
            var database = document.GetDatabase();

            using (var gsModule = (GsModule)SystemObjects.DynamicLinker.LoadModule("WinBitmap.txv", false, true))
            {
                using (var bitmapDevice = gsModule.CreateBitmapDevice())
                {
                    using (var deviceProperties = bitmapDevice.Properties)
                    {
                        // The property bag is disposed right after the bit depth is set, so this
                        // value must be in place before the layout views are set up from the
                        // device.
                        deviceProperties.AtPut("BitPerPixel", new RxVariant(bitPerPixel));
                    }

                    var contextForDbDatabase = new ContextForDbDatabase(database);
                    contextForDbDatabase.PaletteBackground = bgColor;

                    var layoutHelperDevice = LayoutHelperDevice.SetupActiveLayoutViews(bitmapDevice, contextForDbDatabase);
                    layoutHelperDevice.SetLogicalPalette(Device.LightPalette);

                    {
                        // The active viewport is opened for write because viewportDataSetter later
                        // stores the zoomed view back into it.
                        using (var drawable = RENNEREN.Adapter.Lanvinex.Extensions.TeighaExtension.ActiveViewportId(database).GetObject(OpenMode.ForWrite))
                        using (var viewportDataSetter = new AbstractViewportData(drawable))
                        using (var view = layoutHelperDevice.ViewAt(0))
                        {
                            if ((minX == double.MinValue) || (minY == double.MinValue) ||
                                (maxX == double.MaxValue) || (maxY == double.MaxValue))
                            {
                                using (var viewPE = new AbstractViewPE(view))
                                {
                                    var extents = new BoundBlock3d();

                                    //	Get view extents
                                    bool bOk = viewPE.GetViewExtents(extents);
                                    // For viewport number 1, view extents that failed or are empty
                                    // or flat on either axis (min not strictly below max) are
                                    // replaced by the layout extents. For any other viewport,
                                    // layout extents are tried only when the view extents call
                                    // itself failed.
                                    if (drawable is Teigha.DatabaseServices.Viewport viewport && viewport.Number == 1)
                                    {
                                        if (!bOk || !(extents.GetMinimumPoint().X < extents.GetMaximumPoint().X) ||
                                                    !(extents.GetMinimumPoint().Y < extents.GetMaximumPoint().Y))
                                        {
                                            bOk = RENNEREN.Adapter.Lanvinex.Extensions.TeighaExtension.TryGetLayoutExtents(database, view, ref extents);
                                        }
                                    }
                                    else if (!bOk)
                                    {
                                        //	If it fails for model space use entities extents
                                        bOk = RENNEREN.Adapter.Lanvinex.Extensions.TeighaExtension.TryGetLayoutExtents(database, view, ref extents);
                                    }

                                    // Last resort when no extents could be found: a fixed 297 by
                                    // 210 box for metric drawings, otherwise 11 by 8.5, placed at
                                    // the origin and then moved into view coordinates so
                                    // ZoomExtents receives it in the same space as computed
                                    // extents.
                                    if (!bOk)
                                    {
                                        //  Output size
                                        if (database.Measurement == MeasurementValue.Metric)
                                        {
                                            extents.Set(Point3d.Origin, new Point3d(297.0, 210.0, 0.0));
                                        }
                                        else
                                        {
                                            extents.Set(Point3d.Origin, new Point3d(11.0, 8.5, 0.0));
                                        }

                                        extents.TransformBy(view.ViewingMatrix);
                                    }

                                    viewPE.ZoomExtents(extents);
                                }
                            }
                            else
                            {
                                // Explicit window: only X and Y are used, and both corners lie at
                                // Z = 0.
                                view.ZoomExtents(new Point3d(minX, minY, 0), new Point3d(maxX, maxY, 0));
                            }


                            // The view is written back unless both field width and height exceed
                            // 1e15. For example, width 2e15 with height 100 is still written; only
                            // when both are that large is the viewport left as it was.
                            if (!(fieldWidthExtreme(view) && fieldHeightExtreme(view)))
                            {
                                viewDataSetView(viewportDataSetter, view);
                            }

                            bool fieldWidthExtreme(View view)
                            {
                                return (System.Math.Abs(view.FieldWidth) > 1e+15);
                            }

                            bool fieldHeightExtreme(View view)
                            {
                                return System.Math.Abs(view.FieldHeight) > 1e+15;
                            }

                            void viewDataSetView(AbstractViewportData viewportData, View view)
                            {
                                // fix settings of viewport
                                viewportData.SetView(view);
                            }
                        }

                        // Sizing the device to the output pixels must come before Update, which
                        // renders at that size; ExportBitmap then writes the rendered device to
                        // exportFileName.
                        layoutHelperDevice.OnSize(new System.Drawing.Rectangle(0, 0, width, height));
                        contextForDbDatabase.SetPlotGeneration(true);
                        layoutHelperDevice.BackgroundColor = bgColor;
                        layoutHelperDevice.Update();
                        Teigha.Export_Import.Export_Import.ExportBitmap(layoutHelperDevice, exportFileName);
                    }
                }
            }
        }

        /// <summary>
        /// Takes the text after the last dot, cuts it to three characters and matches it
        /// case-insensitively. For example, "plan.JPEG" gives "JPE", which has no case and falls to
        /// PNG, while "a.tiff" gives "tif" and yields Tiff. A name with no dot also gives PNG.
        /// </summary>
        public static ImageFormat GetFormat(this string filename)
        {
            ImageFormat Format = ImageFormat.Png;
            if (filename.Contains("."))
            {
                string last3Chars = filename.Substring(filename.LastIndexOf(".") + 1);
                if (last3Chars.Length > 3)
                {
                    last3Chars = last3Chars.Substring(0, 3);
                }

                switch (last3Chars.ToLower())
                {
                    case "bmp":
                        Format = ImageFormat.Bmp;
                        break;
                    case "gif":
                        Format = ImageFormat.Gif;
                        break;
                    case "jpg":
                        Format = ImageFormat.Jpeg;
                        break;
                    case "tif":
                        Format = ImageFormat.Tiff;
                        break;
                    case "wmf":
                        Format = ImageFormat.Wmf;
                        break;
                    case "png":
                        Format = ImageFormat.Png;
                        break;
                    default:
                        Format = ImageFormat.Png;
                        break;
                }
            }

            return Format;
        }
    }
}
