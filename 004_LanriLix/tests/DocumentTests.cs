/*
 * Exercises the drawing document through DravoTo: a fresh drawing's default tables, moving,
 * rotating, mirroring, copying and exploding entities, and the layer table's removal rules. Each
 * test gets its own DravoTo, started with StartNew, and its own temporary folder; Dispose releases
 * both. After each edit the entity is read back by handle, so the checks see what the drawing
 * holds rather than the object passed in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using HmGeometry;
using LanriLix.Entities;
using Teigha.DatabaseServices;
using Xunit;

namespace LanriLix.Tests
{
    /// <summary>
    /// Jobs of the drawing document run through DravoTo and its lists on the Teigha stand-in (editing, layers, exports).
    /// Open, FileOpen and EntityList.LoadDatabase run on Mono with the WPF run-time stand-ins copied beside the tests;
    /// DrawingJobTests opens saved drawings through them.
    /// </summary>
    public class DocumentTests : IDisposable
    {
        /// <summary>
        /// A GUID in the folder name keeps each test instance's files apart; Dispose deletes the
        /// folder with everything in it.
        /// </summary>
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

        /// <summary>
        /// Builds a line in the XY plane (z = 0).
        /// </summary>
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
        public void MoveRotateAndMirrorChangeTheDrawing()
        {
            var line = Line(0, 0, 10, 0);
            doc.Entities.Add(line);

            Assert.True(doc.Move(new List<HmEntity> { line }, new HmVector3D(1, 2, 0)));
            var moved = (HmLine)doc.Entities.GetEntityByHandle(line.Handle);
            // Moving (0,0)-(10,0) by (1,2) puts the start at (1,2) and the end at (11,2).
            Assert.True(moved.StartPoint.Equals(new HmPoint3D(1, 2, 0)));

            Assert.True(doc.Rotate(new List<HmEntity> { moved }, 90, new HmVector3D(0, 0, 1), new HmPoint3D(1, 2, 0), false));
            var rotated = (HmLine)doc.Entities.GetEntityByHandle(line.Handle);
            // Rotating by 90 about the z axis through (1,2) turns the end (11,2), which lies 10 to
            // the right of the centre, to 10 above it: (1,12).
            Assert.True(rotated.EndPoint.Equals(new HmPoint3D(1, 12, 0)));

            Assert.True(doc.Mirror(new List<HmEntity> { rotated }, new HmPoint3D(0, 0, 0), new HmPoint3D(10, 0, 0)));
            var mirrored = (HmLine)doc.Entities.GetEntityByHandle(line.Handle);
            // Mirroring across the line through (0,0) and (10,0), the x axis, flips the sign of y,
            // so (1,12) becomes (1,-12).
            Assert.True(mirrored.EndPoint.Equals(new HmPoint3D(1, -12, 0)));
        }

        [Fact]
        public void CopyAddsMovedCopiesAndExplodeSplitsAPolyline()
        {
            // The third value on the second vertex makes its segment curved. Exploding therefore
            // yields a line and then an arc.
            var poly = new HmPolyline(new HmPolyline2D { Vertices = { new HmVertex2D(0, 0), new HmVertex2D(4, 0, 1), new HmVertex2D(4, 4) } });
            doc.Entities.Add(poly);

            Assert.True(doc.Copy(new List<HmEntity> { poly }, new HmVector3D(0, 10, 0), out var copies));
            var copy = (HmPolyline)copies.Single();
            Assert.NotEqual(poly.Handle, copy.Handle);
            // The copy's first vertex is the original (0,0) moved by (0,10).
            Assert.True(copy.GetVertices()[0].Point.Equals(new HmPoint2D(0, 10)));
            Assert.Equal(2, doc.Entities.Count);

            Assert.True(doc.Explode(new List<HmEntity> { poly }, out var parts));
            Assert.Equal(new[] { "HmLine", "HmArc" }, parts.Select(p => p.GetType().Name));
            // Exploding replaces the polyline, so its handle no longer resolves.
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

            // The current layer cannot be removed, and neither can layer 0, even while it is not
            // current.
            Assert.False(doc.Layers.Remove("walls"));
            Assert.False(doc.Layers.Remove("0"));
            Assert.True(doc.Layers.SetAsCurrent("0"));
            Assert.True(doc.Layers.Remove("walls"));
            Assert.DoesNotContain("walls", doc.Layers.ReadNames());
        }
    }
}
