using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using HmGeometry;
using LanriLix.Entities;
using OpenMcdf;
using Teigha.DatabaseServices;
using Xunit;

namespace LanriLix.Tests
{
    /// <summary>
    /// Jobs of the drawing document run through DravoTo and its lists on the Teigha stand-in. Paths that show WPF
    /// dialogs or touch System.Windows (Open, FileOpen, EntityList.LoadDatabase) cannot be JIT-compiled on Mono and are
    /// left out; a saved drawing is read back through the database and the entity controls instead.
    /// </summary>
    public class DocumentTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "lanrilix-" + Guid.NewGuid().ToString("N"));
        readonly DravoTo doc = new DravoTo();

        public DocumentTests()
        {
            Directory.CreateDirectory(dir);
            doc.StartNew();
        }

        public void Dispose()
        {
            doc.Dispose();
            Directory.Delete(dir, true);
        }

        static HmLine Line(double x1, double y1, double x2, double y2) => new HmLine(new HmPoint3D(x1, y1, 0), new HmPoint3D(x2, y2, 0));

        [Fact]
        public void StartNewGivesAnEmptyDrawingWithDefaultTables()
        {
            Assert.Empty(doc.Entities);
            Assert.Contains("0", doc.Layers.ReadNames());
            HmSymbolTableRecord style = null;
            Assert.True(doc.TextStyles.GetItembyName("Standard", ref style));
            Assert.Equal("Malgun Gothic", ((HmTextStyle)style).Font.TypeFace);
        }

        [Fact]
        public void SavedDrawingReadsBackWithTheSameEntities()
        {
            var line = Line(0, 0, 10, 0);
            line.Layer = "0";
            var circle = new HmCircle(new HmPoint3D(5, 5, 0), 2) { ColorIndex = 1 };
            doc.Entities.AddRange(new List<HmEntity> { line, circle });
            var file = Path.Combine(dir, "a.dwg");
            doc.SaveAs(file);

            var db = new Database(false, true);
            db.ReadDwgFile(file, FileOpenMode.OpenForReadAndAllShare, false, "");
            using (var reread = new DravoTo())
            {
                reread.StartNew();
                reread.SetDatabase(db);
                var line2 = (HmLine)reread.Entities.GetEntityByHandle(line.Handle);
                var circle2 = (HmCircle)reread.Entities.GetEntityByHandle(circle.Handle);
                Assert.True(line2.EndPoint.Equals(new HmPoint3D(10, 0, 0)));
                Assert.Equal(2, circle2.Radius, 9);
                Assert.Equal(1, circle2.ColorIndex);
            }
        }

        [Fact]
        public void EntitiesRoundTripThroughTheDrawing()
        {
            var arc = new HmArc(new HmPoint3D(1, 1, 0), 3, 0, Math.PI / 2);
            var poly = new HmPolyline(new HmPolyline2D { Vertices = { new HmVertex2D(0, 0), new HmVertex2D(4, 0, 1), new HmVertex2D(4, 4) } });
            var text = new HmText(new HmPoint3D(2, 3, 0), 2.5, 0, "가나");
            doc.Entities.AddRange(new List<HmEntity> { arc, poly, text });

            var arc2 = (HmArc)doc.Entities.GetEntityByHandle(arc.Handle);
            Assert.Equal(Math.PI / 2, arc2.EndAngle, 9);
            Assert.True(arc2.EndPoint.Equals(new HmPoint3D(1, 4, 0)));
            var poly2 = (HmPolyline)doc.Entities.GetEntityByHandle(poly.Handle);
            Assert.Equal(new[] { 0.0, 1.0, 0.0 }, poly2.GetVertices().Select(v => v.Bulge));
            Assert.Equal("가나", ((HmText)doc.Entities.GetEntityByHandle(text.Handle)).TextString);
        }

        [Fact]
        public void MoveRotateAndMirrorChangeTheDrawing()
        {
            var line = Line(0, 0, 10, 0);
            doc.Entities.Add(line);

            Assert.True(doc.Move(new List<HmEntity> { line }, new HmVector3D(1, 2, 0)));
            var moved = (HmLine)doc.Entities.GetEntityByHandle(line.Handle);
            Assert.True(moved.StartPoint.Equals(new HmPoint3D(1, 2, 0)));

            Assert.True(doc.Rotate(new List<HmEntity> { moved }, 90, new HmVector3D(0, 0, 1), new HmPoint3D(1, 2, 0), false));
            var rotated = (HmLine)doc.Entities.GetEntityByHandle(line.Handle);
            Assert.True(rotated.EndPoint.Equals(new HmPoint3D(1, 12, 0)));

            Assert.True(doc.Mirror(new List<HmEntity> { rotated }, new HmPoint3D(0, 0, 0), new HmPoint3D(10, 0, 0)));
            var mirrored = (HmLine)doc.Entities.GetEntityByHandle(line.Handle);
            Assert.True(mirrored.EndPoint.Equals(new HmPoint3D(1, -12, 0)));
        }

        [Fact]
        public void CopyAddsMovedCopiesAndExplodeSplitsAPolyline()
        {
            var poly = new HmPolyline(new HmPolyline2D { Vertices = { new HmVertex2D(0, 0), new HmVertex2D(4, 0, 1), new HmVertex2D(4, 4) } });
            doc.Entities.Add(poly);

            Assert.True(doc.Copy(new List<HmEntity> { poly }, new HmVector3D(0, 10, 0), out var copies));
            var copy = (HmPolyline)copies.Single();
            Assert.NotEqual(poly.Handle, copy.Handle);
            Assert.True(copy.GetVertices()[0].Point.Equals(new HmPoint2D(0, 10)));
            Assert.Equal(2, doc.Entities.Count);

            Assert.True(doc.Explode(new List<HmEntity> { poly }, out var parts));
            Assert.Equal(new[] { "HmLine", "HmArc" }, parts.Select(p => p.GetType().Name));
            Assert.Null(doc.Entities.GetEntityByHandle(poly.Handle));
        }

        [Fact]
        public void LayersCanBeAddedMadeCurrentAndRemovedButNotTheCurrentOne()
        {
            Assert.True(doc.Layers.Add(new HmLayer("walls") { ColorIndex = 1 }));
            Assert.True(doc.Layers.SetAsCurrent("walls"));
            HmSymbolTableRecord current = null;
            Assert.True(doc.Layers.GetCurrent(ref current));
            Assert.Equal("walls", current.Name);

            Assert.False(doc.Layers.Remove("walls"));
            Assert.False(doc.Layers.Remove("0"));
            Assert.True(doc.Layers.SetAsCurrent("0"));
            Assert.True(doc.Layers.Remove("walls"));
            Assert.DoesNotContain("walls", doc.Layers.ReadNames());
        }

        [Fact]
        public void XDataIsWrittenToTheEntityAndReadBack()
        {
            var line = Line(0, 0, 1, 1);
            doc.Entities.Add(line);

            Assert.True(doc.XData.RegisterApplication("LANRILIX", 2));
            Assert.True(line.SetXData("LANRILIX", 1, "pipe-7"));
            Assert.Equal("pipe-7", line.GetXDataValue("LANRILIX", 1));
        }
    }
}
