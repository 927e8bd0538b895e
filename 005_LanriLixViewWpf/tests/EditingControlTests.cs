/*
 * Runs offset, join, extend, arc, ellipse, distance, dimension, polyline-tracker and grip
 * operations end to end. Each test either builds entities through the DravoTo document or feeds
 * world points to a control, then calls the control's finishing method and reads the resulting
 * database objects back from the current space. Ids and InSpace connect the Hm entity wrappers to
 * the database: Ids turns entity handles into ObjectIds for SelectedEntities, and InSpace lists
 * what the drawing holds after the edit. xUnit builds a new instance for each test, so every test
 * starts from its own freshly started document and disposes it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using HmGeometry;
using LanriLix.Entities;
using LanriLix.View.Wpf.Controls.CheckingControls;
using LanriLix.View.Wpf.Controls.DrawingControls;
using LanriLix.View.Wpf.Controls.EditingControls;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using Xunit;

namespace LanriLix.View.Wpf.Tests
{
    /// <summary>
    /// The editing, drawing and checking controls that HmEditor drives with mouse clicks, run against a DravoTo on the Teigha stand-in.
    /// They draw into a view of the stand-in's graphics device; the controls that derive from WPF types (ViewControl, ViewPanel) do not load on Mono.
    /// </summary>
    public class EditingControlTests : IDisposable
    {
        /// <summary>
        /// One document per test instance: the constructor starts it and Dispose releases it, so no
        /// entities carry over between tests.
        /// </summary>
        readonly DravoTo doc = new DravoTo();
        readonly Teigha.GraphicsSystem.View view = new Teigha.GraphicsSystem.Device().ActiveView;

        public EditingControlTests()
        {
            // Must run before any test adds entities or builds a control, since both work on the
            // database this starts.
            doc.StartNew();
        }

        public void Dispose() => doc.Dispose();

        ObjectIdCollection Ids(params HmEntity[] entities)
        {
            var ids = new ObjectIdCollection();
            // Resolves each entity's handle to its ObjectId in the document's database, keeping
            // the argument order; the controls receive the result as their selection.
            foreach (var e in entities) ids.Add(doc.GetDatabase().GetObjectId(false, new Handle(e.Handle), 0));
            return ids;
        }

        List<T> InSpace<T>() where T : Entity
        {
            var db = doc.GetDatabase();
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead);
                // Lists the current space in its own enumeration order and keeps only objects of
                // type T; a test that uses Last() relies on that order putting the newest entity
                // at the end.
                return space.Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead)).OfType<T>().ToList();
            }
        }

        static Point3d P(double x, double y) => new Point3d(x, y, 0);

        [Fact]
        public void OffsetAddsACurveAtTheMeasuredDistanceOnThePickedSideAndUndoTakesItBack()
        {
            var circle = new HmCircle(new HmPoint3D(0, 0, 0), 5);
            doc.Entities.Add(circle);
            var control = new OffsetControl(view, doc) { SelectedEntities = Ids(circle) };
            // Worked case: the first two picks are 2 apart and (1,1) lies inside the radius 5
            // circle, so the new circle is expected at 5 - 2 = 3.
            foreach (var p in new[] { P(0, 0), P(2, 0), P(1, 1), P(1, 1) }) control.AddPoint(p);
            control.EditEntity();

            // The original circle stays; the offset adds a second circle rather than replacing it.
            Assert.Equal(new[] { 3.0, 5.0 }, InSpace<Circle>().Select(c => c.Radius).OrderBy(r => r));

            // Undo must remove exactly the offset circle and Redo bring it back, so EditEntity has
            // to record the addition as one undoable step.
            doc.Undo();
            Assert.Equal(5.0, InSpace<Circle>().Single().Radius);
            doc.Redo();
            Assert.Equal(2, InSpace<Circle>().Count);
        }

        [Fact]
        public void MJoinJoinsTheSelectedLinesIntoOnePolyline()
        {
            var a = new HmLine(new HmPoint3D(0, 0, 0), new HmPoint3D(4, 0, 0));
            var b = new HmLine(new HmPoint3D(4, 3, 0), new HmPoint3D(4, 0, 0));
            // b runs from (4,3) to (4,0), backwards relative to a, so the join must reverse it to
            // continue from the shared end (4,0).
            doc.Entities.AddRange(new List<HmEntity> { a, b });
            var control = new MJoinControl(view, doc) { SelectedEntities = Ids(a, b) };
            control.EditEntity();

            // Joining removes the source lines, leaving only the polyline.
            Assert.Empty(InSpace<Line>());
            var poly = InSpace<Polyline>().Single();
            Assert.Equal(new[] { P(0, 0), P(4, 0), P(4, 3) }, Enumerable.Range(0, poly.NumberOfVertices).Select(i => poly.GetPoint3dAt(i)));
        }

        [Fact]
        public void ThreeClickedPointsDrawAnArcThroughThem()
        {
            var control = new DrawingArcControl(view, doc);
            // All three points are 2 from the origin, so the arc through them has centre (0,0) and
            // radius 2, and runs from angle 0 through π/2 to π, a sweep of π.
            foreach (var p in new[] { P(2, 0), P(0, 2), P(-2, 0) }) control.AddPoint(p);
            control.CreateModel();

            var arc = InSpace<Arc>().Single();
            Assert.Equal(2, arc.Radius, 9);
            Assert.True(arc.Center.IsEqualTo(P(0, 0)));
            Assert.Equal(Math.PI, arc.EndAngle - arc.StartAngle, 9);
        }

        [Fact]
        public void EllipseTakesItsAxesFromTheCentreOfTheFirstTwoPointsAndTheThird()
        {
            var control = new DrawingEllipseControl(view, doc);
            // The centre is the midpoint of (-4,0) and (4,0); half their distance, 4, and the
            // third point's distance from the centre, 2, give the two radii.
            foreach (var p in new[] { P(-4, 0), P(4, 0), P(0, 2) }) control.AddPoint(p);
            control.CreateModel();

            var ellipse = InSpace<Ellipse>().Single();
            Assert.True(ellipse.Center.IsEqualTo(P(0, 0)));
            Assert.Equal(new[] { 4.0, 2.0 }, new[] { ellipse.MajorRadius, ellipse.MinorRadius }.Select(r => Math.Round(r, 9)));

            // a third pick farther than the first two: the major axis is the longer one, along Y, and the ellipse keeps its points
            control = new DrawingEllipseControl(view, doc);
            // Half the first pair's distance is 1 and the third point is 3 from the centre, so the
            // radii come out as 3 and 1.
            foreach (var p in new[] { P(-1, 0), P(1, 0), P(0, 3) }) control.AddPoint(p);
            control.CreateModel();

            // Last() selects the second ellipse because InSpace returns objects in the space's
            // order.
            ellipse = InSpace<Ellipse>().Last();
            Assert.Equal(new[] { 3.0, 1.0 }, new[] { ellipse.MajorRadius, ellipse.MinorRadius }.Select(r => Math.Round(r, 9)));
            var ends = new[] { ellipse.MajorAxis, -ellipse.MajorAxis, ellipse.MinorAxis, -ellipse.MinorAxis }.Select(a => ellipse.Center + a);
            // Every expected point must appear among the four axis endpoints, so the axes have to
            // be swapped without moving the shape.
            Assert.All(new[] { P(1, 0), P(-1, 0), P(0, 3), P(0, -3) }, q => Assert.Contains(ends, e => e.IsEqualTo(q)));
        }

        [Fact]
        public void ExtendPicksTheCurveUnderTheCursorAndLengthensItToTheSelectedBoundary()
        {
            // The boundary is the vertical line x = 10 from y = -5 to 5; the line to extend lies
            // on y = 0 and stops at x = 4.
            var boundary = new HmLine(new HmPoint3D(10, -5, 0), new HmPoint3D(10, 5, 0));
            var line = new HmLine(new HmPoint3D(0, 0, 0), new HmPoint3D(4, 0, 0));
            doc.Entities.AddRange(new List<HmEntity> { boundary, line });
            // the graphics HmEditor hands the control: a view of the drawing 200 pixels wide (HmGraphics' constructor needs a WPF ViewPanel)
            var graphics = (HmGraphics)FormatterServices.GetUninitializedObject(typeof(HmGraphics));
            graphics.HelperDevice = LayoutHelperDevice.SetupActiveLayoutViews(new Device(), new ContextForDbDatabase(doc.GetDatabase()));
            graphics.HelperDevice.OnSize(new System.Drawing.Rectangle(0, 0, 200, 200));
            // Fits the box from (-1,-6) to (11,6), which holds both lines, into the 200 by 200
            // window so that world picks map to pixels.
            graphics.GetActiveView().ZoomExtents(P(-1, -6), P(11, 6));

            var control = new ExtendControl(graphics.GetActiveView(), doc) { SelectedEntities = Ids(boundary) };
            // World point (3.5,0) lies on the line to extend, between its ends, so the converted
            // pixel position falls on that line; the int casts below truncate it.
            Point3d pick = Aux.WorldToEye(graphics.HelperDevice, 3.5, 0);
            // SelectCurve must report a hit here; the control then extends that picked curve, not
            // the boundary held in SelectedEntities.
            Assert.True(control.SelectCurve((int)pick.X, (int)pick.Y, graphics, 5));
            control.EditEntity();

            // The boundary starts at y = -5, so the Y == 0 filter picks out the edited line.
            var extended = InSpace<Line>().Single(l => l.StartPoint.Y == 0);
            // The expected end (10,0) is where y = 0 meets the boundary x = 10; the actual end
            // point is printed if the check fails.
            Assert.True(extended.StartPoint.IsEqualTo(P(0, 0)) && extended.EndPoint.IsEqualTo(P(10, 0)), extended.EndPoint.ToString());
        }

        [Fact]
        public void DistFillsTheMeasuredValues()
        {
            var control = new DistControl(view, doc);
            control.AddPoint(P(1, 1));
            // dx = 3 and dy = 4, so the distance is 5 and the angle is atan(4/3) ≈ 53.13°, which
            // is expected here as 53.0.
            control.AddPoint(P(4, 5));
            control.CheckingEnd();

            // Results are read from a static dictionary, so they outlive the control and are
            // shared with anything else that reads it.
            Assert.Equal(5.0, ViewingDataDictionaray.DistDictionary["Distance"]);
            Assert.Equal(53.0, ViewingDataDictionaray.DistDictionary["Angle in XY Plane"]);
        }

        [Fact]
        public void DimensionCommandsEntitiesReachTheDrawing()
        {
            // the entities DIMROTATED, DIMALIGNED and the radius dimension control add
            var rotated = new HmRotatedDimension(0, new HmPoint3D(0, 0, 0), new HmPoint3D(3, 4, 0), new HmPoint3D(0, 6, 0));
            var aligned = new HmAlignedDimension(new HmPoint3D(0, 0, 0), new HmPoint3D(3, 4, 0), new HmPoint3D(0, 6, 0));
            var radius = new HmRadiusDimension(new HmPoint3D(1, 1, 0), new HmPoint3D(4, 5, 0), 0, "") { Text_TextPosition = new HmPoint3D(6, 7, 0) };
            // Adding to doc.Entities alone must put the matching database dimensions in the
            // current space; no control runs in this test.
            doc.Entities.AddRange(new List<HmEntity> { rotated, aligned, radius });

            // The rotated dimension, with first argument 0, measures the X difference between
            // (0,0) and (3,4), which is 3; the aligned one measures the full distance, 5.
            Assert.Equal(3, InSpace<RotatedDimension>().Single().Measurement, 9);
            Assert.Equal(5, InSpace<AlignedDimension>().Single().Measurement, 9);
            var radial = InSpace<RadialDimension>().Single();
            // The distance from (1,1) to (4,5) is 5: 3 across and 4 up.
            Assert.Equal(5, radial.Measurement, 9);
            Assert.True(radial.TextPosition.IsEqualTo(P(6, 7)));
            // Reading the entity back by handle must return an HmRotatedDimension whose
            // XLine2Point still has the X of (3,4).
            Assert.Equal(3, ((HmRotatedDimension)doc.Entities.GetEntityByHandle(rotated.Handle)).XLine2Point.X, 9);
        }

        [Fact]
        public void PolylineTrackerAddsTheClickedVerticesLessTheUndoneOne()
        {
            var tracker = new PolylineTracker(view, doc);
            foreach (var p in new[] { P(0, 0), P(4, 0), P(4, 4), P(9, 9) }) tracker.AddPoint(p);
            // The two Undo calls drop (9,9) and then (4,4); Redo restores (4,4), leaving three
            // vertices for PolylineEnd.
            tracker.Undo();
            tracker.Undo();
            tracker.Redo();
            tracker.PolylineEnd();

            var poly = InSpace<Polyline>().Single();
            Assert.Equal(new[] { P(0, 0), P(4, 0), P(4, 4) }, Enumerable.Range(0, poly.NumberOfVertices).Select(i => poly.GetPoint3dAt(i)));
        }

        [Fact]
        public void PolylineGripsAddVerticesAndTurnSegmentsIntoArcs()
        {
            var poly = new Polyline();
            poly.AddVertexAt(0, new Point2d(0, 0), 0, 0, 0);
            poly.AddVertexAt(1, new Point2d(4, 0), 0, 0, 0);
            // The polyline is never added to a database, so the grips carry a null ObjectId.
            var id = ObjectId.Null;

            // Dragging segment 0's mid grip from (2,0) to (2,-2) gives a sagitta of 2 over a
            // half-chord of 2, a semicircle, whose bulge tan(π/4) is 1; positive bulge curves
            // counterclockwise from (0,0) to (4,0), passing below the chord.
            ExGripManager.MoveGrip(poly, new ExGripData(id, 0, P(2, 0), GripPointType.MidPoint), P(2, -2), EditMode.ChangeType);
            Assert.Equal(1, poly.GetBulgeAt(0), 9);

            // In AddVertex mode, dragging the grip at vertex 0 to (1,5) inserts (1,5) as a new
            // vertex at index 1, so the count goes from 2 to 3.
            ExGripManager.MoveGrip(poly, new ExGripData(id, 0, P(0, 0), GripPointType.VertexPoint), P(1, 5), EditMode.AddVertex);
            Assert.Equal(3, poly.NumberOfVertices);
            Assert.Equal(new Point2d(1, 5), poly.GetPoint2dAt(1));
        }
    }
}
