/*
 * Trims and extends curves in the drawing database, splits curves at points, converts between
 * polyline bulges and arcs, and offsets polylines. ExtendCurveEntities and TrimCurveEntities
 * gather each host curve's intersections with the boundary curves into a list kept sorted by a
 * PointComparer built from that host. The first hit of a pick curve on the host then decides which
 * end moves or which piece is removed. Trimming splits the host twice through GetSplitCurves2,
 * which appends the new pieces to the current space inside its own transaction. The bulge helpers
 * serve both the polyline splitting and GetOffsetPolyline, which offsets each exploded segment and
 * rejoins neighbours at their intersections or with an inserted arc vertex.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using Constants=HmGeometry.Constants;
using System.Linq;
using QuadTrees.QTreeRect;
using Rectangle = System.Drawing.Rectangle;
using Teigha.Colors;
using Teigha.GraphicsInterface;
using Teigha.Geometry;
using Teigha.PlottingServices;
using Teigha.BoundaryRepresentation;
using Teigha.GraphicsSystem;
using LanriLix.Operation;
using LanriLix.Pipeline;
using Teigha.DatabaseServices;
using System.Collections.Generic;

namespace LanriLix
{
    public partial class DravoTo : IService.IEditableService, HmGeometry.IGBlockList, System.IDisposable
    {
        #region CADPart

        #region 图形接口
        /// <summary>
        /// For each host, moves the end nearer the first pick-curve hit onto the neighbouring
        /// boundary intersection. Returns false and rolls back every host when an id is not a
        /// Curve, or when a boundary meets the host but no pick curve does. Hosts that meet no
        /// boundary stay unchanged and still count as success.
        /// </summary>
        private bool ExtendCurveEntities(ObjectIdCollection i_hostOidCol, ObjectIdCollection i_bndOidCol, Curve3dCollection i_pickLineCol)
        {
            if (i_hostOidCol == null || i_hostOidCol.Count <= 0)
            {
                return false;
            }

            if (i_bndOidCol == null || i_bndOidCol.Count <= 0)
            {
                return false;
            }

            using (var trans = database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId hostId in i_hostOidCol)
                {
                    var hostCurv = trans.GetObject(hostId, OpenMode.ForWrite) as Curve;
                    if (hostCurv == null)
                    {
                        trans.Abort();
                        return false;
                    }

                    // Taken once per host, so extensions made inside the boundary loop are still
                    // measured against the original geometry.
                    Curve3d hostCurv3d = hostCurv.GetGeCurve();
                    List<Point3d> finalPtList = null;
                    var comparer = new PointComparer(hostCurv3d);
                    // Half the end-point parameter splits the host into a start half and an end
                    // half; curves without an end point use 0.5. For example, an end parameter of
                    // 10 gives 5, so a pick at parameter 2 extends the start.
                    double middleParam = hostCurv3d.HasEndPoint ? hostCurv3d.GetParameterOf(hostCurv3d.EndPoint) / 2 : 0.5;

                    foreach (ObjectId bndId in i_bndOidCol)
                    {
                        var bndCurv = trans.GetObject(bndId, OpenMode.ForRead) as Curve;
                        if (bndCurv == null)
                        {
                            trans.Abort();
                            return false;
                        }

                        var curvInfoCol = GetIntersectionPoints(hostCurv3d, bndCurv.GetGeCurve(), true, false);

                        if (curvInfoCol != null && curvInfoCol.Count > 0)
                        {
                            if (finalPtList == null)
                            {
                                finalPtList = new List<Point3d>();
                            }

                            foreach (var curvPt in curvInfoCol)
                            {
                                // BinarySearch returns the complement of the insertion index when
                                // the point is absent, so ~index keeps the list sorted. Points the
                                // comparer treats as equal are not added twice.
                                int index = finalPtList.BinarySearch(curvPt, comparer);
                                if (index < 0)
                                {
                                    finalPtList.Insert(~index, curvPt);
                                }
                            }

                            var ptsOnCurvs = new List<Point3d>();
                            foreach (Curve3d pickCurv in i_pickLineCol)
                            {
                                ptsOnCurvs.AddRange(GetIntersectionPoints(hostCurv3d, pickCurv, false, false));
                            }

                            if (ptsOnCurvs.Count <= 0)
                            {
                                trans.Abort();
                                return false;
                            }

                            Point3d refPt = ptsOnCurvs.First();
                            bool isAtBegin = hostCurv3d.GetParameterOf(refPt) < middleParam;
                            // A negative result is complemented to the position where the pick
                            // point would sort among the intersections.
                            int index2 = finalPtList.BinarySearch(refPt, comparer);
                            if (index2 < 0)
                            {
                                index2 = ~index2;
                            }

                            // On the start side take the intersection just before that position;
                            // on the end side take the one at it, clamped to the last. For
                            // example, with sorted list [A, B] and the pick sorting between them
                            // (index 1), a start-side pick gives A and an end-side pick gives B.
                            if (isAtBegin)
                            {
                                if (index2 > 0)
                                {
                                    --index2;
                                }
                            }
                            else if (index2 >= finalPtList.Count)
                            {
                                --index2;
                            }

                            Point3d extentPt = finalPtList[index2];
                            // Polylines get their first or last vertex moved directly, and closed
                            // ones are left as they are; other curves go through Curve.Extend.
                            if (hostCurv is Polyline)
                            {
                                if (!hostCurv.Closed)
                                {
                                    var poly = (Polyline)hostCurv;
                                    if (isAtBegin)
                                    {
                                        poly.SetPointAt(0, new Point2d(extentPt.ToArray()));
                                    }
                                    else
                                    {
                                        poly.SetPointAt(poly.NumberOfVertices - 1, new Point2d(extentPt.ToArray()));
                                    }
                                }
                            }
                            else
                            {
                                hostCurv.Extend(isAtBegin, extentPt);
                            }
                        }
                    }
                }

                trans.Commit();
            }

            return true;
        }

        /// <summary>
        /// The cross product with +Z turns (x, y, 0) into (y, −x, 0), which is the vector rotated
        /// 90° clockwise. A zero vector is returned unchanged.
        /// </summary>
        private static Vector3d GetPerpendicularVec(Vector3d i_srcVec)
        {
            if (i_srcVec.IsZeroLength())
            {
                return new Vector3d();
            }

            return i_srcVec.CrossProduct(Vector3d.ZAxis);
        }

        /// <summary>
        /// Bulge is sagitta over half-chord, so the mid-arc point lies half-chord × bulge from the
        /// chord midpoint along the clockwise perpendicular. For example, from (1,0) to (0,1) with
        /// bulge 0.4142, half-chord 0.7071 gives an offset of 0.2929, placing the mid-arc point at
        /// (0.7071, 0.7071): the counter-clockwise quarter of the unit circle.
        /// </summary>
        private static CircularArc3d GetArcFromBulge(Point3d i_pt1, Point3d i_pt2, double i_bulge)
        {
            Vector3d vector1 = i_pt2 - i_pt1;
            Vector3d vector2 = GetPerpendicularVec(vector1).GetNormal();
            Point3d pt3 = i_pt1 + vector1 / 2;
            double moveDist = vector1.Length / 2 * i_bulge;
            Point3d pt4 = pt3 + vector2 * moveDist;
            return new CircularArc3d(i_pt1, pt4, i_pt2);
        }

        private static Point3d GetArcCenter(Point3d i_pt1, Point3d i_pt2, double i_bulge)
        {
            return GetArcFromBulge(i_pt1, i_pt2, i_bulge).Center;
        }

        /// <summary>
        /// Returns (radius − distance from centre to chord midpoint) / half-chord, with the radius
        /// taken from i_pt1. The result is positive when the cross-product test finds a
        /// counter-clockwise turn from i_pt1 to i_pt2. For example, (1,0) to (0,1) about the origin
        /// gives (1 − 0.7071)/0.7071 = 0.4142, and the cross product's Z is −0.5, so it returns
        /// +0.4142. Coincident points give 0.
        /// </summary>
        private static double GetBulgeFromArc(Point3d i_pt1, Point3d i_pt2, Point3d i_center)
        {
            if (i_pt2 == i_pt1)
            {
                return 0;
            }

            Vector3d vector1 = i_pt1 - i_center;
            Vector3d vector2 = i_pt2 - i_center;
            Vector3d vector3 = (i_pt2 - i_pt1) / 2;
            Vector3d vector4 = (vector1 + vector2) / 2;
            double moveDist = (vector1.Length - vector4.Length) / vector3.Length;
            if (vector3.CrossProduct(vector1).Z < 0)
            {
                return moveDist;
            }

            return -moveDist;
        }

        /// <summary>
        /// Builds new entities in the current space for the pieces between consecutive split points
        /// and returns their ids, or null when nothing was built. The source curve is neither
        /// changed nor erased. Split points are taken in the order given.
        /// </summary>
        private static ObjectIdCollection GetSplitCurves2(Database i_db, ObjectId i_curvOid, Point3dCollection i_splitPts)
        {
            if (i_db == null || i_curvOid.IsNull || i_splitPts == null)
            {
                return null;
            }

            ObjectIdCollection bandIds = null;
            // count is the index of the last split point; it is −1 for an empty collection.
            int count = i_splitPts.Count - 1;
            if (count < 0)
            {
                return null;
            }

            using (var trans = i_db.TransactionManager.StartTransaction())
            {
                var curv = trans.GetObject(i_curvOid, OpenMode.ForWrite) as Curve;
                var spaceRecord = trans.GetObject(i_db.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
                if (curv == null || spaceRecord == null)
                {
                    trans.Abort();
                    return null;
                }

                if (curv is Circle || curv is Ellipse)
                {
                    bool isEllipse = curv is Ellipse;
                    // Pieces run from point i to point i+1, and the last wraps back to point 0.
                    // For example, three points on a circle give arcs 0→1, 1→2 and 2→0. The
                    // wrapping piece is skipped for an ellipse whose start and end differ.
                    for (int i = 0; i <= count; ++i)
                    {
                        if (isEllipse && i == count && curv.EndPoint != curv.StartPoint)
                        {
                            break;
                        }

                        int j = i < count ? i + 1 : 0;
                        Point3d center = isEllipse ? ((Ellipse)curv).Center : ((Circle)curv).Center;
                        // Angles are measured from the X axis counter-clockwise about +Z to each
                        // split point, around the shared centre.
                        double stAngle = Vector3d.XAxis.GetAngleTo(i_splitPts[i] - center, Vector3d.ZAxis);
                        double endAngle = Vector3d.XAxis.GetAngleTo(i_splitPts[j] - center, Vector3d.ZAxis);

                        if (bandIds == null)
                        {
                            bandIds = new ObjectIdCollection();
                        }

                        if (isEllipse)
                        {
                            var srcEllipse = (Ellipse)curv;
                            var newEllipse = new Ellipse(srcEllipse.Center, Vector3d.ZAxis, srcEllipse.MajorAxis, srcEllipse.RadiusRatio, stAngle, endAngle);
                            spaceRecord.AppendEntity(newEllipse);
                            trans.AddNewlyCreatedDBObject(newEllipse, true);
                            bandIds.Add(newEllipse.Id);
                        }
                        else
                        {
                            var srcCircle = (Circle)curv;
                            var newArc = new Arc(srcCircle.Center, srcCircle.Radius, stAngle, endAngle);
                            spaceRecord.AppendEntity(newArc);
                            trans.AddNewlyCreatedDBObject(newArc, true);
                            bandIds.Add(newArc.Id);
                        }
                    }
                }
                else if (curv is Polyline)
                {
                    var poly = (Polyline)curv;
                    if (poly.NumberOfVertices < 2)
                    {
                        trans.Abort();
                        return null;
                    }

                    // Vertices are searched with the host's PointComparer to locate each split
                    // point among them.
                    var ptList = new List<Point3d>(poly.NumberOfVertices);
                    var comparer = new PointComparer(curv.GetGeCurve());
                    for (int i = 0; i < poly.NumberOfVertices; ++i)
                    {
                        ptList.Add(poly.GetPoint3dAt(i));
                    }

                    for (int num = 0; num <= count; ++num)
                    {
                        // Open polylines have no wrapping piece from the last split point back to
                        // the first.
                        if (!poly.Closed && num == count)
                        {
                            break;
                        }

                        Point3d pt1 = i_splitPts[num];
                        Point3d pt2 = num < count ? i_splitPts[num + 1] : i_splitPts[0];

                        int index1 = ptList.BinarySearch(pt1, comparer);
                        int index2 = ptList.BinarySearch(pt2, comparer);

                        // A split point that is not itself a vertex resolves to its insertion
                        // index, which wraps to 0 when it falls past the last vertex.
                        if (index1 < 0)
                        {
                            index1 = ~index1 < ptList.Count ? ~index1 : 0;
                        }

                        if (index2 < 0)
                        {
                            index2 = ~index2 < ptList.Count ? ~index2 : 0;
                        }

                        // Walks the source vertices from index1 to index2, wrapping at the end,
                        // and copies them into a new polyline. At a cut index where the split
                        // point differs from the vertex, the split point is inserted instead, with
                        // a bulge recomputed for the partial arc of the preceding source segment.
                        var poly2 = new Polyline();
                        int index2d = index1;
                        int vertexIndex = 0;
                        bool atFirstCut = true;
                        while (true)
                        {
                            double bulge = 0;
                            double startWidth = 0;
                            double endWidth = 0;
                            if (index2d == index1 || index2d == index2)
                            {
                                if ((atFirstCut && ptList[index2d] != pt1) || (!atFirstCut && ptList[index2d] != pt2))
                                {
                                    int prevIndex = index2d > 0 ? index2d - 1 : ptList.Count - 1;
                                    Point3d prevPoint = ptList[prevIndex];
                                    Point3d pt3 = ptList[index2d];
                                    Point3d pt4 = atFirstCut ? pt1 : pt2;
                                    // A nonzero source bulge means the cut falls on an arc, so the
                                    // new bulge keeps that arc's centre and spans only the part
                                    // from the cut point to the vertex, or from the last added
                                    // vertex to the cut point.
                                    double vertexBulge = poly.GetBulgeAt(prevIndex);
                                    if (vertexBulge != 0.0)
                                    {
                                        Point3d arcCenter = GetArcCenter(prevPoint, pt3, vertexBulge);
                                        bulge = atFirstCut ? GetBulgeFromArc(pt4, pt3, arcCenter) : GetBulgeFromArc(new Point3d(poly2.GetPoint2dAt(vertexIndex - 1).X, poly2.GetPoint2dAt(vertexIndex - 1).Y, prevPoint.Z), pt4, arcCenter);
                                    }

                                    startWidth = poly.GetStartWidthAt(prevIndex);
                                    endWidth = poly.GetEndWidthAt(prevIndex);
                                    poly2.AddVertexAt(vertexIndex, new Point2d(pt4.ToArray()), atFirstCut ? bulge : 0, startWidth, endWidth);
                                    // At the closing cut the end point gets zero bulge, and the
                                    // partial-arc bulge is written onto the previous vertex
                                    // instead, because the arc belongs to the segment leading into
                                    // the cut.
                                    if (!atFirstCut)
                                    {
                                        poly2.SetBulgeAt(vertexIndex - 1, bulge);
                                        break;
                                    }

                                    vertexIndex++;
                                    // When both split points fall on the same source segment, the
                                    // loop runs again on the same index as the closing cut, giving
                                    // a two-vertex piece.
                                    if (index2d == index2)
                                    {
                                        atFirstCut = false;
                                        continue;
                                    }
                                }
                            }

                            // A source vertex between the cuts, or a cut point that coincides with
                            // a vertex, is copied with its own bulge and widths.
                            bulge = poly.GetBulgeAt(index2d);
                            startWidth = poly.GetStartWidthAt(index2d);
                            endWidth = poly.GetEndWidthAt(index2d);
                            poly2.AddVertexAt(vertexIndex, new Point2d(ptList[index2d].ToArray()), bulge, startWidth, endWidth);
                            if (index2d == index2)
                            {
                                break;
                            }

                            atFirstCut = false;
                            index2d = (index2d < ptList.Count - 1) ? index2d + 1 : 0;
                            vertexIndex++;
                        }

                        // Pieces with fewer than two vertices are dropped.
                        if (poly2.NumberOfVertices >= 2)
                        {
                            if (bandIds == null)
                            {
                                bandIds = new ObjectIdCollection();
                            }

                            spaceRecord.AppendEntity(poly2);
                            trans.AddNewlyCreatedDBObject(poly2, true);
                            bandIds.Add(poly2.Id);
                        }
                    }
                }
                else
                {
                    // Other curve types use the library's own splitting; entity pieces are
                    // appended to the current space before joining the transaction.
                    foreach (DBObject item in curv.GetSplitCurves(i_splitPts))
                    {
                        if (item is Entity)
                        {
                            spaceRecord.AppendEntity((Entity)item);
                        }

                        trans.AddNewlyCreatedDBObject(item, true);
                        if (bandIds == null)
                        {
                            bandIds = new ObjectIdCollection();
                        }

                        bandIds.Add(item.Id);
                    }
                }

                trans.Commit();
            }

            return bandIds;
        }

        /// <summary>
        /// Polylines are tested segment by segment, because their exploded segments are plain
        /// curves whose geometric form answers IsOn.
        /// </summary>
        private bool PointIsOnCurve(Point3d i_pt, Curve i_curv)
        {
            if (i_curv is Polyline)
            {
                var poly = i_curv as Polyline;
                bool isOn = false;
                using (var objCol = new DBObjectCollection())
                {
                    // Exploded segments are not in the database and are disposed once tested.
                    poly.Explode(objCol);
                    foreach (var obj in objCol)
                    {
                        if (obj is Curve && (obj as Curve).GetGeCurve().IsOn(i_pt))
                        {
                            isOn = true;
                        }

                        ((DisposableWrapper)obj).Dispose();
                    }
                }

                return isOn;
            }
            else
            {
                return i_curv.GetGeCurve().IsOn(i_pt);
            }
        }

        /// <summary>
        /// Trims each host that meets a boundary by removing the piece holding the first pick-curve
        /// hit. The remaining pieces are returned in o_resCrvCol and the host is erased. Hosts
        /// without a boundary intersection are left alone, and the method still returns true even
        /// when nothing was trimmed.
        /// </summary>
        private bool TrimCurveEntities(ObjectIdCollection i_hostOidCol, ObjectIdCollection i_bndOidCol, Curve3dCollection i_pickLnCol, out ObjectIdCollection o_resCrvCol)
        {
            o_resCrvCol = null;
            if (i_hostOidCol == null || i_bndOidCol == null || i_pickLnCol == null)
            {
                return false;
            }

            if (i_hostOidCol.Count <= 0 || i_bndOidCol.Count <= 0 || i_pickLnCol.Count <= 0)
            {
                return false;
            }

            using (var trans = database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId hostId in i_hostOidCol)
                {
                    var hostCurv = trans.GetObject(hostId, OpenMode.ForWrite) as Curve;
                    if (hostCurv == null)
                    {
                        trans.Abort();
                        return false;
                    }

                    Curve3d hostCurv3d = hostCurv.GetGeCurve();
                    var comparer = new PointComparer(hostCurv3d);
                    var finalPtList = new List<Point3d>();
                    bool hasIntersection = false;

                    // Open hosts carry their own start and end in the split list, so the outer
                    // pieces are produced too.
                    if (!hostCurv3d.IsClosed())
                    {
                        finalPtList.Add(hostCurv3d.StartPoint);
                        int index = finalPtList.BinarySearch(hostCurv3d.EndPoint, comparer);
                        if (index < 0)
                        {
                            finalPtList.Insert(~index, hostCurv3d.EndPoint);
                        }
                    }

                    foreach (ObjectId bndId in i_bndOidCol)
                    {
                        var bndCurv = trans.GetObject(bndId, OpenMode.ForRead) as Curve;
                        if (bndCurv == null)
                        {
                            trans.Abort();
                            return false;
                        }

                        Curve3d bndCurv3d = bndCurv.GetGeCurve();
                        var curvInfoCol = GetIntersectionPoints(hostCurv3d, bndCurv3d, false, false);
                        if (curvInfoCol != null && curvInfoCol.Count > 0)
                        {
                            hasIntersection = true;
                            foreach (var curvPt in curvInfoCol)
                            {
                                int index = finalPtList.BinarySearch(curvPt, comparer);
                                if (index < 0)
                                {
                                    finalPtList.Insert(~index, curvPt);
                                }
                            }
                        }
                    }

                    if (hasIntersection)
                    {
                            // The first split only serves to find which piece contains the pick
                            // point; all its pieces are erased below.
                            var bandIds = GetSplitCurves2(database, hostId, new Point3dCollection(finalPtList.ToArray()));
                            if (bandIds.Count <= 0)
                            {
                                trans.Abort();
                                bandIds.Dispose();
                                return false;
                            }

                            var ptsOnCurvs = new List<Point3d>();
                            foreach (Curve3d pickCurv in i_pickLnCol)
                            {
                                var tmpCol = GetIntersectionPoints(hostCurv3d, pickCurv, false, false);
                                if (tmpCol != null && tmpCol.Count > 0)
                                {
                                    ptsOnCurvs.AddRange(tmpCol);
                                }
                            }

                            if (ptsOnCurvs.Count <= 0)
                            {
                                trans.Abort();
                                bandIds.Dispose();
                                return false;
                            }

                            // A pick hit that is not on the host is replaced by the closest host
                            // point, so that the piece test below can match it.
                            Point3d refPt = ptsOnCurvs.First();
                            if (!PointIsOnCurve(refPt, hostCurv))
                            {
                                refPt = ClosestPointOnCurve(hostCurv3d, refPt);
                            }

                            var newPtList = new List<Point3d>();
                            if (!hostCurv3d.IsClosed())
                            {
                                newPtList.Add(hostCurv3d.StartPoint);
                                int index = newPtList.BinarySearch(hostCurv3d.EndPoint, comparer);
                                if (index < 0)
                                {
                                    newPtList.Insert(~index, hostCurv3d.EndPoint);
                                }
                            }

                            // Only the ends of the piece or pieces containing the pick point go
                            // into newPtList. A pick exactly at a cut lies on two pieces, and both
                            // pairs of ends are added.
                            foreach (ObjectId oid in bandIds)
                            {
                                var curv = trans.GetObject(oid, OpenMode.ForWrite) as Curve;
                                if (PointIsOnCurve(refPt, curv))
                                {
                                    int index;
                                    if ((index = newPtList.BinarySearch(curv.StartPoint, comparer)) < 0)
                                    {
                                        newPtList.Insert(~index, curv.StartPoint);
                                    }

                                    if ((index = newPtList.BinarySearch(curv.EndPoint, comparer)) < 0)
                                    {
                                        newPtList.Insert(~index, curv.EndPoint);
                                    }
                                }

                                curv.Erase();
                            }

                            bandIds.Dispose();

                            var segmentIdCol = GetSplitCurves2(database, hostId, new Point3dCollection(newPtList.ToArray()));
                            foreach (ObjectId oid in segmentIdCol)
                            {
                                var curv = trans.GetObject(oid, OpenMode.ForWrite) as Curve;
                                if (PointIsOnCurve(refPt, curv))
                                {
                                    curv.Erase();
                                    continue;
                                }

                                if (o_resCrvCol == null)
                                {
                                    o_resCrvCol = new ObjectIdCollection();
                                }

                                o_resCrvCol.Add(curv.Id);
                            }

                            segmentIdCol.Dispose();

                            hostCurv.Erase();
                    }
                }

                trans.Commit();
            }

            return true;
        }

        /// <summary>
        /// Returns [far end of crv1, near end of crv1, near end of crv2, far end of crv2], judged
        /// by distance to i_refPt: the order of a path through the gap between the two curves. The
        /// points are fresh copies.
        /// </summary>
        private static Point3d[] GetSortedPointsOnCurves(Curve3d i_crv1, Curve3d i_crv2, Point3d i_refPt)
        {
            var resArr = new Point3d[4];
            if (i_refPt.DistanceTo(i_crv1.StartPoint) < i_refPt.DistanceTo(i_crv1.EndPoint))
            {
                resArr[0] = new Point3d(i_crv1.EndPoint.ToArray());
                resArr[1] = new Point3d(i_crv1.StartPoint.ToArray());
            }
            else
            {
                resArr[0] = new Point3d(i_crv1.StartPoint.ToArray());
                resArr[1] = new Point3d(i_crv1.EndPoint.ToArray());
            }

            if (i_refPt.DistanceTo(i_crv2.StartPoint) < i_refPt.DistanceTo(i_crv2.EndPoint))
            {
                resArr[2] = new Point3d(i_crv2.StartPoint.ToArray());
                resArr[3] = new Point3d(i_crv2.EndPoint.ToArray());
            }
            else
            {
                resArr[2] = new Point3d(i_crv2.EndPoint.ToArray());
                resArr[3] = new Point3d(i_crv2.StartPoint.ToArray());
            }

            return resArr;
        }

        /// <summary>
        /// Offsets every exploded segment of the polyline, then edits a clone so that its vertices
        /// sit where neighbouring offset segments meet. Bulges are recomputed from the original arc
        /// centres, and an arc vertex is inserted where neighbours no longer meet. Returns the
        /// edited clone; the input polyline is not modified.
        /// </summary>
        private static Polyline GetOffsetPolyline(Polyline i_poly, double i_offset)
        {
            var outCurves = new List<Curve>();
            bool ifClosed = i_poly.Closed;

            var bulgedPoly = i_poly.Clone() as Polyline;

            // One slot per segment: null for a straight segment, otherwise the arc centre. Open
            // polylines get a trailing null so the list lines up with vertex indices.
            var bulgeCenterList = new List<Point3d?>(i_poly.NumberOfVertices);

            int num = i_poly.NumberOfVertices;
            if (!ifClosed)
            {
                num--;
            }

            for (int i = 0; i < num; i++)
            {
                if (Constants.EqualsZero(i_poly.GetBulgeAt(i)))
                {
                    bulgeCenterList.Add(null);
                }
                else
                {
                    CircularArc3d arc = i_poly.GetArcSegmentAt(i);
                    bulgeCenterList.Add(arc.Center);
                }
            }

            if (!ifClosed)
            {
                bulgeCenterList.Add(null);
            }

            using (var dbObjects = new DBObjectCollection())
            {
                i_poly.Explode(dbObjects);
                for (int i = 0; i < dbObjects.Count; i++)
                {
                    var crv = dbObjects[i] as Curve;
                    DBObjectCollection subCrvCol = null;
                    if (!i_poly.HasBulges || crv is Line)
                    {
                        subCrvCol = crv.GetOffsetCurves(i_offset);
                    }
                    else
                    {
                        // An arc's offset is radial, so its sign is flipped by bulge direction.
                        // The result is that arcs and lines of the same polyline move to the same
                        // side.
                        subCrvCol = crv.GetOffsetCurves(i_poly.GetBulgeAt(i) < 0 ? i_offset : -i_offset);
                    }

                    outCurves.AddRange(subCrvCol.Cast<Curve>());
                    subCrvCol.Dispose();

                    crv.Dispose();
                }
            }

            // Vertex 0 goes to whichever end of the first offset curve lies nearer the original
            // first vertex.
            var pt0 = i_poly.GetPoint3dAt(0);
            bool isAtBeginOfCurv = pt0.DistanceTo(outCurves[0].StartPoint) < pt0.DistanceTo(outCurves[0].EndPoint);
            bulgedPoly.SetPointAt(0, new Point2d((isAtBeginOfCurv ? outCurves[0].StartPoint : outCurves[0].EndPoint).ToArray()));

            bool isEnd = false;
            int count = outCurves.Count;
            int n = 0;
            // Visits each pair of neighbouring segments (n, m). After the last pair it sets isEnd,
            // resets n to 0 and handles pair (0, 1) once more. For a closed polyline vertex 0 is
            // moved by the last pair, so this re-run recomputes segment 0's bulge against its new
            // position.
            while (!isEnd)
            {
                if (n == count)
                {
                    isEnd = true;
                    n = 0;
                }

                int m = n < count - 1 ? n + 1 : 0;

                // Null slots are arc segments inserted by the gap branch below; they have no
                // offset curve to intersect.
                if (outCurves[n] == null)
                {
                    n++;
                    continue;
                }

                var curv = outCurves[n].GetGeCurve();
                // The last segment of an open polyline has no successor, so its end vertex just
                // takes the nearer end of that offset curve.
                if (n == count - 1 && !ifClosed)
                {
                    pt0 = bulgedPoly.GetPoint3dAt(outCurves.Count);
                    isAtBeginOfCurv = pt0.DistanceTo(curv.StartPoint) < pt0.DistanceTo(curv.EndPoint);
                    bulgedPoly.SetPointAt(outCurves.Count, new Point2d((isAtBeginOfCurv ? curv.StartPoint : curv.EndPoint).ToArray()));
                    break;
                }

                Curve3d curv2 = outCurves[m].GetGeCurve();
                List<Point3d> finalPts = GetIntersectionPoints(curv, curv2, false, false);
                if (finalPts == null || finalPts.Count <= 0)
                {
                    // When the plain call finds no intersection, it is retried with both flags
                    // set.
                    finalPts = GetIntersectionPoints(curv, curv2, true, true);
                }

                if (finalPts != null)
                {
                    // Among several intersections, the one nearest the current vertex m is used.
                    if (finalPts.Count >= 2)
                    {
                        var srcPt = bulgedPoly.GetPoint3dAt(m);
                        finalPts.Sort(delegate(Point3d a, Point3d b)
                        {
                            Tolerance tol = Tolerance.Global;
                            double dist = srcPt.DistanceTo(a) - srcPt.DistanceTo(b);
                            if (dist < tol.EqualPoint)
                            {
                                return 0;
                            }
                            else if (dist > 0)
                            {
                                return 1;
                            }

                            return -1;
                        });
                    }

                    bulgedPoly.SetPointAt(m, new Point2d(finalPts[0].X, finalPts[0].Y));
                    // A moved vertex changes the arc's chord, so the bulge is rebuilt from the
                    // original centre and keeps the sign of the previous bulge.
                    if (curv is CircularArc3d)
                    {
                        double bulgeDir = bulgedPoly.GetBulgeAt(n) < 0 ? -1 : 1;
                        var pt1 = bulgedPoly.GetPoint3dAt(n);
                        var pt2 = bulgedPoly.GetPoint3dAt(m);

                        double bulge = GetBulgeFromArc(pt1, pt2, bulgeCenterList[n].Value);
                        if (bulgeDir * bulge < 0)
                        {
                            bulge = -bulge;
                        }

                        bulgedPoly.SetBulgeAt(n, bulge);
                    }
                }
                else
                {
                    // When the neighbours do not meet, vertex m moves to the near end of curve n,
                    // and a new vertex is added at the near end of curve m. The gap between them
                    // becomes an arc segment.
                    var pt3 = bulgedPoly.GetPoint3dAt(m);
                    Point3d[] sortedPoints = GetSortedPointsOnCurves(curv, curv2, pt3);
                    Point3d pt4 = sortedPoints[0];
                    Point3d pt5 = sortedPoints[1];
                    Point3d pt6 = sortedPoints[2];
                    Point3d pt7 = sortedPoints[3];

                    bulgedPoly.SetPointAt(m, new Point2d(pt5.X, pt5.Y));

                    Vector3d vector = pt5 - pt4;
                    Vector3d vector2 = pt6 - pt5;
                    double angle = vector.GetAngleTo(vector2, Vector3d.ZAxis);
                    // angle is measured from curve n's chord direction to the gap direction about
                    // +Z, and the bulge is tan((π − angle)/4). For example, angle π/2 gives
                    // tan(π/8) ≈ 0.414, a quarter arc; angle 0 gives 1, a half circle.
                    double bulge = Math.Tan((Math.PI - angle) / 4.0);
                    bulgedPoly.SetBulgeAt(m, bulge);

                    Point3d? centerOfArc = bulgeCenterList[m];
                    double bulge2 = (curv2 is CircularArc3d) ? GetBulgeFromArc(pt6, pt7, ((CircularArc3d)curv2).Center) : 0.0;
                    double startWidth = bulgedPoly.GetStartWidthAt(m);
                    double endWidth = bulgedPoly.GetEndWidthAt(m);
                    bulgedPoly.AddVertexAt(m + 1, new Point2d(pt6.X, pt6.Y), bulge2, startWidth, endWidth);

                    // The null in outCurves and the shifted centre list keep both lists aligned
                    // with the new vertex. n, m and count then step past the inserted segment.
                    outCurves.Insert(m, null);
                    bulgeCenterList[m] = null;
                    bulgeCenterList.Insert(m + 1, centerOfArc);

                    n++;
                    m++;
                    count++;
                }

                n++;
            }

            // Offset curves were never added to the database and are disposed here.
            foreach (Curve item in outCurves)
            {
                if (item != null)
                {
                    item.Dispose();
                }
            }

            return bulgedPoly;
        }
        #endregion

        #endregion
    }
}
