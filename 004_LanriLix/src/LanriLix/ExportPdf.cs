/*
 * Writes a CAD database to a PDF file and edits layout plot settings. Each Export overload opens a
 * transaction and points the exporter at an output file that is recreated on every call. It
 * renders text as geometry and zooms to extents, switches every layout to monochrome.ctb when that
 * style sheet is installed, and commits after exporting, so those style changes stay in the
 * database. The second overload also builds a colour palette from a CTB file and raises output
 * resolution. SetPlotSettings copies a layout into scratch PlotSettings, applies only the device,
 * media and style sheet names the validator lists, and copies the result back.
 */
using System.Collections.Specialized;
using System.IO;
using System.Drawing;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using Teigha.Export_Import;
using Teigha.GraphicsSystem;

namespace LanriLix
{
    public class ExportPdf
    {
        /// <summary>
        /// width and height go into the parameters of every page.
        /// </summary>
        public static void Export(string file, Database database, double width, double height)
        {
            using (var pdfParams = new mPDFExportParams())
            {
                pdfParams.Database = database;

                using (Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    using (var ws = new FileStreamBuf(file, false, FileShareMode.DenyNo, FileCreationDisposition.CreateAlways))
                    {
                        pdfParams.OutputStream = ws;
                        pdfParams.Flags = PDFExportFlags.TTFTextAsGeometry | PDFExportFlags.SHXTextAsGeometry | PDFExportFlags.ZoomToExtentsMode;

                        bool IsDebug = true;
                        // IsDebug is fixed to true, so the output is always PDF 1.5.
                        pdfParams.Versions = IsDebug ? PDFExportVersions.PDFv1_5 : PDFExportVersions.PDFv1_4;


                        var plotSettingValidator = Teigha.DatabaseServices.PlotSettingsValidator.Current;
                        var plotStyleSheetList = plotSettingValidator.GetPlotStyleSheetList();
                        // Holds -1 when monochrome.ctb is not among the installed style sheets,
                        // and then no layout's style sheet is touched.
                        int bwIndex = plotStyleSheetList.IndexOf($"monochrome.ctb");

                        var layoutRawList = new StringCollection();

                        using (DBDictionary layoutList = transaction.GetObject(database.LayoutDictionaryId, OpenMode.ForRead) as DBDictionary)
                        {
                            foreach (DBDictionaryEntry layout in layoutList)
                            {
                                // Only the Model layout's name is collected, at the front of the
                                // list. Other layouts still get the style sheet below but are not
                                // listed for export. Dictionary keys are unique, so the list holds
                                // zero or one name.
                                if (layout.Key == @"Model")
                                {
                                    layoutRawList.Insert(0, layout.Key);
                                }

                                if (bwIndex != -1)
                                {
                                    // Opened for write inside the transaction, so the commit after
                                    // the export keeps the new style sheet.
                                    PlotSettings ps = (PlotSettings)transaction.GetObject(layout.Value, OpenMode.ForWrite);
                                    plotSettingValidator.SetCurrentStyleSheet(ps, plotStyleSheetList[bwIndex]);
                                }
                            }
                        }

                        pdfParams.Layouts = layoutRawList;

                        // With zero or one collected name this is always 1, so exactly one page
                        // setting is supplied.
                        int nPageCount = System.Math.Max(1, layoutRawList.Count);
                        var p = new PageParamsCollection();
                        for (int i = 0; i < nPageCount; ++i)
                        {
                            var pageParams = new PageParams();
                            pageParams.setParams(width, height);
                            p.Add(pageParams);
                        }
                        pdfParams.PageParams = p;

                        Export_Import.ExportPDF(pdfParams);
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Same export as above, plus a palette read from ctbFile and higher output quality. The
        /// palette is assigned whenever PlotStyleServices loads, even if ctbFile is missing, in
        /// which case all 256 entries keep their default value. If the module fails to load, no
        /// palette is set.
        /// </summary>
        public static void Export(string file, Database database, double width, double height, string ctbFile)
        {
            using (var pdfParams = new mPDFExportParams())
            {
                pdfParams.Database = database;

                using (Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    Color[] palette = new Color[256];

                    var plotStyleServices = SystemObjects.DynamicLinker.LoadApp("PlotStyleServices", false, true) as PlotStyleServices;
                    if (plotStyleServices != null)
                    {
                        if (File.Exists(ctbFile))
                        {
                            using (var ctbStream = new FileStreamBuf(ctbFile))
                            {
                                var plotStyleTable = plotStyleServices.LoadPlotStyleTable(ctbStream);
                                // Covers indices 0 to 254; entry 255 keeps its default value.
                                for (int i = 0; i < 255; i++)
                                {
                                    var rec = plotStyleTable.PlotStyleArr[i];
                                    var color = rec.Data.Color;

                                    // Colour index 7 in a style record makes the entry take the
                                    // RGB of colour index i itself. For example, record 3 with
                                    // colour 7 yields the RGB of index 3. Every entry is built
                                    // with alpha 0.
                                    if (color.ColorIndex == 7)
                                    {
                                        // (194) ByColor 에 관한 설명 :
                                        // Kept only for compatibility with R13 PlotStyles
                                        var newColor = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByColor, (short) i);
                                        palette[i] = Color.FromArgb(0, newColor.Red, newColor.Green, newColor.Blue);

                                        // i=7 인덱스일때 예외처리.
                                        if (i == 7)
                                        {
                                            palette[i] = Color.FromArgb(0, 0, 0, 0);
                                        }
                                    }
                                    else
                                    {
                                        palette[i] = Color.FromArgb(0, color.Red, color.Green, color.Blue);
                                    }
                                }
                            }
                        }

                        pdfParams.Palette = palette;
                    }


                    using (var ws = new FileStreamBuf(file, false, FileShareMode.DenyNo, FileCreationDisposition.CreateAlways))
                    {
                        pdfParams.OutputStream = ws;
                        pdfParams.Flags = PDFExportFlags.TTFTextAsGeometry | PDFExportFlags.SHXTextAsGeometry | PDFExportFlags.ZoomToExtentsMode;

                        bool IsDebug = true;
                        pdfParams.Versions = IsDebug ? PDFExportVersions.PDFv1_5 : PDFExportVersions.PDFv1_4;


                        var plotSettingValidator = PlotSettingsValidator.Current;
                        var plotStyleSheetList = PlotSettingsValidator.Current.GetPlotStyleSheetList();
                        int bwIndex = plotStyleSheetList.IndexOf($"monochrome.ctb");

                        var layoutRawList = new StringCollection();

                        using (DBDictionary layoutList = transaction.GetObject(database.LayoutDictionaryId, OpenMode.ForRead) as DBDictionary)
                        {
                            foreach (DBDictionaryEntry layout in layoutList)
                            {
                                if (layout.Key == @"Model")
                                {
                                    layoutRawList.Insert(0, layout.Key);
                                }

                                if (bwIndex != -1)
                                {
                                    PlotSettings ps = (PlotSettings)transaction.GetObject(layout.Value, OpenMode.ForWrite);
                                    plotSettingValidator.SetCurrentStyleSheet(ps, plotStyleSheetList[bwIndex]);
                                }
                            }
                        }

                        pdfParams.Layouts = layoutRawList;

                        int nPageCount = System.Math.Max(1, layoutRawList.Count);
                        var p = new PageParamsCollection();
                        for (int i = 0; i < nPageCount; ++i)
                        {
                            var pageParams = new PageParams();
                            pageParams.setParams(width, height);
                            p.Add(pageParams);
                        }
                        pdfParams.PageParams = p;
                        // Vectors, hatches and both kinds of image render at 720 DPI, and
                        // hidden-line removal is turned on.
                        pdfParams.vectorDPI = 720;
                        pdfParams.hatchDPI = 720;
                        pdfParams.bwImagesDPI = 720;
                        pdfParams.colorImagesDPI = 720;
                        pdfParams.UseHLR = true;

                        Export_Import.ExportPDF(pdfParams);
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// The layout must already be open. It is upgraded to write only when needed and downgraded
        /// again afterwards, which leaves its open mode as it was found.
        /// </summary>
        public static void SetPlotSettings(Layout layout, string pageSize, string styleSheet, string device)
        {
            using (PlotSettings plotSetting = new PlotSettings(layout.ModelType))
            {
                plotSetting.CopyFrom(layout);
                var plotSettingValidator = PlotSettingsValidator.Current;

                // Each setting is applied only when its name is in the validator's list; unknown
                // names are skipped without any error.
                var plotDeviceList = plotSettingValidator.GetPlotDeviceList();
                if (plotDeviceList.Contains(device))
                {
                    plotSettingValidator.SetPlotConfigurationName(plotSetting, device, null);
                    // Refreshing after the device change makes the media list read next belong to
                    // the new device, so pageSize is checked against that device. If the device
                    // name is not listed, it is checked against the layout's current device.
                    plotSettingValidator.RefreshLists(plotSetting);
                }

                var pageMediaList = plotSettingValidator.GetCanonicalMediaNameList(plotSetting);
                if (pageMediaList.Contains(pageSize))
                {
                    plotSettingValidator.SetCanonicalMediaName(plotSetting, pageSize);
                }

                var plotStyleSheetList = plotSettingValidator.GetPlotStyleSheetList();
                if (plotStyleSheetList.Contains(styleSheet))
                {
                    plotSettingValidator.SetCurrentStyleSheet(plotSetting, styleSheet);
                }

                var isWriteable = false;

                if (!layout.IsWriteEnabled)
                {
                    layout.UpgradeOpen();
                    isWriteable = true;
                }

                // Writes the validated settings back into the layout; the scratch object is
                // disposed when the using block ends.
                layout.CopyFrom(plotSetting);

                if (isWriteable)
                {
                    layout.DowngradeOpen();
                }
            }
        }
    }
}
