/*
 * Checks the basic primitives: a bulge arc's centre, parameter points and bounds; a polyline's
 * parameter and bounds across a bulged segment; bounds overlap codes; and tolerance-based point
 * equality and hashing.
 */
using System;
using System.Collections.Generic;
using HmGeometry;
using Xunit;

namespace HmGeometry.Tests
{
    public class PrimitiveTests
    {
        [Theory]
        [InlineData(1.0, 1.0, 0.0)]    // 반시계 반원: 위쪽
        [InlineData(-1.0, 0.0, -1.0)]  // 시계 반원: 아래쪽
        public void BulgeArc_PointAtParameterAndBounds(double bulge, double yMax, double yMin)
        {
            // Both arcs have their centre at the origin. Parameter π/2 gives (0,1) for bulge 1 and
            // (0,-1) for bulge -1, so it is measured from the start in the arc's own direction.
            // The y-bounds take the arc's extreme, not just its endpoints at y=0.
            var arc = new HmArc2D(new HmPoint2D(1, 0), new HmPoint2D(-1, 0), bulge);
            Assert.True(arc.Center.Equals(new HmPoint2D(0, 0)));
            Assert.True(arc.Point2DByParameter(Math.PI / 2, 0).Equals(new HmPoint2D(0, bulge)));
            var b = arc.Get_Bounds2D();
            Assert.Equal(new[] { -1, 1, yMin, yMax }, new[] { b.xMin, b.xMax, b.yMin, b.yMax }, new ToleranceComparer());
        }

        [Fact]
        public void Polyline_ParameterOnBulgeSegment_IsOnArc()
        {
            var poly = new HmPolyline2D();
            poly.AddVertex(new HmVertex2D(0, 0));
            poly.AddVertex(new HmVertex2D(2, 0, 1.0));
            poly.AddVertex(new HmVertex2D(2, 2));
            // Parameter 1.5 is halfway along segment 1, the bulged half circle, whose midpoint is
            // (3,1). xMax is 3 although no vertex lies beyond x=2.
            Assert.True(poly.Point2DByParameter(1.5, 0).Equals(new HmPoint2D(3, 1)));
            Assert.Equal(3, poly.Get_Bounds2D().xMax, 6);
        }

        [Theory]
        [InlineData(20, 30, 0)]  // 떨어짐
        [InlineData(5, 15, 1)]   // 일부 겹침
        [InlineData(2, 8, 2)]    // 안에 들어옴
        public void Bounds_Include(double min, double max, int expected)
        {
            var box = new HmBounds2D(0, 10, 0, 10);
            // Include returns 0 when the boxes are apart, 1 when they overlap in part, and 2 when
            // the box lies wholly inside.
            Assert.Equal(expected, box.Include(new HmBounds2D(min, max, min, max)));
        }

        [Theory]
        [InlineData(1e-7, true)]
        [InlineData(1e-3, false)]
        public void Point_EqualityWithinTolerance(double d, bool expected)
        {
            var a = new HmPoint2D(1, 2);
            var b = new HmPoint2D(1 + d, 2 - d);
            Assert.Equal(expected, a.Equals(b));
            // The set keeps one item exactly when the points are equal, so hashing agrees with the
            // tolerance equality for these offsets.
            Assert.Equal(expected ? 1 : 2, new HashSet<HmPoint3D> { a.ToPoint3D, b.ToPoint3D }.Count);
            Assert.True(a.Equals(b, 1e-2));
        }

        class ToleranceComparer : IEqualityComparer<double>
        {
            /// <summary>
            /// A constant hash sends every comparison through the tolerant Equals.
            /// </summary>
            public bool Equals(double x, double y) => Math.Abs(x - y) < 1e-9;
            public int GetHashCode(double obj) => 0;
        }
    }
}
