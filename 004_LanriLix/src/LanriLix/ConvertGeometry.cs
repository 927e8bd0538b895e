/*
 * Extension methods convert points and vectors between the HmGeometry types and the Teigha
 * geometry types, mostly by passing the coordinate array straight to the other type's constructor.
 * The three-to-two-dimensional overloads keep X and Y and drop Z. ConvertToPolyline turns a single
 * Line or Arc into a two-vertex lightweight Polyline; any other curve type gives null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using HmGeometry;

using Teigha.Geometry;
using Teigha.DatabaseServices;

using HmPoint = HmGeometry.HmPoint2D;

namespace LanriLix
{
    static class ConvertGeometry
    {
        public static Point3d ToPoint3d(this HmPoint3D hmPoint)
        {
            return new Point3d(hmPoint.ToArray());
        }

        public static Point3d ToPoint3d(this HmVector3D hmVector)
        {
            return new Point3d(hmVector.ToArray());
        }

        public static HmPoint3D ToHmPoint3d(this Point3d point)
        {
            return new HmPoint3D(point.ToArray());
        }

        public static Point2d ToPoint2d(this HmPoint2D hmPoint)
        {
            return new Point2d(hmPoint.ToArray());
        }

        /// <summary>
        /// Z is dropped, so points at different heights with the same X and Y give the same 2D
        /// point.
        /// </summary>
        public static Point2d ToPoint2d(this HmPoint3D hmPoint)
        {
            return new Point2d(hmPoint.X, hmPoint.Y);
        }

        public static Point2d ToPoint2d(this Point3d point)
        {
            return new Point2d(point.X, point.Y);
        }

        public static HmPoint2D ToHmPoint2d(this Point2d point)
        {
            return new HmPoint2D(point.ToArray());
        }

        public static List<Point2d> ToPoint2ds(this List<HmPoint2D> hmPoints)
        {
            return hmPoints.ConvertAll<Point2d>(x => x.ToPoint2d());
        }

        public static Vector3d ToVector3d(this HmVector3D hmVector)
        {
            return new Vector3d(hmVector.ToArray());
        }

        public static HmVector3D ToHmVector3d(this Vector3d vector)
        {
            // Vector3d.ToArray yields the three components X, Y, Z, read here by index.
            double[] v = vector.ToArray();
            return new HmVector3D(v[0], v[1], v[2]);
        }

        public static HmVector3D ToHmVector3d(this Point3d point)
        {
            double[] v = point.ToArray();
            return new HmVector3D(v[0], v[1], v[2]);
        }

        public static Polyline ConvertToPolyline(this Curve curve)
        {
            Polyline ply = new Polyline();

            Line line = curve as Line;
            if (line != null)
            {
                Point3d p1 = line.StartPoint, p2 = line.EndPoint;
                ply.AddVertexAt(0, p1.ToPoint2d(), 0, 0, 0);
                ply.AddVertexAt(1, p2.ToPoint2d(), 0, 0, 0);
            }
            else
            {
                Arc arc = curve as Arc;
                if (arc != null)
                {
                    // The bulge on the start vertex is tan(included angle / 4) and shapes the
                    // segment to the next vertex; for a semicircle TotalAngle is π, so the bulge
                    // is tan(π/4) = 1.
                    Point3d start = arc.StartPoint, end = arc.EndPoint;
                    ply.AddVertexAt(0, start.ToPoint2d(), Math.Tan(arc.TotalAngle/4), 0, 0);
                    ply.AddVertexAt(1, end.ToPoint2d(), 0, 0, 0);
                }
                else
                    return null;
            }

            // Holds two vertices for a Line or an Arc; other curve types have already returned
            // null.
            return ply;
        }
    }
}
