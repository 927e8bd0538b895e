/*
 * Checks the output of a drawing holding one red line from (0,0) to (100,50). This covers raster
 * export to files and the clipboard, PDF plotting, and saving to a compound file with drawing,
 * header, layout, frame and preview streams, which OpenMcdf then reads back. Each ExportTests
 * instance makes its own temporary folder and document in the constructor and deletes both in
 * Dispose. Drawn maps a world point to pixels for a given view and looks for red around it.
 * RuntimeTests covers loading and unloading the engine modules and the file loggers.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using HmGeometry;
using LanriLix.Entities;
using LanriLix.Logger;
using OpenMcdf;
using RENNEREN.Adapter.Lanvinex.Models;
using RENNEREN.Adapter.Lanvinex.Utils;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using Xunit;
using Frame = RENNEREN.Adapter.Lanvinex.Models.Frame;
using LayoutModel = RENNEREN.Adapter.Lanvinex.Models.Layout;
using VersionModel = RENNEREN.Adapter.Lanvinex.Models.Version;

namespace LanriLix.Tests
{
    /// <summary>Image, clipboard, PDF and LANVINEX export of a drawing holding one red line (0,0)–(100,50).</summary>
    public class ExportTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps each test's folder apart from other runs.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "lanrilix-" + Guid.NewGuid().ToString("N"));
        readonly DravoTo doc = new DravoTo();

        public ExportTests()
        {
            Directory.CreateDirectory(dir);
            doc.StartNew();
            // Colour index 1 is the red that Drawn looks for.
            doc.Entities.Add(new HmLine(new HmPoint3D(0, 0, 0), new HmPoint3D(100, 50, 0)) { ColorIndex = 1 });
        }

        public void Dispose()
        {
            doc.Dispose();
            Directory.Delete(dir, true);
        }

        string F(string name) => Path.Combine(dir, name);

        static Bitmap Load(string file)
        {
            // Copying into a new Bitmap lets the file-backed one be disposed at once, so the file
            // is not held open and Dispose can delete the folder.
            using (var image = new Bitmap(file)) return new Bitmap(image);
        }

        /// <summary>Whether the line's red is drawn at (or next to) the pixel of the world point (x, y) in a picture of the view.</summary>
        static bool Drawn(Bitmap b, HmBounds2D view, double x, double y)
        {
            // The y axis is flipped: for a 200×100 image of the view 0..100 by 0..50, the point
            // (50,25) gives px = 100 and py = 100 − 50 = 50. The 3×3 neighbourhood absorbs
            // rounding, and pixels off the image are skipped.
            int px = (int)((x - view.xMin) / view.Width * b.Width), py = (int)(b.Height - (y - view.yMin) / view.Height * b.Height);
            for (int i = px - 1; i <= px + 1; i++)
                for (int j = py - 1; j <= py + 1; j++)
                    if (i >= 0 && j >= 0 && i < b.Width && j < b.Height && b.GetPixel(i, j).ToArgb() == Color.Red.ToArgb()) return true;
            return false;
        }

        [Fact]
        public void ExportImageDrawsTheDrawingInsideTheBoundsItReturns()
        {
            // The bounds returned equal the line's extents 0..100 by 0..50, and pixel (190,90),
            // far from the diagonal, keeps the background colour.
            var fit = doc.ExportImage(F("fit.png"), Color.White, 200, 10, true, true);
            using (var b = Load(F("fit.png")))
            {
                Assert.Equal(new Size(200, 100), b.Size); // height from the drawing's aspect ratio
                Assert.Equal(Color.White.ToArgb(), b.GetPixel(190, 90).ToArgb());
                Assert.Equal(new[] { 0.0, 100, 0, 50 }, new[] { fit.xMin, fit.xMax, fit.yMin, fit.yMax }.Select(v => Math.Round(v, 6)));
                Assert.True(Drawn(b, fit, 50, 25));
            }
            // A PNG file starts with one byte followed by the ASCII letters PNG, hence the three
            // bytes read from offset 1.
            Assert.Equal("PNG", Encoding.ASCII.GetString(File.ReadAllBytes(F("fit.png")), 1, 3)); // the format the file name asks for

            // Exporting the explicit box 0..50 by 0..50 returns that box, and the line's point
            // (25,12.5) inside it is drawn.
            var part = doc.ExportImage(F("part.png"), Color.Black, 100, 100, false, new HmBounds3D(0, 50, 0, 50, 0, 1));
            using (var b = Load(F("part.png")))
            {
                Assert.Equal(Color.Black.ToArgb(), b.GetPixel(5, 5).ToArgb());
                Assert.Equal(new[] { 0.0, 50, 0, 50 }, new[] { part.xMin, part.xMax, part.yMin, part.yMax }.Select(v => Math.Round(v, 6)));
                Assert.True(Drawn(b, part, 25, 12.5));
            }

            // With only a size given, the image is exactly 64×48, and the corner (63,0) keeps the
            // background colour.
            doc.ExportImage(F("plain.bmp"), Color.Blue, 64, 48);
            using (var b = Load(F("plain.bmp")))
            {
                Assert.Equal(new Size(64, 48), b.Size);
                Assert.Equal(Color.Blue.ToArgb(), b.GetPixel(63, 0).ToArgb());
            }
        }

        [Fact]
        public void ExportImageExtensionAndThumbnailZoomToTheDrawing()
        {
            // The extension export leaves its fitted view in the active viewport, so the view for
            // Drawn is rebuilt from the viewport's target and size.
            ExportImageExtension.ExportImage(doc, F("ext.png"), 200, 100, Color.White);
            var db = doc.GetDatabase();
            var vtr = (ViewportTableRecord)db.CurrentViewportTableRecordId.GetObject(OpenMode.ForRead);
            Assert.Equal(new Point3d(50, 25, 0), vtr.Target); // the fitted view is kept in the active viewport
            var view = new HmBounds2D(50 - vtr.Width / 2, 50 + vtr.Width / 2, 25 - vtr.Height / 2, 25 + vtr.Height / 2);
            using (var b = Load(F("ext.png")))
            {
                Assert.Equal(new Size(200, 100), b.Size);
                Assert.True(Drawn(b, view, 50, 25));
            }

            // A .gif name is refused and a .png name is written.
            Assert.False(doc.GetThumnail(F("thumb.gif")));
            Assert.True(doc.GetThumnail(F("thumb.png")));
            using (var b = Load(F("thumb.png")))
            {
                // Fitting 100×50 into 4:3 makes the height 75, so y runs 25 − 37.5 to 25 + 37.5,
                // that is −12.5..62.5.
                Assert.Equal(new Size(256, 192), b.Size);
                Assert.Equal(Color.White.ToArgb(), b.GetPixel(0, 0).ToArgb());
                Assert.True(Drawn(b, new HmBounds2D(0, 100, -12.5, 62.5), 50, 25)); // extents fitted to 4:3
            }
        }

        [Fact]
        public void ExportToClipboardWritesTheBitmapAndPutsItOnTheClipboard()
        {
            // The folder is restored in finally, so a failing export does not leave later tests
            // writing into a deleted folder.
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir; // the bitmap goes to 0.bmp in the current folder
            try { doc.ExportToClipboard(200, 10, Color.White, true, new HmBounds2D(0, 100, 0, 50)); }
            finally { Environment.CurrentDirectory = cwd; }

            using (var b = Load(F("0.bmp")))
            {
                Assert.Equal(new Size(200, 100), b.Size);
                Assert.True(Drawn(b, new HmBounds2D(0, 100, 0, 50), 50, 25));
            }
            // The clipboard is read through WPF, and its image has the same 200×100 size as the
            // bitmap file.
            var image = System.Windows.Clipboard.GetImage();
            Assert.Equal(new[] { 200, 100 }, new[] { image.PixelWidth, image.PixelHeight });
        }

        [Fact]
        public void ExportPdfWritesOnePageOfThePaperSize()
        {
            var db = doc.GetDatabase();
            Point2d paper;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var layout = (Teigha.DatabaseServices.Layout)tr.GetObject(LayoutManager.Current.GetLayoutId("Model"), OpenMode.ForRead);
                // The plot settings are applied to the Model layout and committed, and the paper
                // size read back drives the first export.
                ExportPdf.SetPlotSettings(layout, "ISO_A3_(420.00_x_297.00_MM)", "monochrome.ctb", "DWG To PDF.pc3");
                Assert.Equal(new[] { "DWG To PDF.pc3", "monochrome.ctb" }, new[] { layout.PlotConfigurationName, layout.CurrentStyleSheet });
                paper = layout.PlotPaperSize;
                tr.Commit();
            }
            ExportPdf.Export(F("a3.pdf"), db, paper.X, paper.Y);
            ExportPdf.Export(F("a4.pdf"), db, 297, 210, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "monochrome.ctb"));

            string a3 = File.ReadAllText(F("a3.pdf")), a4 = File.ReadAllText(F("a4.pdf"));
            // PDF sizes are in points of 1/72 inch: 420 mm is 420 / 25.4 × 72 ≈ 1190.55, 297 mm ≈
            // 841.89 and 210 mm ≈ 595.28. /Count 1 means each file has one page.
            Assert.Contains("/Count 1 ", a3);
            Assert.Contains("/MediaBox [0 0 1190.55 841.89]", a3);
            Assert.Contains("/Count 1 ", a4);
            Assert.Contains("/MediaBox [0 0 841.89 595.28]", a4);
        }

        static T Read<T>(Storage storage, string name)
        {
            // Each model stream holds XML written in UTF-16, which is deserialised straight into
            // the model type.
            using (var stream = storage.OpenStream(name))
            using (var reader = new StreamReader(stream, Encoding.Unicode))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }

        /// <summary>
        /// Copies a whole stream into a byte array, for the preview image and the embedded drawing.
        /// </summary>
        static byte[] Bytes(Storage storage, string name)
        {
            using (var stream = storage.OpenStream(name))
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }

        [Fact]
        public void LanvinexSaveWrapsTheDrawingWithItsLayoutsFramesAndPreview()
        {
            var db = doc.GetDatabase();
            // Adds a FRAME block and a reference to it in the current space with DI_TITLE and
            // DI_DRWNO attributes, committed before SaveAs so the save sees them.
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var block = new BlockTableRecord { Name = "FRAME" };
                var blockId = ((BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForWrite)).Add(block);
                tr.AddNewlyCreatedDBObject(block, true);
                var frame = new BlockReference(Point3d.Origin, blockId);
                ((BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite)).AppendEntity(frame);
                tr.AddNewlyCreatedDBObject(frame, true);
                foreach (var (tag, text) in new[] { ("DI_TITLE", "Plan"), ("DI_DRWNO", "A-101") })
                {
                    var attribute = new AttributeReference { Tag = tag, TextString = text };
                    frame.AttributeCollection.AppendAttribute(attribute);
                    tr.AddNewlyCreatedDBObject(attribute, true);
                }
                tr.Commit();
            }
            var file = F("a.lanvinex");
            doc.SaveAs(file);

            using (var root = RootStorage.OpenRead(file))
            {
                // The root holds exactly these five entries, compared sorted by name.
                Assert.Equal(new[] { "Drawing", "Header", "LayoutList", "Preview", "Version" }, root.EnumerateEntries().Select(e => e.Name).OrderBy(n => n));
                Assert.Equal(-1, Read<Header>(root, "Header").ModifiedDate);
                Assert.Equal(0u, Read<VersionModel>(root, "Version").MajorNum);
                using (var preview = ConvertUtil.BinaryToBitmap(Bytes(root, "Preview"))) Assert.Equal(new Size(100, 100), preview.Size);

                // The Drawing stream is a complete drawing: written to a file and read by a fresh
                // Database, it still has the FRAME block.
                File.WriteAllBytes(F("drawing.dwg"), Bytes(root, "Drawing"));
                using (var drawing = new Database(false, true))
                {
                    drawing.ReadDwgFile(F("drawing.dwg"), FileOpenMode.OpenForReadAndAllShare, false, "");
                    Assert.True(((BlockTable)drawing.BlockTableId.GetObject(OpenMode.ForRead)).Has("FRAME"));
                }

                var layouts = root.OpenStorage("LayoutList");
                // Layout storages are found by reading each Layout stream's Name rather than by
                // entry name.
                var model = layouts.EnumerateEntries().Select(e => layouts.OpenStorage(e.Name)).Single(s => Read<LayoutModel>(s, "Layout").Name == "Model");
                var layout = Read<LayoutModel>(model, "Layout");
                Assert.True(layout.IsTabActive);
                Assert.Equal("Model", layout.Layout_Handle.Value);
                Assert.Equal(new[] { 297.0, 210 }, new[] { layout.PrintPaperWidth, layout.PrintPaperHeight }); // ISO_A4_(297.00_x_210.00_MM)
                var frameItem = Read<Frame>(model.OpenStorage("FrameList"), "Frame_0");
                Assert.Equal(OrderInfo.Default["MO"].OrderName, frameItem.OrderName);
                // The frame's DI_TITLE attribute fills the bottom main-title model, with both
                // value and tag, and the order name comes from the MO entry of the default order
                // info.
                Assert.Equal(new object[] { "Plan", "DI_TITLE" }, new[] { frameItem.MainTitle_Bottom_Model.Value, frameItem.MainTitle_Bottom_Model.Tag });
                Assert.Null(frameItem.Remark_Model.Tag); // a model with no attribute has no tag
                Assert.Equal("A-101", layout.Frames.Single().SheetNumber_Model.Value); // the frames are in the layout too
            }
        }
    }

    /// <summary>The ODA runtime start and the debug logger.</summary>
    public class RuntimeTests
    {
        [Fact]
        public void TheEngineModulesLoadForTheFirstDocumentAndUnloadWhenItsCountIsDone()
        {
            // IsAppBusy on GripPoints serves as the test's sign that the engine modules are
            // loaded.
            var linker = SystemObjects.DynamicLinker;
            // documents that other jobs opened and never disposed (AddBlocksFromFile's and the like) still hold the count: let it run down
            for (int i = 0; i < 100 && linker.IsAppBusy("GripPoints"); i++)
                Runtime.Service.Dispose();
            // The loop calls Service.Dispose at most 100 times; if the modules are still busy
            // after that, the test fails here before starting its own document.
            Assert.False(linker.IsAppBusy("GripPoints"));
            var doc = new DravoTo();
            doc.StartNew(); // Start → Service.Instance
            Assert.True(linker.IsAppBusy("GripPoints"));
            doc.StartNew(); // lowers the count (MOD:61) and starts again
            doc.Dispose();
            Runtime.Service.Dispose(); // count 0: unload
            Assert.False(linker.IsAppBusy("GripPoints"));
            // ThreadPool is unloaded as well once the count reaches zero.
            Assert.False(linker.IsAppBusy("ThreadPool"));
        }

        [Fact]
        public void LoggerWritesUnderAppDataHmlogs()
        {
            // The old XDG_CONFIG_HOME value, null included, is saved so finally can restore it and
            // remove the temporary home.
            string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), home = Path.Combine(Path.GetTempPath(), "lanrilix-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home); // keep Mono's application-data folder out of the user's home
            try
            {
                // The path is read after the variable is set, so hmlogs resolves inside the
                // temporary home.
                string logs = Path.Combine(Paths.AppDataRoothPath, "hmlogs");
                LanriLixLogger.LogFile("opened a.dwg");
                string text = "";
                // Polls up to 50 times at 100 ms, about five seconds, rather than assuming the
                // line is on disk when LogFile returns.
                for (int i = 0; i < 50 && !text.Contains("opened a.dwg"); i++, Thread.Sleep(100))
                    text = string.Concat(Directory.Exists(logs) ? Directory.GetFiles(logs, "hmdrawlog_*.txt").Select(Shared) : new string[0]);
                Assert.Contains("opened a.dwg", text);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
                if (Directory.Exists(home)) Directory.Delete(home, true);
            }
        }

        static string Shared(string file)
        {
            // FileShare.ReadWrite lets the file be read while the logger may still hold it open
            // for writing.
            using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream)) return reader.ReadToEnd();
        }

        [Fact]
        public void FileLoggerRotatesPastTheSizeLimitAndRemovesExpiredFiles()
        {
            string dir = Path.Combine(Path.GetTempPath(), "lanrilix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // One file is back-dated four days and one by a single day, against a retention of
                // three days, so only the older one should be removed.
                string expired = Path.Combine(dir, "hmdrawlog_20000101_0000.txt"), recent = Path.Combine(dir, "hmdrawlog_20000102_0000.txt");
                File.WriteAllText(expired, "old");
                File.WriteAllText(recent, "new");
                File.SetLastWriteTime(expired, DateTime.Now.AddDays(-4));
                File.SetLastWriteTime(recent, DateTime.Now.AddDays(-1));

                using (var logger = new FileLogger(Path.Combine(dir, "hmdrawlog.txt"), retentionDays: 3, maxFileSizeBytes: 1)) // 512 KB at least
                    for (int i = 0; i < 1000; i++) logger.Log(new string('x', 1000));

                Assert.False(File.Exists(expired));
                Assert.True(File.Exists(recent));
                // 1000 lines of 1000 characters, about 1 MB, exceed the 512 KB floor. Rotation
                // must therefore give at least two new files that together hold all 1000 lines,
                // with at least one over 512 KB.
                var written = Directory.GetFiles(dir, "hmdrawlog_*.txt").Where(f => f != recent).Select(f => File.ReadAllLines(f)).ToList();
                Assert.True(written.Count >= 2);
                Assert.Contains(Directory.GetFiles(dir), f => new FileInfo(f).Length > 512 * 1024);
                Assert.Equal(1000, written.Sum(lines => lines.Length));
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
