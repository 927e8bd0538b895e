/*
 * Exercises trimming and filleting in GeometryEngine. Trim calls take cutters, a target and a pick
 * point, remove the piece on the picked side, and return the kept pieces. Fillet rounds a corner
 * with an arc and moves the line ends to its tangent points. The expected coordinates follow from
 * unit circles, axis-aligned lines and radius 2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HmGeometry;
using Xunit;

namespace HmGeometry.Tests
{
    public class TrimFilletTests
    {
        static HmPoint2D P(double x, double y) => new HmPoint2D(x, y);
        /// <summary>
        /// A vertical cutter from y=-5 to 5, long enough to cross the x-axis.
        /// </summary>
        static HmLine2D Vertical(double x) => new HmLine2D(x, -5, x, 5);

        [Theory]
        [InlineData(2.0, 4.0, 10.0)]  // 선택점 쪽(왼쪽)을 지움
        [InlineData(8.0, 0.0, 4.0)]   // 오른쪽을 지움
        public void TrimLine_RemovesPickedSide(double pickX, double keepFrom, double keepTo)
        {
            var res = new List<HmGEntity>();
            Assert.True(GeometryEngine.TrimEntity(Vertical(4), new HmLine2D(0, 0, 10, 0), P(pickX, 0), ref res));
            var piece = Assert.IsType<HmLine2D>(Assert.Single(res));
            Assert.True(piece.StartPoint.Equals(P(keepFrom, 0)) && piece.EndPoint.Equals(P(keepTo, 0)));
        }

        [Fact]
        public void TrimLine_NoCrossing_NotTrimmed()
        {
            var res = new List<HmGEntity>();
            // A cutter at x=20 never meets the line, so TrimEntity returns false and adds nothing.
            Assert.False(GeometryEngine.TrimEntity(Vertical(20), new HmLine2D(0, 0, 10, 0), P(2, 0), ref res));
            Assert.Empty(res);
        }

        [Fact]
        public void TrimLine_BetweenTwoCutters_LeavesBothEnds()
        {
            // Picking at 5, between cutters at 3 and 7, removes only the middle span and leaves
            // 0..3 and 7..10.
            var res = GeometryEngine.TrimEntity(new List<HmGEntity> { Vertical(3), Vertical(7) }, new HmLine2D(0, 0, 10, 0), new List<HmPoint2D> { P(5, 0) });
            Assert.Equal(2, res.Count);
            Assert.Contains(res.Cast<HmLine2D>(), l => l.EndPoint.Equals(P(3, 0)));
            Assert.Contains(res.Cast<HmLine2D>(), l => l.StartPoint.Equals(P(7, 0)));
        }

        [Fact]
        public void TrimCircle_KeepsArcOppositeThePick()
        {
            var res = new List<HmGEntity>();
            // The cutter x=0 cuts the unit circle at (0,±1). Picking (1,0) removes the right half,
            // leaving a half circle through (-1,0). Abs is used because the sweep sign is not
            // checked.
            Assert.True(GeometryEngine.TrimEntity(Vertical(0), new HmCircle3D(new HmPoint3D(0, 0), 1), P(1, 0), ref res));
            var arc = Assert.IsType<HmArc3D>(Assert.Single(res)).ToArc2D;
            Assert.True(arc.MidPoint.Equals(P(-1, 0)));
            Assert.Equal(Math.PI, Math.Abs(arc.SweepAngle), 6);
        }

        [Fact]
        public void TrimPolyline_ByCutter_KeepsVerticesPastTheCut()
        {
            var poly = new HmPolyline2D();
            poly.AddVertex(P(0, 0));
            poly.AddVertex(P(10, 0));
            poly.AddVertex(P(10, 10));
            var res = new List<HmGEntity>();
            // The cut lands at (5,0) on the first segment. The kept piece starts there and keeps
            // the vertices after it.
            Assert.True(GeometryEngine.TrimEntity(Vertical(5), poly, P(2, 0), ref res));
            var piece = Assert.IsType<HmPolyline2D>(Assert.Single(res));
            Assert.Equal(new[] { P(5, 0), P(10, 0), P(10, 10) }, piece.Vertices.Select(v => v.Point));
        }

        [Theory]
        [InlineData(-5.0, 5.0, 1)]   // 경계를 지남 → 나눠서 바깥 조각만 남김
        [InlineData(2.0, 8.0, 0)]    // 모두 안 → 모두 지움
        [InlineData(12.0, 18.0, 2)]  // 모두 밖 → 그대로
        public void TrimRegion_Inside(double x1, double x2, int expected)
        {
            var square = new HmPolyline2D { Closed = true };
            foreach (var p in new[] { P(0, 0), P(10, 0), P(10, 10), P(0, 10) }) square.AddVertex(p);
            var res = new List<HmGEntity>();
            // As called here, the part inside the closed square is removed. The return code is 0
            // when all of the line is inside, 1 when it is split and the outer piece ending at
            // (0,5) is kept, and 2 when it lies wholly outside and is left as it is.
            Assert.Equal(expected, GeometryEngine.TrimPolyline(square, new HmLine2D(x1, 5, x2, 5), true, ref res, false, null, false));
            if (expected == 1)
                Assert.True(((HmLine2D)Assert.Single(res)).EndPoint.Equals(P(0, 5)));
        }

        [Fact]
        public void FilletTwoLines_TangentArcAndTrimmedEnds()
        {
            var l1 = new HmLine2D(-10, 0, 0, 0);
            var l2 = new HmLine2D(0, 0, 0, 10);
            var arc = new HmArc2D();
            // The path turns left at the origin. Radius 2 puts the centre at (-2,2) and the
            // tangent points at (-2,0) and (0,2). The passed lines themselves are shortened to
            // those points.
            Assert.True(GeometryEngine.Fillet(l1, l2, 2, false, false, true, true, ref arc));
            Assert.True(arc.Center.Equals(P(-2, 2)));
            Assert.True(arc.StartPoint.Equals(P(-2, 0)) && arc.EndPoint.Equals(P(0, 2)));
            Assert.Equal(Math.PI / 2, arc.SweepAngle, 6); // 왼쪽으로 꺾임 → 반시계
            Assert.True(l1.EndPoint.Equals(P(-2, 0)) && l2.StartPoint.Equals(P(0, 2)));
        }

        [Theory]
        [InlineData(0, 0, 0, 10, 20.0)]  // 반지름이 선보다 큼
        [InlineData(0, 1, 10, 1, 1.0)]   // 평행
        public void Fillet_Fails(double x1, double y1, double x2, double y2, double radius)
        {
            var arc = new HmArc2D();
            // Radius 20 would need tangent points at (-20,0) and (0,20), beyond both lines of
            // length 10. A line parallel to (-10,0)-(0,0) has no corner to round.
            Assert.False(GeometryEngine.Fillet(new HmLine2D(-10, 0, 0, 0), new HmLine2D(x1, y1, x2, y2), radius, false, false, true, true, ref arc));
        }
    }
}
