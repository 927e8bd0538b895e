/*
 * Checks GeometryEngine's intersection routines on shapes whose crossings can be worked by hand:
 * line with line, line with circle or arc, circle with circle, and line with a polyline mixing
 * straight and bulged segments. Each call appends the found points to a list passed by ref, and
 * the tests assert the count and, for single hits, the position.
 */
using System;
using System.Collections.Generic;
using HmGeometry;
using Xunit;

namespace HmGeometry.Tests
{
    public class IntersectTests
    {
        static HmPoint2D P(double x, double y) => new HmPoint2D(x, y);

        /// <summary>
        /// The target runs (0,0)-(4,0) and the cutter stands at x=crossX. Mode 2 keeps both as
        /// segments, so x=6 misses. Mode 0 finds x=6 but not x=-6, so the first line is extended
        /// only forward, past its end point.
        /// </summary>
        [Theory]
        [InlineData(2, 2.0, 1)]   // 선분끼리 교차
        [InlineData(2, 6.0, 0)]   // 선분 끝을 지나서 만남 → 선분이면 없음
        [InlineData(0, 6.0, 1)]   // 반직선이면 늘려서 만남
        [InlineData(0, -6.0, 0)]  // 반직선 뒤쪽은 없음
        public void LineLine_RespectsRayOrSegmentMode(int mode, double crossX, int expected)
        {
            var pts = new List<HmPoint2D>();
            GeometryEngine.IntersectLine(new HmLine2D(0, 0, 4, 0), new HmLine2D(crossX, -1, crossX, 1), ref pts, mode);
            Assert.Equal(expected, pts.Count);
            if (expected == 1) Assert.True(pts[0].Equals(P(crossX, 0)));
        }

        [Fact]
        public void LineLine_ParallelHasNone()
        {
            var pts = new List<HmPoint2D>();
            GeometryEngine.IntersectLine(new HmLine2D(0, 0, 4, 0), new HmLine2D(0, 1, 4, 1), ref pts, 1);
            Assert.Empty(pts);
        }

        [Theory]
        [InlineData(0.0, 2)]  // 할선
        [InlineData(1.0, 1)]  // 접선
        [InlineData(2.0, 0)]  // 떨어짐
        public void LineCircle_SecantTangentMiss(double y, int expected)
        {
            var pts = new List<HmPoint2D>();
            // The unit circle against y=0 gives (±1,0), y=1 touches only at (0,1), and y=2 misses.
            GeometryEngine.IntersectCircle(new HmCircle3D(new HmPoint3D(0, 0), 1), new HmLine2D(-5, y, 5, y), ref pts);
            Assert.Equal(expected, pts.Count);
            if (expected == 1) Assert.True(pts[0].Equals(P(0, 1)));
        }

        [Theory]
        [InlineData(0.5, 2)]   // 위쪽 반원과 만남
        [InlineData(-0.5, 0)]  // 원과는 만나지만 호 범위 밖
        public void LineArc_OnlyWithinSweep(double y, int expected)
        {
            var pts = new List<HmPoint2D>();
            // From (1,0) to (-1,0) with bulge 1 is the upper half of the unit circle. So y=0.5
            // hits it at x=±0.866, while y=-0.5 meets the circle only on the lower half, outside
            // the arc.
            var upper = new HmArc2D(P(1, 0), P(-1, 0), 1.0);
            GeometryEngine.IntersectArc(upper, new HmLine2D(-5, y, 5, y), ref pts);
            Assert.Equal(expected, pts.Count);
        }

        [Theory]
        [InlineData(1.0, 2)]  // 두 점에서 만남
        [InlineData(2.0, 1)]  // 외접
        [InlineData(3.0, 0)]  // 떨어짐
        public void CircleCircle_CrossTouchApart(double cx, int expected)
        {
            var pts = new List<HmPoint2D>();
            // The centres are cx apart with both radii 1: 1 crosses twice, 2 touches at (1,0), 3
            // stays apart.
            GeometryEngine.IntersectCircle(new HmCircle3D(new HmPoint3D(0, 0), 1), new HmCircle3D(new HmPoint3D(cx, 0), 1), ref pts);
            Assert.Equal(expected, pts.Count);
        }

        [Fact]
        public void Polyline_WithBulgeSegment_SharedVertexCountedOnce()
        {
            // (0,0)-(2,0) 선분, (2,0)-(2,2) 오른쪽으로 부푼 반원
            var poly = new HmPolyline2D();
            poly.AddVertex(new HmVertex2D(0, 0));
            // Bulge 1 turns the next segment into a half circle about (2,1) that passes through
            // (3,1), so y=1 meets only that point.
            poly.AddVertex(new HmVertex2D(2, 0, 1.0));
            poly.AddVertex(new HmVertex2D(2, 2));
            var pts = new List<HmPoint2D>();
            GeometryEngine.IntersectPolyine(poly, new HmLine2D(-1, 1, 5, 1), ref pts);
            Assert.Single(pts);
            Assert.True(pts[0].Equals(P(3, 1)));
            pts.Clear();
            // This cutter ends the straight segment and starts the arc at the same (2,0), yet a
            // single point is expected.
            GeometryEngine.IntersectPolyine(poly, new HmLine2D(2, -1, 2, 0.5), ref pts);
            Assert.Single(pts); // 정점 (2,0)
        }

        [Theory]
        [InlineData(false, 0)]
        [InlineData(true, 1)]
        public void Polyline_ExtendEnds_ReachesBeyondLastSegment(bool extend, int expected)
        {
            var poly = new HmPolyline2D();
            poly.AddVertex(P(0, 0));
            poly.AddVertex(P(1, 0));
            poly.AddVertex(P(2, 0));
            var pts = new List<HmPoint2D>();
            // The path stops at x=2. Only with the last argument true does the end segment reach
            // the cutter at x=5.
            GeometryEngine.IntersectPolyine(poly, new HmLine2D(5, -1, 5, 1), ref pts, extend);
            Assert.Equal(expected, pts.Count);
        }
    }
}
