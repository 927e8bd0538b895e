/*
 * Tests that the PDF and DWF export parameter wrappers read back the values set on them. Some
 * settings come back unchanged, some come back changed: extra flag bits, packed colours, clamped
 * numbers. The page collections are checked by reading a field from each page's native object
 * through unsafe pointer access.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Runtime.InteropServices;
using Teigha.Export_Import;
using Teigha.GraphicsSystem;
using Xunit;

namespace TD_Mgd.Tests
{
    public class ExportParamsTests
    {
        [Fact]
        public unsafe void PdfParamsKeepFlagsPaletteLayoutsAndPages()
        {
            using (var p = new mPDFExportParams())
            {
                p.Flags = PDFExportFlags.ZoomToExtentsMode;
                p.UseHLR = true;
                p.MergeLines = true;
                p.MergeLines = false;
                p.Palette = new[] { Color.FromArgb(0, 1, 2, 3) };
                p.Layouts = new StringCollection { "Model", "Layout1" };
                var pages = new PageParamsCollection();
                for (int i = 0; i < 2; i++)
                {
                    var page = new PageParams();
                    page.setParams(100 + i, 50);
                    pages.Add(page);
                }
                p.PageParams = pages;

                // The expected Flags value has the extra bit 128 on top of the assigned mode, so
                // at least one of the properties set after Flags changes it.
                Assert.Equal(PDFExportFlags.ZoomToExtentsMode | (PDFExportFlags)128, p.Flags);
                Assert.True(p.UseHLR);
                Assert.False(p.MergeLines);
                // The colour (A=0, R=1, G=2, B=3) is expected packed with red in the low byte,
                // green next and blue above, giving 0x030201.
                Assert.Equal(0x030201u, p.pal[0]);
                Assert.Equal(new[] { "Model", "Layout1" }, new[] { p.Layouts[0], p.Layouts[1] });
                // Each page's paper width comes from the first argument to setParams: 100 + 0 and
                // 100 + 1.
                Assert.Equal(new[] { 100.0, 101.0 }, new[] { p.PageParams[0].GetImpObj()->m_dPaperWidth, p.PageParams[1].GetImpObj()->m_dPaperWidth });
                p.PageParams = pages; // set again: the pages are replaced, not added
                Assert.Equal(2, p.PageParams.Count);
            }
        }

        [Fact]
        public void PdfDpisAndQualityAreClamped()
        {
            using (var p = new mPDFExportParams())
            {
                p.vectorDPI = 50;
                // A requested 50 DPI reads back as 600, so values this low are raised.
                Assert.Equal(600u, p.vectorDPI);
                p.vectorDPI = 1200;
                p.colorImagesDPI = 2400;
                p.bwImagesDPI = 300;
                // 2400 is cut to 400, while 300 is kept as given.
                Assert.Equal(400u, p.colorImagesDPI);
                Assert.Equal(300u, p.bwImagesDPI);
                p.DCTQuality = 5;
                // DCTQuality is held between 10 and 100, so 5 becomes 10 and 150 becomes 100.
                Assert.Equal(10u, p.DCTQuality);
                p.DCTQuality = 150;
                Assert.Equal(100u, p.DCTQuality);
            }
        }

        [Fact]
        public unsafe void DwfParamsKeepValuesAndPageData()
        {
            using (var p = new mDwfExportParams())
            using (var p3d = new mDwf3dExportParams())
            {
                p.Xsize = 800;
                p.Ysize = 600;
                p.InkedArea = true;
                p.EmbedAllFonts = true;
                p.BackgroundColor = Color.FromArgb(255, 10, 20, 30);
                p.Format = (DwfFormat)2;
                var pages = new DwfPageDataCollection();
                for (int i = 0; i < 2; i++)
                {
                    // Each page gets a 76-byte unmanaged block, with the int i + 1 written 44
                    // bytes in.
                    IntPtr block = Marshal.AllocHGlobal(76);
                    *(int*)((byte*)block + 40 + 4) = i + 1;
                    pages.Add(new DWFPageData(block, false));
                }
                p.PageData = pages;
                p3d.Xsize = 320;
                p3d.BackgroundColor = Color.FromArgb(255, 1, 2, 3);

                Assert.Equal(new[] { 800, 600 }, new[] { p.Xsize, p.Ysize });
                // RGBToJpeg and ExportInvisibleText are never set, so the test expects them to
                // stay false.
                Assert.True(p.InkedArea && p.EmbedAllFonts && !p.RGBToJpeg && !p.ExportInvisibleText);
                Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), p.BackgroundColor.ToArgb());
                Assert.Equal((DwfFormat)2, p.Format);
                DwfPageDataCollection back = p.PageData;
                Assert.Equal(2, back.Count);
                // The int written 44 bytes into the second block (2) is expected 4 bytes into that
                // page's Thumbnail object.
                Assert.Equal(2, *(int*)((byte*)back[1].Thumbnail.GetImpObj() + 4));
                Assert.Equal(320, p3d.Xsize);
                Assert.Equal(Color.FromArgb(255, 1, 2, 3).ToArgb(), p3d.BackgroundColor.ToArgb());
            }
        }
    }
}
