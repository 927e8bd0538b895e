/*
 * Finds closed loops in a planar graph built from the drawing's line and arc geometry, tests
 * whether points lie inside such loops, converts between arc bulges and centres, and copies
 * blocks, layers and line types in from other drawings. SplitSegment goes first: it cuts every
 * quadtree object at its intersections and fills the shared `vertices` and `pathList` fields with
 * linked vertices and paths running both ways. FindLoop then walks that graph, using FindNextPath
 * and FindNearestPath to choose each turn. While it walks, it deletes dead-end edges from
 * `pathList` and from the vertex path lists. The two IsInsidePolyline overloads use ray-crossing
 * parity, one over a polyline and one over a quadtree. The import methods open a second document,
 * read one symbol table inside a transaction, and add records whose names this document lacks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanriLix.IService;
using HmGeometry;
using QuadTrees;
using Teigha.DatabaseServices;

using GeometryEngine = HmGeometry.GeometryEngine;
using HmAttributeDefinition = LanriLix.Entities.HmAttributeDefinition;
using HmAttributeReference = LanriLix.Entities.HmAttributeReference;
using HmEntity = LanriLix.Entities.HmEntity;
using HmLine2D = HmGeometry.HmLine2D;
using HmPoint2D = HmGeometry.HmPoint2D;
using HmPolyline2D = HmGeometry.HmPolyline2D;

namespace LanriLix
{
    public partial class DravoTo : IEditableService, IGBlockList, IDisposable
    {
        /// <summary>
        /// Walks from startVert along outgoingPath, taking the path FindNextPath chooses at each
        /// vertex, until the walk returns to startVert's position. It returns the closed polyline,
        /// or null on a dead end, on a failed check, or once the step limit runs out.
        /// connectedPathList collects the dead-end main paths this call deletes from the graph.
        /// visitedPathList and visitedObjects collect the loop's main paths and their quadtree
        /// objects.
        /// </summary>
        private HmPolyline2D FindLoop(HmVertex startVert, HmPath outgoingPath, out HashSet<HmPath> connectedPathList, out HashSet<HmPath> visitedPathList, out List<HmQuadTreeObject> visitedObjects, double tolerance)
        {
            // C# requires out parameters to be assigned before any return, so all three are
            // created first; callers therefore get empty collections when the walk fails early.
            connectedPathList = new HashSet<HmPath>();
            visitedPathList = new HashSet<HmPath>();
            visitedObjects = new List<HmQuadTreeObject>();
            // Works as a stack holding the current walk, oldest first; it is pushed when the walk
            // advances and popped on a bounce-back or when a side loop is cut off.
            List<HmPath> visitedPols = new List<HmPath>();

            // Holds the start vertex of each path on the stack, so that reaching one of them again
            // shows that the walk has closed a side loop rather than the wanted one.
            HashSet<HmVertex> foundVerts = new HashSet<HmVertex>();
            HmVertex currentVert = outgoingPath.EndVertex;

            foundVerts.Add(startVert);
            visitedPols.Add(outgoingPath);

            // Caps the walk at twice the vertex count, so a graph where no loop closes ends in
            // null instead of walking forever.
            for (int i = 0; i < vertices.Count * 2;  i++)
            {
                outgoingPath = FindNextPath(currentVert, outgoingPath);
                if (outgoingPath == null) return null;
                // The next path is the reverse of the path just taken, which happens when the
                // current vertex's only path leads back. That edge is a dead end and gets deleted
                // in both directions.
                if (outgoingPath.OppositePath == visitedPols[visitedPols.Count - 1]) //全く同じ道をたどりました
                {
                    //今のlineは行き来するので逆削除
                    currentVert.PathList.Remove(outgoingPath);
                    // At this point currentVert is the dead-end vertex; moving to the path's end
                    // steps back to the previous vertex, where the reverse direction is removed.
                    currentVert = outgoingPath.EndVertex;
                    currentVert.PathList.Remove(outgoingPath.OppositePath);
                    //Main線削除
                    HmPath mainPath = outgoingPath.IsMainPath == true ? outgoingPath : outgoingPath.OppositePath;

                    // Deleting the edge from the shared pathList and from both vertices' path
                    // lists is lasting, so later walks from any start never enter this dead end
                    // again.
                    pathList.Remove(mainPath);

                    foundVerts.Remove(currentVert);
                    visitedPols.RemoveAt(visitedPols.Count - 1);
                    connectedPathList.Add(mainPath);
                    // Every path on the stack has been backed out, so the walk has come back to
                    // its start with no loop to close.
                    if (visitedPols.Count == 0) return null;
                }
                else
                {
                    currentVert = outgoingPath.EndVertex;
                    // Records the vertex just left; the start vertex itself was added before the
                    // loop.
                    foundVerts.Add(outgoingPath.StartVertex);
                    visitedPols.Add(outgoingPath);

                    // Positions are compared within tolerance rather than by vertex identity, so a
                    // loop also closes on a vertex that is a distinct object at the same place.
                    if (outgoingPath.EndVertex.Position.Equals(startVert.Position, tolerance))//閉合のときループ完成
                    {
                        HmPolyline2D foundPoly = new HmPolyline2D();
                        // Starting from the first path means the first check compares that path
                        // with itself, which only matches when its start and end are the same
                        // vertex.
                        HmPath lastLine = visitedPols[0];
                        bool failed = false;
                        foreach (var lle in visitedPols)
                        {
                            // Any stacked path that exactly reverses its predecessor makes the
                            // loop degenerate; once the flag is set, the result is null, but all
                            // paths are still collected.
                            if(!failed)
                                if (lle.StartVertex.Equals(lastLine.EndVertex) && lle.EndVertex.Equals(lastLine.StartVertex))
                                {
                                    failed = true;
                                }
                            
                            // Every path pair has exactly one side marked as main in SplitSegment,
                            // so this always records the main direction whichever way the walk
                            // ran.
                            HmPath mainPath = lle.IsMainPath == true ? lle : lle.OppositePath;
                            visitedPathList.Add(mainPath);
                            visitedObjects.Add(new HmQuadTreeObject(lle[0].Geometry, lle[0].Bounds, null));
                            // Only the first segment of each path is used; its start point and
                            // bulge become one vertex of the polyline, and the closing edge comes
                            // from Closed.
                            foundPoly.AddVertex(lle[0].StartVertex.Position, lle[0].Bulge);
                            
                            lastLine = lle;
                        }
                        foundPoly.Closed = true;
                        // visitedPathList and visitedObjects keep what was added even when null is
                        // returned here.
                        if (failed) return null;
                        return foundPoly;
                    }

                    // The walk reached a vertex it had already left, so the stack is popped back
                    // to the path that first arrived there. Example: with stack …, Pa (ends at C),
                    // Pb (C→X), Pc (X→C), the loop removes X, pops Pc, removes C, pops Pb, and
                    // stops at Pa. The walk then goes on from C.
                    if (foundVerts.Contains(currentVert))
                    {
                        //side road
                        //remove side road
                        var v = outgoingPath.StartVertex;
                        HmPath lastPath = visitedPols[visitedPols.Count - 1];
                        do
                        {
                            foundVerts.Remove(v);
                            visitedPols.RemoveAt(visitedPols.Count - 1);
                            lastPath = visitedPols[visitedPols.Count - 1];
                            v = lastPath.StartVertex;
                        } while (lastPath.EndVertex != currentVert);
                    }
                }
            }
            // The step limit ran out before the walk closed or backed out.
            return null;
        }

        /// <summary>
        /// Picks the path to take out of startVert after arriving through incomingPath, or returns
        /// null if the vertex has no paths left.
        /// </summary>
        private HmPath FindNextPath(HmVertex startVert, HmPath incomingPath)
        {
            if (startVert.PathList.Count == 0)
            {
                return null;
            }
            if (startVert.PathList.Count == 1)
            {
                // With a single path there is no choice to make, even if that path is the way
                // back; FindLoop detects that case as a bounce-back.
                return startVert.PathList[0];
            }
            else
            {
                // The start tangent of the reverse path points from this vertex back along the
                // path just taken; the turn is measured against that direction.
                HmVector2D endAxis = incomingPath.OppositePath[0].GetStartTangentVector();
                return FindNearestPath(startVert.PathList, endAxis);
            }
        }

        /// <summary>
        /// Returns the path whose first segment's angle, measured from axis and wrapped into [0,
        /// 2π), is largest (default) or smallest (ccw). Example: with axis at 0 and paths at π/2
        /// and 3π/2, the default picks 3π/2 and ccw picks π/2. A path lying along axis gives 0, so
        /// by default it wins only if nothing scores higher.
        /// </summary>
        private HmPath FindNearestPath(List<HmPath> pathList, HmVector2D axis, bool ccw = false)
        {
            double defAngle = axis.GetAngle();
            // The seed is the worst possible score for the chosen mode, so any real difference
            // beats it; pathList[0] is kept only if no path improves on it.
            double angle = (ccw == true ? 2 * Math.PI : 0);
            HmPath nearest = pathList[0];
            foreach (HmPath p in pathList)
            {
                double diff = p[0].GetAngle() - defAngle;
                // Lifts negative differences by a full turn so that every score falls in [0, 2π).
                if (diff < 0) diff += (2 * Math.PI);
                if (ccw)
                {
                    if (diff < angle)
                    {
                        angle = diff;
                        nearest = p;
                    }
                }
                else
                {
                    if (diff > angle)
                    {
                        angle = diff;
                        nearest = p;
                    }
                }
            }
            return nearest;
        }

        /// <summary>
        /// Rebuilds the graph from the quadtree. Each object is cut at every point where it meets
        /// another object, equal points within tolerance are merged into shared vertices, each
        /// piece becomes a pair of opposite paths, and chains ending in a dangling vertex are
        /// pruned. The results replace the `vertices` and `pathList` fields.
        /// </summary>
        private void SplitSegment(double tolerance)
        {
            var qtree = Entities.QuadTree;
            var objs = qtree.GetAllObjects();
            // Has one slot per object, indexed like objs; each parallel iteration writes only its
            // own slot, so the array needs no locking, and slots left null mean the object yields
            // no segments.
            List<KeyValuePair<double, HmPoint2D>>[] intersetSet = new List<KeyValuePair<double, HmPoint2D>>[objs.Count];

            // The tolerance comparer makes points closer than tolerance map to the same vertex, so
            // intersections computed slightly apart on neighbouring objects join the graph at one
            // node.
            Dictionary<HmPoint2D, HmVertex> vertDic = new Dictionary<HmPoint2D, HmVertex>(new VectorComparer(tolerance));
            HashSet<HmPath> pathSet = new HashSet<HmPath>();
            Parallel.For(0, objs.Count, (i) =>
            {
                HmGEntity item1 = objs[i].Geometry;
                List<HmPoint2D> intersetList = new List<HmPoint2D>();
                // Only objects whose bounds overlap this one are tested; the object itself is
                // skipped by reference.
                foreach (var item in qtree.GetObjects(objs[i].Bounds))
                {
                    if (item1 == item.Geometry) continue;
                    item1.IntersectWith(item.Geometry, ref intersetList);
                }
                // At least two distinct cut points are needed to form a segment, so an object
                // touching fewer than two others contributes nothing.
                intersetList = intersetList.Distinct().ToList();
                if (intersetList.Count < 2)
                {
                    if (item1.IsClose())
                    {
                        intersetList.Clear();
                    }
                    return;
                }
                HmLine2D line = item1 as HmLine2D;
                if (line != null)
                {
                    intersetSet[i] = new List<KeyValuePair<double, HmPoint2D>>();
                    // Orders the points along the line, so that consecutive entries form
                    // consecutive pieces; straight pieces carry bulge 0.
                    GeometryEngine.SortLine(line, intersetList);
                    foreach (var point in intersetList)
                    {
                        intersetSet[i].Add(new KeyValuePair<double, HmPoint2D>(0, point));
                    }
                    return;
                }
                HmArc2D arc = item1 as HmArc2D;
                if (arc != null)
                {
                    intersetSet[i] = new List<KeyValuePair<double, HmPoint2D>>();
                    List<double> angleList    = new List<double>();
                    // Orders the points along the arc and fills angleList with matching angles.
                    // Each piece's bulge is tan(Δθ/4): points at 0 and π/2 give tan(π/8) ≈ 0.414.
                    GeometryEngine.SortArc(arc, intersetList, angleList);
                    for (var j = 0; j < intersetList.Count -1; j++)
                    {
                        var bulge = Math.Tan((angleList[j + 1] - angleList[j]) / 4);
                        intersetSet[i].Add(new KeyValuePair<double, HmPoint2D>(bulge, intersetList[j]));
                    }
                    // The last point begins no piece, so its bulge entry is 0 and is never read as
                    // a segment bulge.
                    intersetSet[i].Add(new KeyValuePair<double, HmPoint2D>(0, intersetList[intersetList.Count - 1]));
                }
                return;
            });

            // Runs sequentially because vertDic and the vertex path lists are shared and would
            // otherwise need locking.
            for (var i = 0; i < intersetSet.Length; i++)
            {
                var intPointSet = intersetSet[i];
                if (intPointSet != null)
                {
                    for (var j = 0; j < intPointSet.Count - 1; j++)
                    {
                        if (!vertDic.TryGetValue(intPointSet[j].Value, out var v1))
                        {
                            v1 = new HmVertex(intPointSet[j].Value);
                            vertDic.Add(intPointSet[j].Value, v1);
                        }
                        if (!vertDic.TryGetValue(intPointSet[j + 1].Value, out var v2))
                        {
                            v2 = new HmVertex(intPointSet[j + 1].Value);
                            vertDic.Add(intPointSet[j + 1].Value, v2);
                        }

                        // Skips pieces whose ends merged into one vertex, so no zero-length edge
                        // enters the graph.
                        if (!v1.Position.Equals(v2.Position, tolerance))
                        {
                            HmSegment segment = new HmSegment(v1, v2, intPointSet[j].Key);
                            HmPath mainPath = new HmPath(segment);
                            // The reverse path gets the negated bulge so that it traces the same
                            // arc backwards, and it reuses the forward segment's bounds.
                            HmPath subPath = new HmPath(new HmSegment(v2, v1, -segment.Bulge) { Bounds = segment.Bounds });
                            mainPath.OppositePath = subPath;
                            subPath.OppositePath = mainPath;
                            v1.PathList.Add(mainPath);
                            v2.PathList.Add(subPath);
                            // Only main paths go into pathSet, so each edge appears once in
                            // pathList; the reverse is reached through OppositePath.
                            pathSet.Add(mainPath);
                            mainPath.IsMainPath = true;
                        }
                    }
                }
            }

            // Every merged vertex is kept, including ones the pruning below leaves with no paths.
            vertices = vertDic.Values.ToList();
            foreach (var v in vertices)
            {
                // A vertex with one path is the end of a dangling chain, which can never be part
                // of a loop. Example: for chain A–B–C where C also lies on a loop, A's edge is
                // removed, B drops to one path and its edge is removed, and C drops from three
                // paths to two, which stops the pruning.
                if (v.PathList.Count == 1)
                {
                    var v2 = v;
                    do
                    {
                        HmPath path = v2.PathList[0];
                        HmPath subPath = v2.PathList[0].OppositePath;
                        HmPath mPath = path.IsMainPath == true ? path : path.OppositePath;
                        pathSet.Remove(mPath);
                        v2.PathList.Clear();
                        // The reverse path starts at the far vertex, so removing it there unlinks
                        // the edge from both ends before the walk moves on.
                        subPath.StartVertex.PathList.Remove(subPath);
                        v2 = subPath.StartVertex;
                    } while (v2.PathList.Count == 1);
                }
            }

            pathList = pathSet.ToList();
        }

        /// <summary>
        /// Point-in-polygon test using a ray cast in a random direction and crossing parity. It
        /// returns 1 for inside, -1 for outside or for an open polyline, and 0 when the point lies
        /// on a segment end point.
        /// </summary>
        private int IsInsidePolyline(HmPolyline2D poly, HmPoint2D point)
        {

            if (!poly.IsClosed) return -1;

            int hitCount = 0;

            Random rand = new Random();
            // The angle is drawn from [0, π); a random direction makes it unlikely that the ray
            // runs exactly along an edge or through several vertices.
            double angle = rand.NextDouble() * Math.PI;
            double dx = Math.Cos(angle);
            double dy = Math.Sin(angle);

            HmLine2D ray = new HmLine2D(point, new HmPoint2D(point.X + dx, point.Y + dy));

            HmVector2D rayDir = ray.Direction.Normal;

            // Segments are tested in parallel, so hitCount is only changed through Interlocked.
            var parallelStatus = Parallel.For(0, poly.VertexCount, (i, state) =>
            {
                List<HmPoint2D> intersetList = new List<HmPoint2D>();
                HmGEntity item1 = poly.GetEntity(i);
                var intsec = item1 is HmLine2D ? ((HmLine2D)item1).StartPoint : ((HmArc2D)item1).StartPoint;
                var intsec2 = item1 is HmLine2D ? ((HmLine2D)item1).EndPoint : ((HmArc2D)item1).EndPoint;
                if (point.Equals(intsec, Constants.Tolerance_LowLength) || point.Equals(intsec2, HmGeometry.Constants.Tolerance_LowLength))
                {
                    // The point lies on a vertex, where parity means nothing; stopping the loop
                    // makes IsCompleted false, and the method returns 0.
                    state.Stop();
                }
                if (!ray.IntersectWith(item1, ref intersetList, true))
                    return;
                // A segment the ray meets twice would change the parity by two, so skipping it
                // leaves the result unchanged.
                if (intersetList.Count != 1) return;
                var checkPoint = intersetList[0];
                HmPoint2D checkPoint2 = HmPoint2D.Origin;

                // The hit is at a segment end. A point a tiny parameter step inside the segment
                // shows which side of the ray the segment runs to; lines use parameter range 1,
                // and arcs use their absolute sweep angle.
                if (checkPoint.Equals(intsec))
                {
                    checkPoint2 = item1.Point2DByParameter(1E-05, 0);
                }
                else if (checkPoint.Equals(intsec2))
                {
                    var swp = item1 is HmLine2D ? 1 : Math.Abs(((HmArc2D)item1).SweepAngle);
                    checkPoint2 = item1.Point2DByParameter(swp - 1E-05, 0);
                }
                else
                {
                    // For an arc, a hit where the ray is nearly perpendicular to the radius is a
                    // tangent touch, not a crossing, so it is not counted.
                    HmArc2D arc1 = item1 as HmArc2D;
                    if (arc1 != null)
                    {
                        HmVector2D ip2 = new HmVector2D(checkPoint, arc1.Center).Normal;
                        if (Math.Abs(HmVector2D.Dot(rayDir, ip2)) < Constants.Tolerance_LowLength)
                        {
                            return;
                        }
                    }
                    Interlocked.Increment(ref hitCount);
                    return;
                }
                HmVector2D normal = (checkPoint2 - checkPoint).Normal;
                // An end-point hit is counted only when the segment runs to the positive-cross
                // side of the ray. Where the boundary crosses the ray at a vertex, exactly one of
                // the two adjacent segments counts. Where it only touches the ray, both or neither
                // count, which leaves the parity unchanged.
                if (rayDir.Cross(normal) > Constants.Tolerance_LowLength)
                {
                    Interlocked.Increment(ref hitCount);
                }
                return;
            });
            if (!parallelStatus.IsCompleted)
            {
                return 0;
            }
            // An odd count means inside (1), an even count means outside (-1).
            return hitCount % 2 != 1 ? -1 : 1;
        }

        /// <summary>
        /// Same ray-parity test, over the quadtree objects the tree returns for the ray's start
        /// point and direction, with the same 1/-1/0 results; there is no closed check, so the
        /// objects are assumed to bound a region.
        /// </summary>
        private int IsInsidePolyline(HmQuadTree<HmQuadTreeObject> qTree, HmPoint2D point)
        {
            int hitCount = 0;

            Random rand = new Random();
            double angle = rand.NextDouble() * Math.PI;
            double dx = Math.Cos(angle);
            double dy = Math.Sin(angle);

            HmLine2D ray = new HmLine2D(point, new HmPoint2D(point.X + dx, point.Y + dy));

            HmVector2D rayDir = ray.Direction.Normal;
            // Only candidates from the quadtree query are tested, not every object in the tree.
            var objs = qTree.GetObjects(ray.StartPoint, rayDir);
            var parallelStatus = Parallel.For(0, objs.Count, (i, state) =>
            {
                List<HmPoint2D> intersetList = new List<HmPoint2D>();
                HmGEntity item1 = objs[i].Geometry;
                var intsec = item1 is HmLine2D ? ((HmLine2D)item1).StartPoint : ((HmArc2D)item1).StartPoint;
                var intsec2 = item1 is HmLine2D ? ((HmLine2D)item1).EndPoint : ((HmArc2D)item1).EndPoint;
                if (point.Equals(intsec, Constants.Tolerance_LowLength) || point.Equals(intsec2, Constants.Tolerance_LowLength))
                {
                    state.Stop();
                }
                if (!ray.IntersectWith(item1, ref intersetList, true))
                    return;
                if (intersetList.Count != 1) return;
                var checkPoint = intersetList[0];
                HmPoint2D checkPoint2 = HmPoint2D.Origin;

                if (checkPoint.Equals(intsec))
                {
                    checkPoint2 = item1.Point2DByParameter(1E-05, 0);
                }
                else if (checkPoint.Equals(intsec2))
                {
                    var swp = item1 is HmLine2D ? 1 : Math.Abs(((HmArc2D)item1).SweepAngle);
                    checkPoint2 = item1.Point2DByParameter(swp - 1E-05, 0);
                }
                else
                {
                    HmArc2D arc1 = item1 as HmArc2D;
                    if (arc1 != null)
                    {
                        HmVector2D ip2 = new HmVector2D(checkPoint, arc1.Center).Normal;
                        if (Math.Abs(HmVector2D.Dot(rayDir, ip2)) < Constants.Tolerance_LowLength)
                        {
                            return;
                        }
                    }
                    Interlocked.Increment(ref hitCount);
                    return;
                }
                HmVector2D normal = (checkPoint2 - checkPoint).Normal;
                if (rayDir.Cross(normal) > Constants.Tolerance_LowLength)
                {
                    Interlocked.Increment(ref hitCount);
                }
                return;
            });
            if (!parallelStatus.IsCompleted)
            {
                return 0;
            }
            return hitCount % 2 != 1 ? -1 : 1;
        }

        /// <summary>
        /// Derives an arc's centre from its chord and bulge. The sagitta s is |bulge|·h, where h is
        /// half the chord; the radius is (s²+h²)/(2s), and the centre lies r−s from the chord
        /// midpoint. Example: start (0,0), end (2,0), bulge 0.5 gives h=1, s=0.5, r=1.25, offset
        /// 0.75, centre (1,0.75).
        /// </summary>
        private HmPoint2D GetArcCenter(HmPoint2D start, HmPoint2D end, double bulge)
        {
            double halfLength = (start - end).Length() / 2;
            double bulgeAbs = Math.Abs(bulge * halfLength);
            double heigth = (bulgeAbs * bulgeAbs + halfLength * halfLength) / (2 * bulgeAbs) - bulgeAbs;
            HmPoint2D mid = (start + end) / 2;
            // The unit vector (−dy, dx) is the chord direction turned left; the bulge sign chooses
            // left or right of start→end.
            HmVector2D normal = (double)Math.Sign(bulge) * new HmVector2D(start.Y - end.Y, end.X - start.X).Normal;
            return mid + normal * heigth;
        }
        /// <summary>
        /// Computes the bulge tan(sweep/4) for the arc from start to end around center, negated for
        /// clockwise. Example: with start at angle 0 and end at π/2, CCW gives sweep π/2 and bulge
        /// ≈ 0.414, while CW gives sweep 3π/2 and bulge ≈ −2.414.
        /// </summary>
        private double GetBulge(HmPoint2D start, HmPoint2D end, HmPoint2D center, bool isCCW)
        {
            double startAngle = (start - center).GetAngle();
            double endAngle = (end - center).GetAngle();
            double sweep = isCCW == true ? endAngle - startAngle : startAngle - endAngle;
            // Wraps the sweep into [0, 2π) so that the direction chosen by isCCW decides the sweep
            // whatever range GetAngle returns.
            if (sweep < 0) sweep += 2 * Math.PI;
            if (!isCCW) return -Math.Tan(sweep / 4);
            return Math.Tan(sweep / 4);
        }
        /// <summary>
        /// Tells whether point lies to the left of the segment, meaning point, start and end turn
        /// counterclockwise; for arcs, the answer is corrected for points inside the circle.
        /// </summary>
        private bool IsCCW(HmPoint2D point, HmSegment segment)
        {
            var v1 = segment.StartVertex.Position;
            var v2 = segment.EndVertex.Position;
            // The cross product of (start−point) and (end−point) is positive when the three points
            // turn counterclockwise; for example, point (0,0), start (1,0) and end (0,1) give +1.
            var ccw = Math.Sign((v1 - point).Cross((v2 - point)));
            if (segment.Bulge == 0)
                return ccw > 0;
            var arc = (HmArc2D)segment;
            if ((arc.Center - point).Length() < arc.Radius)
            {
                var mid = arc.MidPoint;
                // The first sign is positive when point is right of the chord, the second when the
                // arc midpoint is left of it. The product is −1 when both lie on the same side,
                // which flips the chord answer for a point inside the circle on the bulge side,
                // and 0 when point is on the chord line.
                var ccw2 = Math.Sign((point - v1).Cross(v2 - v1)) * Math.Sign((v2 - v1).Cross(mid - v1));
                ccw *= ccw2;
            }
            return ccw > 0;
        }


        /// <summary>
        /// Sets drawing variables for a newly set-up database: lineweights are displayed, xref
        /// layer changes are retained, linetype patterns run continuously along polylines, and text
        /// size falls back to 2.5 when it is not positive.
        /// </summary>
        public void InitializeDatabase()
        {
            database.LineWeightDisplay = true;
            database.Visretain = true;
            database.Plinegen = true;
            if (database.Textsize <= 0)
            {
                database.Textsize = 2.5;
            }
        }

        /// <summary>
        /// Exposes the database's integer linear-units value as the LinearUnits enum by casting in
        /// both directions, with no range check.
        /// </summary>
        public LinearUnits LinearUnit
        {
            get
            {
                return (LinearUnits)database.Lunits;
            }
            set
            {
                database.Lunits = (int)value;
            }
        }

        /// <summary>
        /// Passes the database's insertion-units value through unchanged, since both sides use the
        /// same ScaleUnits type.
        /// </summary>
        public ScaleUnits ScaleUnit
        {
            get
            {
                return database.Insunits;
            }
            set
            {
                database.Insunits = value;
            }
        }

        /// <summary>
        /// Exposes the database's integer angular-units value as the AngularUnits enum by casting
        /// in both directions.
        /// </summary>
        public AngularUnits AngularUnit
        {
            get
            {
                return (AngularUnits)database.Aunits;
            }
            set
            {
                database.Aunits = (int)value;
            }
        }

        /// <summary>
        /// Empties the entity list and the listed symbol-table collections of this document.
        /// </summary>
        internal void DocumentListClear()
        {
            Entities.Clear();
            Blocks.Clear();
            DimStyles.Clear();
            Layers.Clear();
            // This layer map is reached through Options.Instance rather than through this
            // document, so it is emptied along with the layer list.
            Options.Instance.LayerMap.Clear();
            LineTypes.Clear();
            RegApps.Clear();
            TextStyles.Clear();
            Ucss.Clear();
            Xrefs.Clear();
            Viewports.Clear();
            XData.Clear();
            Ole2FrameIds.Clear();
        }
        #region public method

        /// <summary>
        /// Entity List
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EntityList Entities { get; set; }
        /// <summary>
        /// Block List
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BlockList Blocks { get; set; }
        /// <summary>
        /// DimStyle List
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DimStyleList DimStyles { get; set; }
        /// <summary>
        /// Layer List
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LayerList Layers { get; set; }
        /// <summary>
        /// LayerGroups List
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LayerGroupList LayerGroups { get; set; }
        /// <summary>
        /// LineType List
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LineTypeList LineTypes { get; set; }
        /// <summary>
        /// RegApp List
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RegAppList RegApps { get; set; }
        /// <summary>
        /// TextStyle List
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TextStyleList TextStyles { get; set; }
        /// <summary>
        /// Xref List
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XrefList Xrefs { get; set; }
        /// <summary>
        /// Ucs List
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UcsList Ucss { get; set; }
        /// <summary>
        /// Viewport List
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ViewportList Viewports { get; set; }
        /// <summary>
        /// Material Dictionary
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MaterialDictionary Materials { get; set; }
        /// <summary>
        /// Raster Variables Dictionary
        /// </summary>
        public RasterVariablesDictionary RasterVariables { get; set; }
        /// <summary>
        /// Groups Dictionary
        /// </summary>
        public GroupDictionary Groups { get; set; }
        /// <summary>
        /// LeaderLineStyles Dictionary
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LeaderLineStyleDictionary LeaderLineStyles { get; set; }

        /// <summary>
        /// XData
        /// </summary>
        public HmXData XData { get; set; }

        /// <summary>
        /// Opens a drawing file in a document of its own. Opening makes that document the working database and the current
        /// document, so this one is made both again.
        /// </summary>
        private DravoTo OpenBeside(string file)
        {
            DravoTo fileDoc = new DravoTo();
            fileDoc.FileOpen(file, true);
            HostApplicationServices.WorkingDatabase = database;
            HmServiceLocator.Register<IEditableService>(this, FileName);
            // The caller owns the returned document and must dispose it; the file-based import
            // methods do so with a using block.
            return fileDoc;
        }

        /// <summary>
        /// Add Blocks From File
        /// </summary>
        /// <param name="file"></param>
        public void AddBlocksFromFile(string file)
        {
            string tName = "Block";
            // The opened document is disposed when the block ends, after its transaction has been
            // committed.
            using (DravoTo fileDoc = OpenBeside(file))
            {
            var tempDatabase = fileDoc.GetDatabase();
            ControlFactory controlFactory = new ControlFactory();
            using (Transaction tr = tempDatabase.TransactionManager.StartTransaction())
            {
                ObjectId ownerId = ObjectId.Null;
                System.Collections.Generic.List<string> requiredDXFNames = new System.Collections.Generic.List<string>();
                // Looks up the block table in the source database; ownerId and requiredDXFNames
                // are passed by reference as the call requires and are not used afterwards.
                ObjectId tableId = controlFactory.GetSymbolTableId(tempDatabase, tName, ref ownerId, ref requiredDXFNames);
                using (SymbolTable table = (SymbolTable)tr.GetObject(tableId, OpenMode.ForRead))
                {
                    SymbolTableControl mSymbolTableControl = controlFactory.GetTableControl(tName, fileDoc);
                    foreach (ObjectId id in table)
                    {
                        if (!id.IsErased)
                        {
                            using (SymbolTableRecord str = tr.GetObject(id, OpenMode.ForRead) as SymbolTableRecord)
                            {
                                string blockName = str.Name;
                                if (String.IsNullOrEmpty(blockName)) continue;
                                // Names starting with '*' are anonymous or special records, such
                                // as the model and paper space blocks, and are not copied.
                                if (blockName.Substring(0, 1) == "*") continue;
                                bool isExist = false;
                                if (tName == "Block")
                                {
                                    foreach (HmBlock block in Blocks)
                                    {
                                        // Names are compared with ==, which is an exact,
                                        // case-sensitive match, so a block differing only in
                                        // letter case counts as new.
                                        if (block.Name == blockName)
                                            isExist = true;
                                    }
                                }
                                if (!isExist)
                                {
                                    HmSymbolTableRecord tableRecord = new HmSymbolTableRecord(str.Name);
                                    // The table control builds the full record from the source
                                    // document; only a successful, non-null result is added.
                                    if (mSymbolTableControl.GetItembyName(fileDoc, str.Name, ref tableRecord))
                                    {
                                        if (tableRecord != null)
                                            Blocks.Add(tableRecord);
                                    }
                                }
                            }
                        }
                    }
                }
                // The transaction only reads from the source database; committing it ends the
                // transaction.
                tr.Commit();
            }
            }
        }
        /// <summary>
        /// Add Layers From File
        /// </summary>
        /// <param name="file"></param>
        public void AddLayersFromFile(string file)
        {
            // Copies layers the same way AddBlocksFromFile copies blocks, reading the source's
            // layer table and skipping names already in Layers.
            string tName = "Layer";
            using (DravoTo fileDoc = OpenBeside(file))
            {
            var tempDatabase = fileDoc.GetDatabase();
            ControlFactory controlFactory = new ControlFactory();
            using (Transaction tr = tempDatabase.TransactionManager.StartTransaction())
            {
                ObjectId ownerId = ObjectId.Null;
                System.Collections.Generic.List<string> requiredDXFNames = new System.Collections.Generic.List<string>();
                ObjectId tableId = controlFactory.GetSymbolTableId(tempDatabase, tName, ref ownerId, ref requiredDXFNames);
                using (SymbolTable table = (SymbolTable)tr.GetObject(tableId, OpenMode.ForRead))
                {
                    SymbolTableControl mSymbolTableControl = controlFactory.GetTableControl(tName, fileDoc);
                    foreach (ObjectId id in table)
                    {
                        if (!id.IsErased)
                        {
                            using (SymbolTableRecord str = tr.GetObject(id, OpenMode.ForRead) as SymbolTableRecord)
                            {
                                string blockName = str.Name;
                                if (String.IsNullOrEmpty(blockName)) continue;
                                if (blockName.Substring(0, 1) == "*") continue;
                                bool isExist = false;
                                if (tName == "Layer")
                                {
                                    foreach (HmLayer lay in Layers)
                                    {
                                        if (lay.Name == blockName)
                                            isExist = true;
                                    }
                                }
                                if (!isExist)
                                {
                                    HmSymbolTableRecord tableRecord = new HmSymbolTableRecord(str.Name);
                                    if (mSymbolTableControl.GetItembyName(fileDoc, str.Name, ref tableRecord))
                                    {
                                        if (tableRecord != null)
                                            Layers.Add(tableRecord);
                                    }
                                }
                            }
                        }
                    }
                }
                tr.Commit();
            }
            }
        }
        /// <summary>
        /// Add LineType From File
        /// </summary>
        /// <param name="file"></param>
        public void AddLineTypeFromFile(string file)
        {
            // Copies line types the same way, reading the source's line-type table and skipping
            // names already in LineTypes.
            string tName = "LineType";
            using (DravoTo fileDoc = OpenBeside(file))
            {
            var tempDatabase = fileDoc.GetDatabase();
            ControlFactory controlFactory = new ControlFactory();
            using (Transaction tr = tempDatabase.TransactionManager.StartTransaction())
            {
                ObjectId ownerId = ObjectId.Null;
                System.Collections.Generic.List<string> requiredDXFNames = new System.Collections.Generic.List<string>();
                ObjectId tableId = controlFactory.GetSymbolTableId(tempDatabase, tName, ref ownerId, ref requiredDXFNames);
                using (SymbolTable table = (SymbolTable)tr.GetObject(tableId, OpenMode.ForRead))
                {
                    SymbolTableControl mSymbolTableControl = controlFactory.GetTableControl(tName, fileDoc);
                    foreach (ObjectId id in table)
                    {
                        if (!id.IsErased)
                        {
                            using (SymbolTableRecord str = tr.GetObject(id, OpenMode.ForRead) as SymbolTableRecord)
                            {
                                string blockName = str.Name;
                                if (String.IsNullOrEmpty(blockName)) continue;
                                if (blockName.Substring(0, 1) == "*") continue;
                                bool isExist = false;
                                if (tName == "LineType")
                                {
                                    foreach (HmLinetype lay in LineTypes)
                                    {
                                        if (lay.Name == blockName)
                                            isExist = true;
                                    }
                                }
                                if (!isExist)
                                {
                                    HmSymbolTableRecord tableRecord = new HmSymbolTableRecord(str.Name);
                                    if (mSymbolTableControl.GetItembyName(fileDoc, str.Name, ref tableRecord))
                                    {
                                        if (tableRecord != null)
                                            LineTypes.Add(tableRecord);
                                    }
                                }
                            }
                        }
                    }
                }
                tr.Commit();
            }
            }
        }

        //引数　以外は　File版　と同じ
        public void AddLayersFromFile(DravoTo sourceDocument)
        {
            string tName = "Layer";

            // The source document is already open and stays owned by the caller, so nothing here
            // opens, disposes or resets the working database.
            var tempDatabase = sourceDocument.GetDatabase();
            ControlFactory controlFactory = new ControlFactory();
            using (Transaction tr = tempDatabase.TransactionManager.StartTransaction())
            {
                ObjectId ownerId = ObjectId.Null;
                System.Collections.Generic.List<string> requiredDXFNames = new System.Collections.Generic.List<string>();
                ObjectId tableId = controlFactory.GetSymbolTableId(tempDatabase, tName, ref ownerId, ref requiredDXFNames);
                using (SymbolTable table = (SymbolTable)tr.GetObject(tableId, OpenMode.ForRead))
                {
                    SymbolTableControl mSymbolTableControl = controlFactory.GetTableControl(tName, sourceDocument);
                    foreach (ObjectId id in table)
                    {
                        if (!id.IsErased)
                        {
                            using (SymbolTableRecord str = tr.GetObject(id, OpenMode.ForRead) as SymbolTableRecord)
                            {
                                string blockName = str.Name;
                                if (String.IsNullOrEmpty(blockName)) continue;
                                if (blockName.Substring(0, 1) == "*") continue;
                                bool isExist = false;
                                if (tName == "Layer")
                                {
                                    foreach (HmLayer lay in Layers)
                                    {
                                        if (lay.Name == blockName)
                                            isExist = true;
                                    }
                                }
                                if (!isExist)
                                {
                                    HmSymbolTableRecord tableRecord = new HmSymbolTableRecord(str.Name);
                                    if (mSymbolTableControl.GetItembyName(sourceDocument, str.Name, ref tableRecord))
                                    {
                                        if (tableRecord != null)
                                            Layers.Add(tableRecord);
                                    }
                                }
                            }
                        }
                    }
                }
                tr.Commit();
            }
        }

        /// <summary>
        /// Builds attribute references for a named block, one per attribute definition, keyed by
        /// tag and copying its height, position, text, alignment point, rotation and justification.
        /// It returns an empty list when no block has that name.
        /// </summary>
        public LanriLix.Entities.KeyedList<string, HmAttributeReference> GetAttributeReferenceFromBlock(string blockName)
        {
            HmSymbolTableRecord hmBlock = null;
            LanriLix.Entities.KeyedList<string, HmAttributeReference> attRef = new LanriLix.Entities.KeyedList<string, HmAttributeReference>();
            if (Blocks.GetItembyName(blockName, ref hmBlock))
            {
                foreach (HmEntity entity in ((HmBlock)hmBlock)?.Entities)
                {
                    if (entity is HmAttributeDefinition att)
                    {
                        // Each reference is a new object filled from the definition's values, so
                        // the returned list is independent of the block's definitions.
                        HmAttributeReference reference = new HmAttributeReference(att.Tag, att.Tag);
                        reference.Height = att.Height;
                        reference.Position = att.Position;
                        reference.TextString = att.TextString;
                        reference.AlignmentPoint = att.AlignmentPoint;
                        reference.Rotation = att.Rotation;
                        reference.Justify = att.Justify;
                        attRef.Add(att.Tag, reference);
                    }
                }
            }
            return attRef;
        }

    }
    #endregion
}
