/*
 * Exercises the drawing wrapper end to end. Each test gets a fresh drawing from the constructor
 * and disposes it afterwards. It adds entities through doc.Entities or doc.Blocks, runs one
 * editing or query operation, and reads the results back by handle to check their geometry. Small
 * static helpers build lines, polylines and points, and compare coordinates to six decimals, so
 * each assertion is a plain set of numbers. Some tests also open a database transaction and read
 * the stored native objects, to check values that only the database holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HmGeometry;
using LanriLix.Entities;
using Teigha.DatabaseServices;
using Xunit;

namespace LanriLix.Tests
{
    /// <summary>
    /// Editing, trimming, boundary tracing, quad trees and view queries through DravoTo, EntityList and their extensions.
    /// </summary>
    public class EditTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of this class for each test, so every test has its own
        /// drawing and no state carries over between tests.
        /// </summary>
        readonly DravoTo doc = new DravoTo();

        /// <summary>
        /// StartNew must run before a test adds anything. The tests assume it leaves an empty
        /// drawing: the count of 4 in the first test is two added entities plus two copies.
        /// </summary>
        public EditTests() => doc.StartNew();

        /// <summary>
        /// xUnit calls Dispose after every test, which releases the drawing that the constructor
        /// started.
        /// </summary>
        public void Dispose() => doc.Dispose();

        /// <summary>
        /// Every line lies in the z = 0 plane, which is the plane all the 2D checks here assume.
        /// </summary>
        static HmLine Line(double x1, double y1, double x2, double y2) => new HmLine(new HmPoint3D(x1, y1, 0), new HmPoint3D(x2, y2, 0));

        /// <summary>
        /// Takes flat x,y pairs, so Poly(false, 0, 0, 5, 0, 5, 5) gives the vertices (0,0), (5,0)
        /// and (5,5). The array must hold an even count, otherwise xy[i + 1] runs past its end.
        /// </summary>
        static HmPolyline Poly(bool closed, params double[] xy)
        {
            var poly = new HmPolyline2D { Closed = closed };
            for (int i = 0; i < xy.Length; i += 2) poly.Vertices.Add(new HmVertex2D(xy[i], xy[i + 1]));
            return new HmPolyline(poly);
        }

        /// <summary>
        /// Looks the entity up again by handle, so assertions see what the drawing holds after an
        /// edit. The cast throws InvalidCastException if the stored entity has another type.
        /// </summary>
        T Get<T>(HmEntity ent) where T : HmEntity => (T)doc.Entities.GetEntityByHandle(ent.Handle);

        /// <summary>
        /// Six decimal places absorb the floating-point error that scaling, offsetting and arc math
        /// leave in coordinates.
        /// </summary>
        static void Near(double x, double y, HmPoint3D p) { Assert.Equal(x, p.X, 6); Assert.Equal(y, p.Y, 6); }

        static HmPoint3D P(double x, double y) => new HmPoint3D(x, y, 0);

        /// <summary>
        /// Returns a closed square from (min,min) to (max,max), with its corners listed
        /// counterclockwise from the lower left.
        /// </summary>
        static HmPolyline Square(double min, double max) => Poly(true, min, min, max, min, max, max, min, max);

        /// <summary>
        /// Returns the bounds as xMin, xMax, yMin, yMax rounded to six places, so a traced loop can
        /// be compared with an exact array.
        /// </summary>
        static double[] Box(HmPolyline2D loop)
        {
            var b = loop.Get_Bounds2D();
            return new[] { b.xMin, b.xMax, b.yMin, b.yMax }.Select(x => Math.Round(x, 6)).ToArray();
        }

        /// <summary>
        /// Checks overlap on both axes using closed intervals, so boxes that only touch at an edge
        /// still count as meeting.
        /// </summary>
        static bool Meets(HmBounds2D a, HmBounds2D b) => a.xMin <= b.xMax && b.xMin <= a.xMax && a.yMin <= b.yMax && b.yMin <= a.yMax;

        [Fact]
        public void ScaleCopyByHandlesAndListCopyTransformTheDrawing()
        {
            var circle = new HmCircle(P(2, 0), 1);
            var line = Line(0, 0, 1, 1);
            doc.Entities.AddRange(new List<HmEntity> { circle, line });

            // Scaling by 3 about the origin moves the centre from (2,0) to (6,0) and the radius
            // from 1 to 3.
            Assert.True(doc.Scale(new List<long> { circle.Handle }, 3, P(0, 0)));
            var scaled = Get<HmCircle>(circle);
            Near(6, 0, scaled.Center);
            Assert.Equal(3, scaled.Radius, 9);
            // Scaling by 2 about (1,1) maps the start (0,0) to 1 + 2 * (0 - 1) = -1 on each axis.
            Assert.True(doc.Scale(new List<HmEntity> { line }, 2, P(1, 1)));
            Near(-1, -1, Get<HmLine>(line).StartPoint);

            // The move by (1,1) brings the start from (-1,-1) to (0,0), so the copy offset by
            // (0,5) starts at (0,5).
            Assert.True(doc.Move(new List<long> { line.Handle }, new HmVector3D(1, 1, 0)));
            Assert.True(doc.Copy(new List<long> { line.Handle }, new HmVector3D(0, 5, 0), out var handles));
            Near(0, 5, ((HmLine)doc.Entities.GetEntityByHandle(handles.Single())).StartPoint);

            // Query turns handles into an entity list whose Copy returns the new entities rather
            // than handles. The circle at (6,0) shifted by 10 lands at (16,0).
            Assert.True(doc.Entities.Query(new List<long> { circle.Handle }).Copy(new HmVector3D(10, 0, 0), out var copies));
            Near(16, 0, ((HmCircle)copies.Single()).Center);
            Assert.Equal(4, doc.Entities.Count);
        }

        [Fact]
        public void BurstKeepsAttributeValuesAndWidthsAreSetPerSegment()
        {
            // The definition tagged NO is the one the reference fills in: the reference's
            // attribute under the same tag carries the value P-7.
            var def = new HmAttributeDefinition(new HmPoint3D(0, 1, 0), 1, 0, "def") { Tag = "NO" };
            Assert.True(doc.Blocks.Add(new HmBlock("B") { Entities = { Line(0, 0, 2, 0), def } }));
            var blockRef = new HmBlockReference("B", new HmPoint3D(10, 0, 0), "0");
            blockRef.AttributeDictionary.Add("NO", new HmAttributeReference("NO", "P-7"));
            doc.Entities.Add(blockRef);

            // The reference is inserted at (10,0), so the block line (0,0)-(2,0) ends at (12,0).
            // The attribute comes back as plain text holding the reference's value, not the
            // definition's default.
            Assert.True(doc.Burst(new List<long> { blockRef.Handle }, out var parts));
            var ents = parts.Select(h => doc.Entities.GetEntityByHandle(h)).ToList();
            Near(12, 0, ents.OfType<HmLine>().Single().EndPoint);
            Assert.Equal("P-7", ents.OfType<HmText>().Single().TextString);

            var poly = Poly(false, 0, 0, 5, 0, 5, 5);
            doc.Entities.Add(poly);
            // Widths are set by segment index. Segment 1 gets start width 0.5 and end width 2,
            // while segment 0 keeps a start width of 0.
            Assert.True(doc.SetStartWidth(poly, 1, 0.5));
            Assert.True(doc.SetEndWidth(poly, 1, 2));
            // The native Polyline is opened read-only, so the widths checked are the ones stored
            // in the database.
            using (var tr = doc.GetDatabase().TransactionManager.StartTransaction())
            {
                var pline = (Polyline)tr.GetObject(doc.ChangeHandleToObjectId(poly.Handle), OpenMode.ForRead);
                Assert.Equal(new[] { 0.0, 0.5 }, new[] { pline.GetStartWidthAt(0), pline.GetStartWidthAt(1) });
                Assert.Equal(2, pline.GetEndWidthAt(1));
            }
        }

        [Fact]
        public void ExtendReachesTheNearestBoundaryAtThePickedEnd()
        {
            var line = Line(0, 0, 5, 0);
            var poly = Poly(false, 2, 3, 5, 3, 5, 8);
            var wallRight = Line(10, -5, 10, 5);
            var wallLeft = Line(0, -5, 0, 10);
            doc.Entities.AddRange(new List<HmEntity> { line, poly, wallRight, wallLeft });

            // The pick point (4,0) is nearer the end at (5,0), so that end moves out to the
            // boundary at x = 10.
            Assert.True(doc.Extend(new[] { line }, new[] { wallRight }, new[] { P(4, 0) }));
            Near(10, 0, Get<HmLine>(line).EndPoint);
            // The pick (2.5,3) is nearer the polyline's first vertex (2,3), so the polyline
            // extends left along y = 3 to the wall at x = 0.
            Assert.True(doc.Entities.Query(new[] { poly.Handle }).Extend(new List<HmEntity> { wallLeft }, new List<HmPoint3D> { P(2.5, 3) }));
            Assert.True(Get<HmPolyline>(poly).GetVertices()[0].Point.Equals(new HmPoint2D(0, 3)));
        }

        [Fact]
        public void TrimCutsThePickedPieceAndTrimAllAndTrimRegionCutAtThePolygon()
        {
            var host = Line(0, 0, 10, 0);
            host.ColorIndex = 3;
            var cutter = Line(5, -5, 5, 5);
            var circle = new HmCircle(P(30, 30), 1);
            doc.Entities.AddRange(new List<HmEntity> { host, cutter, circle });

            // The pick (8,0) lies right of the cutter at x = 5. The remaining piece therefore ends
            // at (5,0) and keeps colour index 3 from the host.
            Assert.True(doc.Trim(new[] { host }, new[] { cutter }, new[] { P(8, 0) }, out var trimmed));
            var piece = (HmLine)trimmed.Cast<HmEntity>().Single();
            Near(5, 0, piece.EndPoint);
            Assert.Equal(3, piece.ColorIndex);

            // the region query reads the QTree that LoadDatabase fills
            foreach (var ent in new HmEntity[] { host, circle })
                doc.Entities.QTree.Add(new QTreeObject(new System.Drawing.RectangleF((float)ent.Bounds.xMin, (float)ent.Bounds.yMin, (float)ent.Bounds.Width, (float)ent.Bounds.Height), doc.ChangeHandleToObjectId(ent.Handle)));
            var square = new HmPolyline2D { Closed = true, Vertices = { new HmVertex2D(2, -1), new HmVertex2D(4, -1), new HmVertex2D(4, 1), new HmVertex2D(2, 1) } };
            Assert.True(doc.Entities.TrimRegion(new System.Drawing.RectangleF(-1, -1, 50, 50), square, true, out var keep, out var del, out var cut));
            Assert.Equal(circle.Handle, keep.Single().Handle);
            Assert.Equal(host.Handle, del.Single().Handle);
            Assert.Equal(new[] { 0.0, 4.0 }, cut.Cast<HmLine>().Select(l => l.StartPoint.X).OrderBy(x => x));

            // With false, TrimAll keeps only what lies inside the square. Lines clip to x 2..4,
            // while the cutter at x = 5 and the circle at (30,30) are left out.
            Assert.True(doc.TrimAll(square, false));
            Assert.Equal(new[] { 2.0, 4.0 }, doc.Entities.ToList().OfType<HmLine>().SelectMany(l => new[] { l.StartPoint.X, l.EndPoint.X }).Distinct().OrderBy(x => x));
            Assert.Empty(doc.Entities.ToList().OfType<HmCircle>());
        }

        [Fact]
        public void OffsetMakesParallelCurvesOfEachKind()
        {
            var line = Line(0, 0, 10, 0);
            var arc = new HmArc(P(0, 0), 5, 0, Math.PI / 2);
            var circle = new HmCircle(P(0, 0), 3);
            var square = Poly(true, 0, 0, 10, 0, 10, 10, 0, 10);
            doc.Entities.AddRange(new List<HmEntity> { line, arc, circle, square });

            // An offset distance of 2 moves the line to y = -2, grows the arc radius from 5 to 7
            // and the circle from 3 to 5, and pushes the square out to -2..12. The handles come
            // back in input order.
            Assert.True(doc.Offset(new List<long> { line.Handle, arc.Handle, circle.Handle, square.Handle }, 2, out var handles));
            var res = handles.Select(h => doc.Entities.GetEntityByHandle(h)).ToList();
            Near(10, -2, ((HmLine)res[0]).EndPoint);
            Assert.Equal(7, ((HmArc)res[1]).Radius, 9);
            Assert.Equal(5, ((HmCircle)res[2]).Radius, 9);
            Assert.Equal(new[] { -2.0, -2, 12, -2, 12, 12, -2, 12 }, ((HmPolyline)res[3]).GetVertices().SelectMany(v => new[] { Math.Round(v.Point.X, 9), Math.Round(v.Point.Y, 9) }));
        }

        [Fact]
        public void FilletJoinsTwoLinesWithATangentArc()
        {
            var host = Line(0, 0, 10, 0);
            var guest = Line(10, 0, 10, 10);
            doc.Entities.AddRange(new List<HmEntity> { host, guest });

            // A fillet of radius 2 at the corner (10,0) puts the arc centre 2 in from both lines,
            // at (8,2). The lines are cut back to the tangent points (8,0) and (10,2).
            Assert.True(doc.Fillet(new[] { host }, new[] { guest }, 2, true, out var arcs));
            var arc = (HmArc)arcs.Cast<HmEntity>().Single();
            Near(8, 2, arc.Center);
            Assert.Equal(2, arc.Radius, 9);
            Near(8, 0, Get<HmLine>(host).EndPoint);
            Near(10, 2, Get<HmLine>(guest).StartPoint);
        }

        [Fact]
        public void CurveAlignedTextFollowsTheOffsetCurveAndGeometryBecomesEntities()
        {
            var line = Line(0, 0, 0, 100);
            doc.Entities.Add(line);
            // The first character lands at (3,10), rotated by pi/2 to follow the vertical line.
            // The second character sits at the same x and further up the line.
            Assert.True(doc.AddCurveAlignedText("AB", line, 10, true, 3, "Standard", 2.5, 1, out var texts));
            Assert.Equal(2, texts.Count);
            Near(3, 10, texts[0].Position);
            Assert.Equal(3, texts[1].Position.X, 6);
            Assert.True(texts[1].Position.Y > 11);
            Assert.Equal(Math.PI / 2, texts[0].Rotation, 6);
            var db = doc.GetDatabase();
            using (var tr = db.TransactionManager.StartTransaction())
                Assert.Equal(3, ((BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead)).Cast<ObjectId>().Count()); // the line and the two texts: the offset curve they follow is gone

            // Builds a two-vertex polyline and an arc between (1,0) and (-1,0). The assertions fix
            // the created arc entity's start at (-1,0) and its end at (1,0).
            var geoms = new HmGEntity[] { new HmPolyline2D { Vertices = { new HmVertex2D(0, 0), new HmVertex2D(1, 0) } }, new HmArc2D(new HmPoint2D(1, 0), new HmPoint2D(-1, 0), -1) };
            // Every created entity takes the layer passed in. For the polyline geometry, the type
            // name argument yields an Hm2DPolyline.
            var ents = DravoTo.CreateHmEntitiesFromGeom(geoms, "walls", "Hm2DPolyline");
            Assert.IsType<Hm2DPolyline>(ents[0]);
            var arc = (HmArc)ents[1];
            Near(-1, 0, arc.StartPoint);
            Near(1, 0, arc.EndPoint);
            Assert.All(ents, e => Assert.Equal("walls", e.Layer));
        }

        [Fact]
        public void TrimDirectKeepsThePieceInsideTheRecCutterAndErasesTheCutter()
        {
            // The cutter must sit on the layer rec, which is created first. The open host runs
            // across the 2..8 square along y = 5.
            Assert.True(doc.Layers.Add(new HmLayer("rec")));
            var cutter = Square(2, 8);
            cutter.Layer = "rec";
            var host = Poly(false, 0, 5, 10, 5);
            doc.Entities.AddRange(new List<HmEntity> { cutter, host });
            // TrimDirect takes no arguments. Afterwards a polyline with a handle other than the
            // host's runs from x 2 to 8, and the cutter's handle is gone from the current space.
            doc.TrimDirect();
            using (var tr = doc.GetDatabase().TransactionManager.StartTransaction())
            {
                var ents = ((BlockTableRecord)tr.GetObject(doc.GetDatabase().CurrentSpaceId, OpenMode.ForRead)).Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead)).OfType<Polyline>().ToList();
                Assert.DoesNotContain(ents, p => p.Handle.Value == cutter.Handle);
                var piece = ents.Single(p => p.Handle.Value != host.Handle);
                Assert.Equal(2, piece.StartPoint.X, 6);
                Assert.Equal(8, piece.EndPoint.X, 6);
            }
        }

        [Fact]
        public void TraceBoundaryGivesTheEnclosingLoopAndTheLoopsDirectlyInside()
        {
            // Three nested squares (0..100, 20..80, 40..60) plus a closed loop at 5..15 by 85..95.
            // A bulge of 0.5 on the 10-long right edge bows that edge out by 0.5 * 10 / 2 = 2.5,
            // to x 17.5.
            doc.Entities.AddRange(new List<HmEntity> { Square(0, 100), Square(20, 80), Square(40, 60), new HmPolyline(new HmPolyline2D { Closed = true, Vertices = { new HmVertex2D(5, 85), new HmVertex2D(15, 85, 0.5), new HmVertex2D(15, 95), new HmVertex2D(5, 95) } }) });

            // From (10,10) the enclosing loop is the outer square, listed first. It is followed by
            // the loops directly inside it: the bulged loop and the 20..80 square, but not 40..60,
            // which sits inside 20..80.
            var loops = doc.TraceBoundary(P(10, 10)).ToList();
            Assert.Equal(new[] { 0.0, 100, 0, 100 }, Box(loops[0]));
            Assert.Equal(new[] { new[] { 5.0, 17.5, 85, 95 }, new[] { 20.0, 80, 20, 80 } }, loops.Skip(1).Select(Box).OrderBy(b => b[0]));
            // With false only the enclosing loop comes back, and from (30,30) that is the 20..80
            // square.
            Assert.Equal(new[] { 20.0, 80, 20, 80 }, Box(doc.TraceBoundary(P(30, 30), false).Single()));
        }

        [Fact]
        public void QuadTreeQueriesReturnExactlyTheEntitiesMet()
        {
            var lines = new List<HmEntity>();
            // Builds an 8 by 8 grid of diagonal segments, spaced 10 apart, each spanning 5 on both
            // axes.
            for (int i = 0; i < 8; i++)
                for (int j = 0; j < 8; j++)
                    lines.Add(Line(i * 10, j * 10, i * 10 + 5, j * 10 + 5));
            doc.Entities.AddRange(lines);
            doc.Entities.BuildQuadTree(false, true);
            var tree = doc.Entities.QuadTree;

            // HmBounds2D takes xMin, xMax, yMin, yMax. The x range 12..28 meets the columns 10..15
            // and 20..25, and the y range 12..48 meets rows 10 through 40, giving 2 * 4 = 8 lines.
            var query = new HmBounds2D(12, 28, 12, 48);
            var expected = lines.Where(l => Meets(l.Bounds, query)).Select(l => l.Handle).OrderBy(h => h);
            Assert.Equal(8, expected.Count());
            Assert.Equal(expected, tree.GetObjects(query).Select(o => o.SourceEntity.Handle).OrderBy(h => h));

            // A ray from (-10,12) along +x crosses only the row whose y range 10..15 contains 12,
            // so it hits the eight lines with yMin 10.
            var hits = tree.GetObjects(new HmPoint2D(-10, 12), HmVector2D.AxisX).Select(o => o.SourceEntity.Handle).OrderBy(h => h);
            Assert.Equal(lines.Where(l => l.Bounds.yMin == 10).Select(l => l.Handle), hits);
        }

        [Fact]
        public void OSnapFindsEndMidCentreAndInsertionPointsAndTheTreeFollowsAddAndRemove()
        {
            Assert.True(doc.Blocks.Add(new HmBlock("B") { Entities = { Line(0, 0, 1, 1) } }));
            var line = Line(0, 0, 10, 0);
            var blockRef = new HmBlockReference("B", P(50, 0), "0");
            doc.Entities.AddRange(new List<HmEntity> { line, new HmCircle(P(30, 0), 4), blockRef });
            // The value is set before BuildQuadTree so that the build reads it.
            doc.Entities.MinimumQTreeBuildCount = 0;
            doc.Entities.BuildQuadTree(false);

            // Searches a 4 by 4 box centred on (x,y) for the given mode. It returns the snap
            // point, or null when the box holds no point of that mode.
            HmPoint2D Snap(double x, double y, HmObjectSnapModes mode)
            {
                doc.Entities.QuadTree.FindOSnapPoint(new HmBounds2D(x - 2, x + 2, y - 2, y + 2), mode, 2, 0, out var pt, out var ents);
                return pt;
            }
            Assert.Equal(new HmPoint2D(10, 0), Snap(9, 1, HmObjectSnapModes.EndPoint));
            Assert.Equal(new HmPoint2D(5, 0), Snap(6, 1, HmObjectSnapModes.MidPoint));
            Assert.Null(Snap(6, 1, HmObjectSnapModes.EndPoint)); // the midpoint only with its own mode
            // With both modes set, a box around the line's midpoint still yields a single snapped
            // entity.
            doc.Entities.QuadTree.FindOSnapPoint(new HmBounds2D(4, 8, -1, 3), HmObjectSnapModes.EndPoint | HmObjectSnapModes.MidPoint, 2, 0, out _, out var snapped);
            Assert.Single(snapped);
            // Near (6,1) only the line lies within reach, and it has no centre. The circle's
            // centre (30,0) is found from (31,1).
            Assert.Null(Snap(6, 1, HmObjectSnapModes.Center));
            Assert.Equal(new HmPoint2D(30, 0), Snap(31, 1, HmObjectSnapModes.Center));
            // The block reference snaps to its insertion point (50,0).
            Assert.Equal(new HmPoint2D(50, 0), Snap(49, 1, HmObjectSnapModes.Insertion));

            // After adding one line and removing the other, the tree is rebuilt. The snap then
            // finds the new end (10,20) and no longer the removed end (10,0).
            var added = Line(0, 20, 10, 20);
            doc.Entities.Add(added);
            doc.Entities.Remove(line);
            doc.Entities.BuildQuadTree(false);
            Assert.Equal(new HmPoint2D(10, 20), Snap(9, 19, HmObjectSnapModes.EndPoint));
            Assert.Null(Snap(9, 1, HmObjectSnapModes.EndPoint));
        }

        [Fact]
        public void ViewQueriesFollowTheDrawingExtentsAndTheViewport()
        {
            var circle = new HmCircle(P(20, 5), 5);
            doc.Entities.AddRange(new List<HmEntity> { Line(0, 0, 10, 0), circle });

            Assert.True(doc.GetBounds(out var all));
            Assert.Equal(new[] { 0.0, 25, 0, 10 }, new[] { all.xMin, all.xMax, all.yMin, all.yMax });
            var box = doc.GetTeighaBounds(circle.Handle);
            Near(15, 0, box.Min);
            Near(25, 10, box.Max);
            // After zooming to the drawing extents, the view bounds equal those extents once
            // rounded to nine places.
            doc.ZoomExtendOnlyDocument();
            var view = doc.GetViewBounds();
            Assert.Equal(new[] { 0.0, 25, 0, 10 }, new[] { view.xMin, view.xMax, view.yMin, view.yMax }.Select(x => Math.Round(x, 9)));

            // Setting the viewpoint along -x is checked through the stored viewport record: a
            // twist of 1.5 pi and a width of 25.
            doc.SetPlanarViewpoint(false, new Teigha.Geometry.Vector3d(-1, 0, 0));
            using (var tr = doc.GetDatabase().TransactionManager.StartTransaction())
            {
                var vtr = (ViewportTableRecord)tr.GetObject(doc.GetDatabase().CurrentViewportTableRecordId, OpenMode.ForRead);
                Assert.Equal(1.5 * Math.PI, vtr.ViewTwist, 9);
                Assert.Equal(25, vtr.Width, 9);
            }

            // Setting LinearUnit writes the database Lunits value, and Architectural is stored as
            // 4.
            doc.LinearUnit = LinearUnits.Architectural;
            Assert.Equal(4, doc.GetDatabase().Lunits);
        }

        [Fact]
        public void FontsAndBlocksAreReadAsGeometry()
        {
            string font = null;
            bool bold = true, italic = true;
            // An empty style name yields the default font, with bold and italic reported false
            // even though both were passed in as true.
            Assert.True(doc.Get_FontDescriptor("", ref font, ref bold, ref italic));
            Assert.Equal(("Malgun Gothic", false, false), (font, bold, italic));
            Assert.True(doc.TextStyles.Add(new HmTextStyle("Title", "Arial", true, false)));
            // A named style reports its own font and its bold flag.
            Assert.True(doc.Get_FontDescriptor("Title", ref font, ref bold, ref italic));
            Assert.Equal(("Arial", true), (font, bold));

            Assert.True(doc.Blocks.Add(new HmBlock("B") { Origin = P(1, 1), Entities = { Line(1, 1, 4, 5) } }));
            var block = doc.Get_HmBlock("B", true);
            Near(1, 1, block.Origin);
            Assert.Equal(5, ((HmLine3D)block.Entities.Single()).Length, 9);
            // GetHmGEntities returns objects distinct from those in the Get_HmBlock result, with
            // the same coordinates.
            var geoms = doc.GetHmGEntities("B");
            Near(4, 5, ((HmLine3D)geoms.Single()).EndPoint);
            Assert.NotSame(block.Entities[0], geoms[0]);
            // An unknown block name yields null.
            Assert.Null(doc.Get_HmBlock("none"));
        }
    }
}
