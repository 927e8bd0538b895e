/*
 * Runs each scenario against a fresh DravoTo. xUnit builds a new test class instance per test, so
 * the constructor gives every test its own temporary folder and an already started document, and
 * Dispose releases both. Checks go through Written and Show, which flatten an entity's public
 * properties into name-to-text pairs with rounded numbers, and through AssertKept, which requires
 * every value set on the written entity to reappear on the one read back. Kinds supplies one
 * factory per entity kind to the theory, and each factory receives the document so it can register
 * the blocks its entity needs. Tests that change process-wide state, such as the current directory
 * or the shared AngleMode option, restore it in a finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using HmGeometry;
using DBRecord;
using LanriLix.Entities;
using Xunit;

namespace LanriLix.Tests
{
    /// <summary>A kind with no entity Control.</summary>
    public class HmRotatedDimension : HmDimension { }

    /// <summary>
    /// The drawing document's jobs as a caller runs them through DravoTo: new from the template, save in each form and open
    /// again, every entity kind through its Control, symbol tables, dictionaries and XData.
    /// </summary>
    public class DrawingJobTests : IDisposable
    {
        /// <summary>
        /// A Guid in "N" format (32 hex digits, no hyphens) makes the folder name unique per test
        /// instance, so files saved by different tests never collide.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "lanrilix-" + Guid.NewGuid().ToString("N"));
        readonly DravoTo doc = new DravoTo();

        public DrawingJobTests()
        {
            Directory.CreateDirectory(dir);
            doc.StartNew();
        }

        public void Dispose()
        {
            doc.Dispose();
            // The delete is recursive, so the saved drawings and the .epsg file written by tests
            // go with the folder; the document is disposed first.
            Directory.Delete(dir, true);
        }

        /// <summary>The values a caller set (nulls left out) as text, numbers rounded, nested geometry by its numbers.</summary>
        static Dictionary<string, string> Written(object o) => o.GetType().GetProperties()
            .Where(p => p.GetIndexParameters().Length == 0 && !new[] { "Geometry", "Bounds", "HmDocFileName", "XData" }.Contains(p.Name))
            .Select(p => (p.Name, v: p.GetValue(o))).Where(x => x.v != null && !(x.v is ICollection c && c.Count == 0)).ToDictionary(x => x.Name, x => Show(x.v, 2));

        /// <summary>
        /// Turns a value into text for comparison. Doubles are rounded to 6 places and floats to 4,
        /// in the invariant culture, so 0.1 + 0.2 (0.30000000000000004) prints as "0.3" on any
        /// machine. Strings are matched before IEnumerable, which they also are, so they are not
        /// split into characters. Other sequences become "[a,b]" with their items at the same
        /// depth. Other objects expand to "{Name=value,...}" one level shallower each time until
        /// depth 0, where ToString is used.
        /// </summary>
        static string Show(object v, int depth)
        {
            switch (v)
            {
                case null: return "null";
                case double d: return Math.Round(d, 6).ToString(CultureInfo.InvariantCulture);
                case float f: return Math.Round(f, 4).ToString(CultureInfo.InvariantCulture);
                case string s: return s;
                case IEnumerable e: return "[" + string.Join(",", e.Cast<object>().Select(x => Show(x, depth))) + "]";
            }
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || depth == 0) return v.ToString();
            // Only properties of value type or string are expanded. Indexers are skipped because
            // GetValue would need arguments, and a nested property of any other class type is left
            // out entirely.
            return "{" + string.Join(",", t.GetProperties().Where(p => p.GetIndexParameters().Length == 0 && (p.PropertyType.IsValueType || p.PropertyType == typeof(string)))
                .Select(p => p.Name + "=" + Show(p.GetValue(v), depth - 1))) + "}";
        }

        /// <summary>
        /// Passes when the read entity has the same runtime type and, for every non-null, non-empty
        /// property of the written one, the same text. Properties that exist or are filled only on
        /// the read side are ignored. A mismatch reports, for example, "HmCircle.Radius: 2 came
        /// back 2.5".
        /// </summary>
        static void AssertKept(HmEntity written, HmEntity read)
        {
            Assert.Equal(written.GetType(), read.GetType());
            var back = Written(read);
            foreach (var pair in Written(written))
                Assert.True(back.TryGetValue(pair.Key, out var value) && value == pair.Value, $"{written.GetType().Name}.{pair.Key}: {pair.Value} came back {value}");
        }

        static HmPoint3D P(double x, double y, double z = 0) => new HmPoint3D(x, y, z);

        /// <summary>One entity of each kind that has a Control, with a few properties set.</summary>
        public static IEnumerable<object[]> Kinds() => new Dictionary<string, Func<DravoTo, HmEntity>>
        {
            ["line"] = d => new HmLine(P(0, 0), P(10, 5)) { ColorIndex = 1, Layer = "walls", Transparency = new HmTransparency(HmTransparencyMethod.kByAlpha) { Alpha = 100 } },
            ["arc"] = d => new HmArc(P(1, 1), 3, 0.5, 2),
            ["circle"] = d => new HmCircle(P(5, 5), 2) { LineTypeScale = 2 },
            ["ellipse"] = d => new HmEllipse(new HmPlane3D(), P(0, 0), 4, 2),
            ["elliptical arc"] = d => new HmEllipse(new HmPlane3D(), P(0, 0), 4, 2) { StartAngle = 0.5, EndAngle = 2 },
            ["lwpolyline"] = d => new HmPolyline(new HmPolyline2D { Vertices = { new HmVertex2D(0, 0), new HmVertex2D(4, 0, 1), new HmVertex2D(4, 4) } }),
            ["rect"] = d => new HmRect(new HmRectangle3D(new[] { P(0, 0), P(4, 0), P(4, 2), P(0, 2) })),
            ["polyline2d"] = d => new Hm2DPolyline(new HmPolyline2D { Vertices = { new HmVertex2D(0, 0), new HmVertex2D(3, 1), new HmVertex2D(5, 0) } }),
            ["polyline3d"] = d => new Hm3DPolyline(new HmPolyline3D(new List<HmPoint3D> { P(0, 0, 0), P(1, 2, 3), P(4, 4, 1) })),
            ["spline"] = d => new HmSpline(new HmGBSpline(new List<HmPoint4D> { new HmPoint4D(0, 0, 0, 1), new HmPoint4D(2, 3, 0, 1), new HmPoint4D(5, 0, 0, 1), new HmPoint4D(7, 2, 0, 1) }, 3, false, false), 0.01),
            ["ray"] = d => new HmRay(P(1, 1), P(2, 3)),
            ["xline"] = d => new HmXline(P(0, 1), P(1, 2)),
            ["text"] = d => new HmText(P(2, 3), 2.5, 0.3, "가나"),
            ["mtext"] = d => new HmMText(P(1, 2), 3, "first\\Psecond"),
            ["attribute definition"] = d => new HmAttributeDefinition(P(1, 1), 2, 0, "value") { Tag = "TAG", Prompt = "Tag?" },
            ["block reference"] = d =>
            {
                // Defines block B1 with a line and an attribute definition tagged NO, and
                // registers it in the document before returning the reference that names it.
                var block = new HmBlock("B1") { Entities = { new HmLine(P(0, 0), P(1, 1)), new HmAttributeDefinition(P(0, 1), 1, 0, "v") { Tag = "NO" } } };
                d.Blocks.Add(block);
                var br = new HmBlockReference("B1", P(5, 5), "0") { Rotation = 0.5, ScaleX = 2 };
                // The reference's attribute is keyed by the same tag as the block's definition and
                // carries its own value, "42".
                br.AttributeDictionary.Add("NO", new HmAttributeReference("NO", "42"));
                return br;
            },
            ["arc leader"] = d =>
            {
                // Registers a two-line arrowhead block named "_Arrow1" before the arc leader is
                // built. The theory later expects the leader's block to hold a block reference
                // beside its arc and text.
                d.Blocks.Add(new HmBlock("_Arrow1") { Entities = { new HmLine(P(0, 0), P(-1, 0.3)), new HmLine(P(0, 0), P(-1, -0.3)) } });
                return new HmArcLeader { Arc = new HmArc(P(0, 0), 5, 0.3, 1.2), Text = new HmMText(P(0, 0), 1, "R5") };
            },
            ["leader"] = d => new HmLeader(new HmPolyline3D(new List<HmPoint3D> { P(0, 0), P(5, 5), P(8, 5) })) { Dimgap = 1.5, Dimscale = 2, Dimtxt = 3.5 },
            ["aligned dimension"] = d => new HmAlignedDimension { XLine1Point = P(0, 0), XLine2Point = P(10, 0), DimLinePoint = P(5, 3), Arrow_Dimldrblks = "_Dot" },
            ["arc dimension"] = d => new HmArcDimension(P(0, 0), P(5, 0), P(0, 5), P(3.5355, 3.5355), "", "Standard"),
            ["diametric dimension"] = d => new HmDiametricDimension { ChordPoint = P(5, 0), FarChordPoint = P(-5, 0) },
            ["hatch"] = d => new HmHatch { PatternName = "SOLID", PatternType = HatchPatternType.PreDefined, Geometry = new HmGroup { list = { new HmPolyline2D { Closed = true, Vertices = { new HmVertex2D(0, 0), new HmVertex2D(4, 0), new HmVertex2D(4, 4) } } } } },
            ["point"] = d => new HmPoint(P(3, 4, 5)),
            ["subd mesh"] = d => new HmSubDMesh(new HmMesh { Vertices = { P(0, 0), P(1, 0), P(0, 1) }, Triangles = { new HmTriangle(0, 1, 2) } }),
            ["tin"] = d => new HmTin(new HmMesh { Vertices = { P(0, 0), P(1, 0), P(0, 1) }, Triangles = { new HmTriangle(0, 1, 2) } }),
            ["raster image"] = d => new HmRasterImage(Path.GetFullPath("image.png"), 4, 3) { Position = P(1, 1), Transparency = new HmTransparency(HmTransparencyMethod.kByAlpha) },
            ["wipeout"] = d => new HmWipeout(new List<HmPoint2D> { new HmPoint2D(0, 0), new HmPoint2D(2, 0), new HmPoint2D(2, 1), new HmPoint2D(0, 0) }, 2, 1),
            ["ole frame"] = d => new HmOle2Frame(P(0, 2)) { Position3d = new HmBounds3D(0, 2, 0, 2, 0, 0) },
        }.Select(pair => new object[] { pair.Key, pair.Value });

        /// <summary>
        /// Runs once per Kinds entry. Kinds that the drawing stores as another entity type cannot
        /// be compared with AssertKept, so they are checked by shape instead.
        /// </summary>
        [Theory]
        [MemberData(nameof(Kinds))]
        public void EachKindGoesIntoTheDrawingAndComesBackTheSame(string kind, Func<DravoTo, HmEntity> make)
        {
            // Every run adds the "walls" layer, because the line factory puts its entity on it.
            doc.Layers.Add(new HmLayer("walls"));
            var written = make(doc);
            doc.Entities.AddRange(new List<HmEntity> { written });
            // After the entity list is reloaded from the database, Single requires this
            // one-triangle TIN to yield exactly one SubD mesh, whose vertices must match at one
            // level of detail. The TIN's handle is never checked.
            if (written is HmTin tin)
            {
                // A TIN is written as SubD meshes of its triangles.
                doc.Entities.LoadDatabase();
                Assert.Equal(Show(tin.Geometry.Vertices, 1), Show(doc.Entities.OfType<HmSubDMesh>().Single().Vertices, 1));
                return;
            }
            // A positive handle shows the entity was written and given a drawing handle; kind
            // labels the failure.
            Assert.True(written.Handle > 0, kind);
            var read = doc.Entities.GetEntityByHandle(written.Handle);
            // The block's contents are sorted by type name, so the order in which they are stored
            // does not matter.
            if (written is HmArcLeader)
                // An arc leader is a block reference to a block of its arc, arrow and text.
                Assert.Equal(new[] { "HmArc", "HmBlockReference", "HmMText" }, ((HmBlockReference)read).Block.Entities.Select(e => e.GetType().Name).OrderBy(n => n));
            else if (written is HmRect rect)
                // A rectangle is a closed polyline in the drawing.
                Assert.Equal(Show(rect.Vertices.Select(v => v.ToPoint2D), 1), Show(((HmPolyline)read).GetVertices().Select(v => v.Point), 1));
            else
                AssertKept(written, read);
        }

        [Fact]
        public void NewCopiesTheTemplateBesideTheProgramAndAnyOtherFile()
        {
            // The current directory is pointed at the program folder while New(false) runs, so the
            // template beside the program is reached. It is restored in finally because the
            // setting is process-wide.
            var cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try { doc.New(false); }
            finally { Environment.CurrentDirectory = cwd; }
            Assert.Empty(doc.Entities);
            Assert.Contains("0", doc.Layers.ReadNames());
            Assert.Contains("Standard", doc.TextStyles.ReadNames());
            Assert.Contains("Standard", doc.DimStyles.ReadNames());
            Assert.Equal(2.5, doc.GetDatabase().Textsize);

            doc.Entities.Add(new HmLine(P(0, 0), P(1, 1)));
            var other = Path.Combine(dir, "other.dwg");
            doc.SaveAs(other);
            // Starting new from another file brings its single line along, but the document does
            // not take that file's path as its own name.
            doc.New(false, other);
            Assert.Single(doc.Entities);
            Assert.NotEqual(other, doc.FileName);
        }

        /// <summary>
        /// GetMethod by name alone needs exactly one non-public instance SaveAs. It is invoked
        /// below with the file, a version code and a save-dialog filter index.
        /// </summary>
        static readonly MethodInfo SaveAsVersion = typeof(DravoTo).GetMethod("SaveAs", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>version -1: the public SaveAs(file) (DXF by extension); else the version code and filter index of the save dialog.</summary>
        [Theory]
        [InlineData("a.dwg", 0, 1)]
        [InlineData("a.dxf", 1, 8)]
        [InlineData("a.dxf", -1, 0)]
        [InlineData("a.lanvinex", -1, 0)]
        public void SavedDrawingOpensWithTheSameEntitiesAndTables(string name, int version, int filterIndex)
        {
            doc.Layers.Add(new HmLayer("walls") { ColorIndex = 3 });
            // The text holds Hangul characters, so each saved form must keep non-ASCII text.
            var written = new List<HmEntity> { new HmLine(P(0, 0), P(10, 5)) { Layer = "walls", ColorIndex = 1 }, new HmCircle(P(5, 5), 2), new HmText(P(1, 2), 2.5, 0, "가나") };
            doc.Entities.AddRange(written);
            var file = Path.Combine(dir, name);
            if (version < 0) doc.SaveAs(file);
            else
            {
                SaveAsVersion.Invoke(doc, new object[] { file, version, filterIndex });
                doc.Save();
            }

            using (var opened = new DravoTo())
            {
                Assert.True(opened.Open(false, file));
                Assert.Equal(written.Count, opened.Entities.Count);
                // Entities are compared index by index, so opening must also keep them in the
                // order they were added.
                for (int i = 0; i < written.Count; i++) AssertKept(written[i], opened.Entities[i]);
                Assert.Contains("walls", opened.Layers.Cast<HmLayer>().Select(l => l.Name));
                Assert.Contains("Standard", opened.TextStyles.Cast<HmSymbolTableRecord>().Select(t => t.Name));
                // The quadtree hash is keyed by handle, and its keys must equal the written
                // handles, so saving and opening keep each handle.
                Assert.Equal(written.Select(e => e.Handle).OrderBy(h => h), opened.Entities.QTreeObjectHash.Keys.OrderBy(h => h));
                opened.Entities.BuildQuadTree(false, true);
                // The query box spans 6.5 to 7 on both axes. The circle's bounding box (3 to 7
                // around centre 5,5 with radius 2) reaches it, while the line's stops at y = 5, so
                // exactly one object is found.
                Assert.Single(opened.Entities.QuadTree.GetObjects(new HmBounds2D(6.5, 7, 6.5, 7)));
            }
        }

        [Fact]
        public void EntitiesAreUpdatedQueriedClonedReorderedMergedAndRemoved()
        {
            var line = new HmLine(P(0, 0), P(10, 0));
            var circle = new HmCircle(P(20, 5), 5);
            // AddRange leaves out the dimension kind declared in this file, so the count stays 2
            // and no exception stops the test.
            doc.Entities.AddRange(new List<HmEntity> { line, circle, new HmRotatedDimension() });
            Assert.Equal(2, doc.Entities.Count);

            line.EndPoint = P(10, 10);
            line.ColorIndex = 2;
            Assert.True(doc.Entities.Update(line));
            var db = doc.GetDatabase();
            // Reads the entity back through its ObjectId, found from the handle, rather than
            // through the collection.
            AssertKept(line, doc.Entities.GetHmEntityById(db.GetObjectId(false, new Teigha.DatabaseServices.Handle(line.Handle), 0)));
            Assert.Same(circle, doc.Entities.Query(new[] { circle.Handle }).Cast<HmEntity>().Single());
            Assert.True(doc.Entities.GetBounds(out var bounds));
            // Worked bounds: the updated line runs from (0,0) to (10,10), and the circle at (20,5)
            // with radius 5 spans x 15 to 25 and y 0 to 10. Together they cover x 0 to 25 and y 0
            // to 10.
            Assert.Equal("0 25 0 10", string.Join(" ", new[] { bounds.xMin, bounds.xMax, bounds.yMin, bounds.yMax }.Select(v => Math.Round(v, 6))));

            var copy = (HmCircle)doc.Entities.Clone(circle);
            Assert.NotEqual(circle.Handle, copy.Handle);
            Assert.True(copy.Center.Equals(circle.Center));

            // After ChangeOrder(line, false), iterating the current space's record yields the
            // line's ObjectId last.
            Assert.True(doc.Entities.ChangeOrder(line, false));
            using (var tr = db.TransactionManager.StartTransaction())
                Assert.Equal(line.Handle, ((Teigha.DatabaseServices.BlockTableRecord)tr.GetObject(db.CurrentSpaceId, Teigha.DatabaseServices.OpenMode.ForRead)).Cast<Teigha.DatabaseServices.ObjectId>().Last().Handle.Value);

            circle.Radius = 7;
            var added = new HmPoint(P(1, 1));
            // Merge updates entities whose handle is already in the drawing, as the circle's new
            // radius 7 shows, and adds the rest, giving the new point a handle.
            doc.Entities.Merge(new List<HmEntity> { circle, added });
            Assert.Equal(7, ((HmCircle)doc.Entities.GetEntityByHandle(circle.Handle)).Radius, 9);
            Assert.True(added.Handle > 0);

            doc.Entities.Remove(line);
            Assert.Null(doc.Entities.GetEntityByHandle(line.Handle));
            Assert.DoesNotContain(line, doc.Entities.Cast<HmEntity>());
        }

        [Fact]
        public void AnArcOnATiltedPlaneComesBackThroughTheSamePoints()
        {
            var arc = new HmArc(P(1, 2, 3), 3, 0.5, 2);
            var written = (HmArc3D)arc.Geometry;
            // The plane keeps the arc's centre, with x axis (1,0,0) and y axis (0,0,-1). Their
            // cross product is (0,1,0), the normal given, so the frame is right-handed. Start and
            // end points are compared rather than angles.
            written.Plane = new HmPlane3D(P(1, 2, 3), new HmVector3D(1, 0, 0), new HmVector3D(0, 0, -1), new HmVector3D(0, 1, 0));
            doc.Entities.Add(arc);
            var read = (HmArc3D)doc.Entities.GetEntityByHandle(arc.Handle).Geometry;
            Assert.Equal(Show(new[] { written.StartPoint, written.EndPoint }, 1), Show(new[] { read.StartPoint, read.EndPoint }, 1));
        }

        [Fact]
        public void ADimensionKeepsItsLinetypeAndInDegreeModeItsAnglesWhenReadAndWhenItsStyleChanges()
        {
            // AngleMode lives on a shared Options instance, so it is switched to Degree only
            // inside try and set back to Radian in finally for later tests.
            DravoTo.Options.Instance.AngleMode = AngleMode.Degree;
            try
            {
                doc.DimStyles.Add(new HmDimStyle("D3") { Symbol_Dimjogang = 45 });
                doc.LineTypes.Add(new HmLinetype("DASHED2"));
                var dim = new HmAlignedDimension { XLine1Point = P(0, 0), XLine2Point = P(10, 0), DimLinePoint = P(5, 3), Symbol_Dimjogang = 45, Text_TextRotation = 30, HorizontalRotation = 20 };
                doc.Entities.Add(dim);
                // Each call looks the dimension up in the database again, giving a new object
                // rather than dim itself.
                HmEntity ReadFromDrawing() => doc.Entities.GetHmEntityById(doc.GetDatabase().GetObjectId(false, new Teigha.DatabaseServices.Handle(dim.Handle), 0));
                dim.DimLine_Dimltype = "DASHED2";
                Assert.True(doc.Entities.Update(dim));
                var read = ReadFromDrawing();
                AssertKept(dim, read);
                // Writing the read copy back and reading it again must give the same values. A
                // setting that drifted on each pass, such as an angle converted twice, would fail
                // here.
                Assert.True(doc.Entities.Update(read));
                AssertKept(dim, ReadFromDrawing());
                dim.DimensionStyleName = "D3";
                // Changing the style name with styleChanged set must leave the angles on the
                // caller's object at 45, 30 and 20 degrees after the update.
                dim.styleChanged = true;
                Assert.True(doc.Entities.Update(dim));
                Assert.Equal("45 30 20", string.Join(" ", new[] { dim.Symbol_Dimjogang, dim.Text_TextRotation, dim.HorizontalRotation }.Select(a => Math.Round(a.Value, 6))));
            }
            finally { DravoTo.Options.Instance.AngleMode = AngleMode.Radian; }
        }

        [Fact]
        public void AHatchBoundedByACircleOrAnEllipticalArcComesBackWithItAndThePatternFileIsRead()
        {
            // Hatch geometry is a group of loops, each loop itself a group of curves; this one has
            // a single loop holding a circle of radius 3.
            var hatch = new HmHatch { PatternName = "SOLID", PatternType = HatchPatternType.PreDefined, Geometry = new HmGroup { list = { new HmGroup { list = { new HmCircle3D(P(2, 2), 3) } } } } };
            doc.Entities.Add(hatch);
            var loop = (HmGroup)((HmGroup)doc.Entities.GetEntityByHandle(hatch.Handle).Geometry).list.Single();
            Assert.Equal(3, ((HmCircle3D)loop.list.Single()).Radius, 9);

            // The elliptical arc runs from 0 to π with semi-axes 4 and 2, and the straight line
            // across its major axis closes the loop.
            var halfEllipse = new HmEllipse3D(new HmPlane3D(P(0, 0), new HmVector3D(1, 0, 0), new HmVector3D(0, 1, 0)), P(0, 0), 4, 2, 0, Math.PI);
            hatch = new HmHatch { PatternName = "SOLID", PatternType = HatchPatternType.PreDefined, Geometry = new HmGroup { list = { new HmGroup { list = { halfEllipse, new HmLine3D(-4, 0, 4, 0) } } } } };
            doc.Entities.Add(hatch);
            loop = (HmGroup)((HmGroup)doc.Entities.GetEntityByHandle(hatch.Handle).Geometry).list.Single();
            var arc = (HmEllipse3D)loop.list[0];
            // π rounds to 3.141593 at 6 places, so the arc must come back as the same half rather
            // than as a full ellipse.
            Assert.Equal("0 3.141593", string.Join(" ", new[] { arc.StartAngle, arc.EndAngle }.Select(a => Math.Round(a, 6))));

            var cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try { Assert.Contains("ANSI31", new HatchPatternFileReader(null).NameList); } // the default pattern file beside the program
            finally { Environment.CurrentDirectory = cwd; }
        }

        [Fact]
        public void SymbolTablesAreEditedPurgedAndImportedFromAnotherFile()
        {
            doc.SaveAs(Path.Combine(dir, "main.dwg")); // registered under its own name, apart from the other documents
            var source = Path.Combine(dir, "source.dwg");
            // The source drawing is built in its own document, then saved and disposed before the
            // imports, so it is read only from the file.
            using (var other = new DravoTo())
            {
                other.StartNew();
                other.Layers.Add(new HmLayer("pipes") { ColorIndex = 5 });
                other.LineTypes.Add(new HmLinetype("DASHED2"));
                other.Blocks.Add(new HmBlock("valve") { Entities = { new HmCircle(P(0, 0), 1) } });
                other.Entities.Add(new HmLine(P(0, 0), P(3, 3)) { Layer = "pipes" });
                other.SaveAs(source);
            }

            // Each table is paired with a record of its own type, and every pair goes through the
            // same add, find, update and remove cycle.
            var records = new (SymbolTableList, HmSymbolTableRecord)[] { (doc.LineTypes, new HmLinetype("L1")), (doc.TextStyles, new HmTextStyle("T1", "Arial", false, false)),
                (doc.DimStyles, new HmDimStyle("D1")), (doc.RegApps, new HmRegApp("R1")), (doc.Ucss, new HmUcs("U1")), (doc.Viewports, new HmViewport("V1")), (doc.Blocks, new HmBlock("B1")) };
            foreach (var (list, record) in records)
            {
                Assert.True(list.Add(record), record.Name);
                Assert.Contains(record.Name, list.ReadNames());
                HmSymbolTableRecord read = null;
                // Viewports are not read by name; reg apps have nothing to update.
                if (!(record is HmViewport)) Assert.True(list.GetItembyName(record.Name, ref read) && read.Handle == record.Handle, record.Name);
                if (!(record is HmViewport || record is HmRegApp)) Assert.True(list.Update(read), record.Name);
                Assert.True(list.Remove(record.Name), record.Name);
                Assert.DoesNotContain(record.Name, list.ReadNames());
            }
            // SetAsCurrent runs only if Add succeeded. The current style read back must carry both
            // its name and its jog angle of 0.7.
            Assert.True(doc.DimStyles.Add(new HmDimStyle("D2") { Symbol_Dimjogang = 0.7 }) && doc.DimStyles.SetAsCurrent("D2"));
            HmSymbolTableRecord current = null;
            Assert.True(doc.DimStyles.GetCurrent(ref current));
            Assert.Equal("D2", current.Name);
            Assert.Equal(0.7, ((HmDimStyle)current).Symbol_Dimjogang, 9);
            // Layers are also found by Label. This layer is unreferenced, so Purge("All") removes
            // it.
            doc.Layers.Add(new HmLayer("unused") { Label = "spare" });
            var labelled = new List<HmSymbolTableRecord>();
            Assert.True(doc.Layers.GetItemsbyLabel("spare", ref labelled));
            Assert.Equal("unused", labelled.Single().Name);
            doc.Purge("All");
            Assert.DoesNotContain("unused", doc.Layers.ReadNames());

            doc.AddLayersFromFile(source);
            doc.AddLineTypeFromFile(source);
            doc.AddBlocksFromFile(source);
            Assert.Contains("pipes", doc.Layers.ReadNames());
            Assert.Contains("DASHED2", doc.LineTypes.ReadNames());
            Assert.Contains("valve", doc.Blocks.ReadNames());
            using (var third = new DravoTo())
            {
                third.StartNew();
                third.Layers.Add(new HmLayer("cables"));
                doc.AddLayersFromFile(third);
            }
            Assert.Contains("cables", doc.Layers.ReadNames());

            // Writes a projection file beside the source drawing, which MergeFiles must pass over.
            // Single then proves the source's one line arrived once, still on layer pipes.
            var epsg = Path.ChangeExtension(source, "epsg");
            File.WriteAllText(epsg, "5186");
            doc.MergeFiles(new List<string> { source, epsg }); // the projection file offered beside the drawing is no drawing
            Assert.Equal("pipes", doc.Entities.OfType<HmLine>().Single().Layer);
            // Attaching the source as xref "plan" at (100,0) lists it under Xrefs and places a
            // block reference of that name, which is then clipped to the 1-by-1 box at its
            // insertion point.
            doc.AttachXRef(source, "plan", P(100, 0), "0");
            Assert.Contains("plan", doc.Xrefs.ReadNames());
            var xref = doc.Entities.OfType<HmBlockReference>().Single(b => b.Name == "plan");
            Assert.True(doc.XClip(xref, P(100, 0), P(101, 1)));
        }

        [Fact]
        public void DictionariesAndXDataGiveBackWhatWasWritten()
        {
            // The label and the "spec" entry of ExtensionData are checked later: the label by
            // lookup, and the entry in the line's extension dictionary.
            var line = new HmLine(P(0, 0), P(1, 1)) { Label = "pipe", ExtensionData = { ["spec"] = "PN16" } };
            var circle = new HmCircle(P(0, 0), 1);
            doc.Entities.AddRange(new List<HmEntity> { line, circle });

            // A non-selectable group is added and both entities appended, so the flag and the
            // members can be checked after reading.
            var newGroup = new HmGroupEntity("G1") { Selectable = false };
            doc.Groups.Add("G1", newGroup);
            Assert.True(doc.Groups.AppendEntities(newGroup, new List<HmEntity> { line, circle }));
            doc.Materials.Add("M1", new HmMaterial("M1"));
            doc.LeaderLineStyles.Add("S1", new HmLeaderLineStyle("S1") { Scale_Scale = 2 });
            doc.VisibleImageFrame(false);
            var read = new Dictionary<string, HmDBDictionaryEntry>();
            foreach (var (dictionary, name) in new (BaseDBDictionary, string)[] { (doc.Groups, "G1"), (doc.Materials, "M1"), (doc.LeaderLineStyles, "S1"), (doc.RasterVariables, "RasterVariables") })
            {
                HmDBDictionaryEntry entry = null;
                Assert.True(dictionary.GetItembyEntry(doc, name, ref entry), name);
                read[name] = entry;
            }
            var group = (HmGroupEntity)read["G1"];
            Assert.False(group.Selectable);
            Assert.True(doc.Groups.Update(group)); // written back as read: the members stay
            Assert.Equal(new[] { line.Handle, circle.Handle }, doc.Groups.GetAllHmEntities(group).Select(e => e.Handle));
            Assert.Equal(new[] { "G1" }, doc.Groups.GetHmGroupsByEntityHandle(circle.Handle).Select(g => g.Name)); // the entity knows its group
            Assert.IsType<HmMaterial>(read["M1"]);
            Assert.Equal(2, ((HmLeaderLineStyle)read["S1"]).Scale_Scale);
            Assert.Equal(HmFrameSetting.Image_frame_not_plotted_or_displayed, ((HmRasterVariables)read["RasterVariables"]).ImageFrame);
            Assert.True(doc.Materials.Remove("M1"));
            Assert.False(doc.Materials.ContainsKey("M1"));
            doc.Materials.Add(new HmMaterial("M2"));
            doc.Materials.Add(new HmMaterial("M3"));
            Assert.True(doc.Materials.ContainsKey("M2") && doc.Materials.ContainsKey("M3"));

            // The application is registered before XData is written under it. Values are set by
            // index, a number at 0 and a string at 1, and read back in that order.
            Assert.True(doc.XData.RegisterApplication("LANRILIX", 2));
            Assert.True(circle.SetXData("LANRILIX", 0, 12.5) && circle.SetXData("LANRILIX", 1, "valve"));
            Assert.Equal(new object[] { 12.5, "valve" }, circle.GetXData("LANRILIX").Select(x => x.Value));
            Assert.True(circle.ClearXData("LANRILIX"));
            Assert.Null(circle.GetXDataValue("LANRILIX", 1));
            Assert.True(circle.SetXDataViewControlUI("layout-3"));
            object state = null;
            // A new circle that shares only the handle reads the stored state, so the state lives
            // in the drawing, not on the object it was set through.
            Assert.True(new HmCircle(P(0, 0), 1) { Handle = circle.Handle }.GetXDataViewControlUI(ref state));
            Assert.Equal("layout-3", state);

            Assert.Equal(line.Handle, doc.Entities.GetEntitiesByLabel("pipe").Single().Handle);
            var db = doc.GetDatabase();
            var lineId = db.GetObjectId(false, new Teigha.DatabaseServices.Handle(line.Handle), 0);
            int type = 0;
            List<string> values = null;
            // 0.1 + 0.2 is 0.30000000000000004, and 1/3 has no short decimal form, so only a
            // full-precision round trip matches these exactly.
            var points = new Teigha.Geometry.Point3dCollection(new[] { new Teigha.Geometry.Point3d(0.1 + 0.2, 1.0 / 3, -2.5) });
            // Writes type code 7, one string and the point to the line's XData under LANRILIX; the
            // ref arguments are filled on read.
            XDataManager.SetXData(lineId, "LANRILIX", 7, new List<string> { "a" }, points);
            Assert.True(XDataManager.GetXData(lineId, "LANRILIX", ref type, ref values, ref points));
            Assert.Equal((0.1 + 0.2, 1.0 / 3, -2.5), (points[0].X, points[0].Y, points[0].Z)); // every digit, as a point and not a string

            using (var tr = db.TransactionManager.StartTransaction())
            {
                var entity = (Teigha.DatabaseServices.Entity)tr.GetObject(lineId, Teigha.DatabaseServices.OpenMode.ForRead);
                // Group code 1040 is the DXF code for a real number, so the record holds 2.5 as a
                // double. The line's extension dictionary is opened without being created, relying
                // on the one its ExtensionData entry already produced.
                var size = new Teigha.DatabaseServices.Xrecord { Data = new Teigha.DatabaseServices.ResultBuffer(new Teigha.DatabaseServices.TypedValue(1040, 2.5)) };
                ((Teigha.DatabaseServices.DBDictionary)tr.GetObject(entity.ExtensionDictionary, Teigha.DatabaseServices.OpenMode.ForWrite)).SetAt("size", size);
                tr.AddNewlyCreatedDBObject(size, true);
                tr.Commit();
            }
            var readLine = doc.Entities.GetHmEntityById(lineId);
            Assert.Equal(2.5, readLine.ExtensionData["size"]);
            Assert.True(doc.Entities.Update(readLine)); // a number read from an extension record is written back as that number
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var entity = (Teigha.DatabaseServices.Entity)tr.GetObject(lineId, Teigha.DatabaseServices.OpenMode.ForRead);
                var dictionary = (Teigha.DatabaseServices.DBDictionary)tr.GetObject(entity.ExtensionDictionary, Teigha.DatabaseServices.OpenMode.ForRead);
                // Each key holds one typed value: the string "PN16" written from ExtensionData and
                // the number 2.5, still a double after Update.
                Assert.Equal(new object[] { "PN16", 2.5 }, new[] { "spec", "size" }.Select(key => ((Teigha.DatabaseServices.Xrecord)tr.GetObject(dictionary.GetAt(key), Teigha.DatabaseServices.OpenMode.ForRead)).Data.AsArray().Single().Value));
            }
        }
    }
}
