/*
 * Builds a two-dimensional spatial index over drawing items and answers ray, rectangle and
 * object-snap queries against it. The constructor normalizes the input into the flat objects list:
 * it projects 3D lines and arcs to 2D, splits polylines into one item per segment, keeps the other
 * supported shapes as they are and drops any other geometry. BuildTree must run before any query,
 * because root is only set there. It puts every object in a root node spanning their combined
 * bounds, then recursively quarters each node holding at least MinObjectNumberToSplit items.
 * Queries descend from the root, skipping nodes whose bounds miss the query, and test the items
 * stored at every node they visit.
 */
using System;
using System.Collections.Generic;
using LanriLix.Entities;
using HmGeometry;
using LanriLix;

namespace LanriLix
{
    /// <summary>
    ///  Quad-tree 구현
    /// </summary>
    public class HmQuadTree<T> where T : IQuadTreeItem, new()
    {
        #region Members

        /// <summary>
        /// Null until BuildTree runs; every query starts its recursion here.
        /// </summary>
        private HmQuadTreeNode<T>                root;
        /// <summary>
        /// The normalized items the tree is built from, in input order, with polyline segments in
        /// place of their polylines.
        /// </summary>
        private IList<T>                         objects;

        /// <summary>
        /// A node holding fewer items than this stays a leaf. With the default, 49 items stay put
        /// and 50 are split; children that receive 50 or more are split again as the traversal
        /// reaches them.
        /// </summary>
        public int MinObjectNumberToSplit { get; set; } = 50;

        #endregion

        #region Constructor

        public HmQuadTree(IEnumerable<T> collection)
        {
            var temp = new List<T>();
            foreach (var item in collection)
            {
                #region Line
                // The item is changed in place, so the caller's object ends up holding the 2D
                // projection.
                if (item.Geometry is HmLine3D line)
                {
                    item.Geometry = line.ToLine2D;
                    temp.Add(item);
                    continue;
                }
                else if (item.Geometry is HmLine2D line2)
                {
                    item.Geometry = line2;
                    temp.Add(item);
                    continue;
                }
                #endregion

                #region Arc
                else if (item.Geometry is HmArc3D arc)
                {
                    item.Geometry = arc.ToArc2D;
                    temp.Add(item);
                    continue;
                }
                else if (item.Geometry is HmArc2D arc2)
                {
                    item.Geometry = arc2;
                    temp.Add(item);
                    continue;
                }
                #endregion

                #region circle, rect, eillipse, block ref
                else if (item.Geometry is HmCircle3D || item.Geometry is HmEllipse3D || item.Geometry is HmRectangle2D || item.Geometry is HmRectangle3D || item.Geometry is HmGBlockRef)
                {
                    // These shapes keep their original geometry; the snap search later reads only
                    // their centre, base point or position.
                    temp.Add(item);
                    continue;
                }
                #endregion

                #region polyline
                else if (item.Geometry is HmPolyline2D pLine2D)
                {
                    // The polyline item itself is not kept. Each segment becomes a new item
                    // sharing the same SourceEntity, so snap results report the original entity.
                    // Geometry matching none of these branches is left out of the list.
                    temp.AddRange(SplitPolyline(pLine2D, item.SourceEntity));
                    continue;
                }
                #endregion
            }
            objects = temp;
        }
        #endregion

        #region Methods

        #region Public
        public IList<T> GetAllObjects()
        {
            // Returns the field itself rather than a copy, so edits by the caller change what a
            // later BuildTree indexes.
            return objects;
        }
        public IList<T> GetObjects(HmPoint2D origin, HmVector2D direction)
        {
            var intersects = new List<T>();
            // Matches are found by bounding box only, so an item is returned when the ray crosses
            // its Bounds even if it misses the shape itself.
            HitTest(root, origin, direction, ref intersects);
            return intersects;
        }
        public IList<T> GetObjects(HmBounds2D bound)
        {
            var results = new List<T>();
            // Returns every item whose Bounds overlap the box at all, not just items fully inside
            // it.
            HitTest(root, bound, ref results);
            return results;
        }
        public void FindOSnapPoint(HmBounds2D bound, HmObjectSnapModes snapMode, double snapDistance, double minDistance, out HmPoint2D point, out List<HmEntity> entities)
        {
            // Stays null when no candidate comes within snapDistance.
            HmPoint2D tmpPoint = null;
            entities = new List<HmEntity>();
            // snapDistance is passed by reference and shrinks whenever a closer candidate is
            // found, so the later parts of the search compare against the best distance found so
            // far.
            HitTest(root, bound, snapMode, minDistance, ref snapDistance, ref tmpPoint,ref entities);
            point = tmpPoint;
        }
        #endregion

        #region Internal
        internal void BuildTree()
        {
            // Starts from the combined bounds of all objects, so the root covers every item.
            var totalBounds = GetTotalBounds();
            root            = new HmQuadTreeNode<T>(totalBounds, objects);
            // BuildSubTree acts as the pre-processing step, and its result decides whether
            // Traverse descends into the four new children.
            Traverse(root, BuildSubTree);
        }
        #endregion

        #region Private

        public void Traverse(HmQuadTreeNode<T> node, Func<HmQuadTreeNode<T>, bool> preProcess = null)
        {
            bool? result = preProcess?.Invoke(node);
            // Recursion stops when the callback returns false or the node has no children. With no
            // callback, only HasChild decides.
            if(result != null && result == false || node.HasChild == false)
                return;

            for (var nodeIndex = 0; nodeIndex < 4; nodeIndex++)
            {
                var subNode = node[nodeIndex];
                Traverse(subNode, preProcess);
            }
        }
        public HmBounds2D GetTotalBounds()
        {
            // The bounds start inverted, so the first Add takes the first item's bounds. With no
            // objects they stay inverted.
            var bounds = new HmBounds2D(double.MaxValue, double.MinValue, double.MaxValue, double.MinValue);
            for (var index = 0; index < objects.Count; index++)
            {
                var rect = objects[index].Bounds;
                bounds.Add(rect);
            }
            return bounds;
        }

        private bool BuildSubTree(HmQuadTreeNode<T> node)
        {
            // Returning false also tells Traverse not to descend, so small nodes remain leaves.
            if (node.ItemCount < MinObjectNumberToSplit)
                return false;

            //1. 자식노드를 생성한다.
           var list = new List<T>();
            var childrenNodes = CreateNodes(node.Bound);

            //2. 다음 기준으로 psshItem을 각 자식노드에 분배한다. 분배하지 못한 psshItem은 node.List에 보존된다.
            foreach (var item in node.Items)
            {
                var isDistributed = false;
                var rect          = item.Bounds;
                foreach (var childNode in childrenNodes)
                {
                    // A result of 2 means the child fully contains the item within tolerance.
                    // Children are tried in the order top-left, top-right, bottom-left,
                    // bottom-right, and the first match wins. An item crossing a midline fits no
                    // child and stays at this node.
                    var isChildNode = childNode.Bound.Include(rect, Constants.Tolerance_LowLength) == 2;

                    if (isChildNode) //성립 할 경우 자식노드 추가, 완전히내포 되어야함.
                    {
                        childNode.Add(item);
                        isDistributed = true;
                        break;
                    }
                }

                if (!isDistributed)
                    list.Add(item);
            }

            node.TopLeft     = childrenNodes[0];
            node.TopRight    = childrenNodes[1];
            node.BottomLeft  = childrenNodes[2];
            node.BottomRight = childrenNodes[3];
            // The parent keeps only the items that no child could take, so every item ends up
            // stored in exactly one node.
            node.Items   = list;
            node.HasChild = true;

            return true;
        }
        private HmQuadTreeNode<T>[] CreateNodes(HmBounds2D bound)
        {
            HmPoint2D min = bound.Min;
            HmPoint2D max = bound.Max;
            // For bounds x 0..10, y 0..8 the half sizes are 5 and 4. Child 0 becomes x 0..5, y
            // 4..8 and child 3 becomes x 5..10, y 0..4, with y taken as increasing upward.
            double halfWidth = bound.Width / 2.0;
            double halfHeight = bound.Height / 2.0;

            HmQuadTreeNode<T>[] childrenNodes = new HmQuadTreeNode<T>[4];
            childrenNodes[0] = new HmQuadTreeNode<T>(new HmBounds2D(min.X, min.X + halfWidth, min.Y + halfHeight, max.Y));
            childrenNodes[1] = new HmQuadTreeNode<T>(new HmBounds2D(min.X + halfWidth, max.X, min.Y + halfHeight, max.Y));
            childrenNodes[2] = new HmQuadTreeNode<T>(new HmBounds2D(min.X, min.X + halfWidth, min.Y, min.Y + halfHeight));
            childrenNodes[3] = new HmQuadTreeNode<T>(new HmBounds2D(min.X + halfWidth, max.X, min.Y, min.Y + halfHeight));

            return childrenNodes;
        }

        private IList<T> SplitPolyline(HmPolyline2D pLine2D, HmEntity sourceEntity)
        {
            var result = new List<T>();

            // This runs before IsClosed is read below, so whatever state it sets decides whether a
            // closing segment is added.
            pLine2D.SetClose();

            // Segment i joins vertex i to vertex i+1, and the bulge stored on vertex i shapes it.
            // A bulge of zero gives a straight line. Four vertices give three segments, plus a
            // fourth when the polyline is closed.
            for (var i = 0; i < pLine2D.VertexCount-1; i++)
            {
                T qTreeObj   = new T() { SourceEntity = sourceEntity };
                var bulge   = pLine2D.Vertices[i].Bulge;

                if (bulge == 0.0) // Line Geometry
                    qTreeObj.Geometry = new HmLine2D(pLine2D.Vertices[i].Point, pLine2D.Vertices[i + 1].Point);
                else // Arc Geometry
                {
                    qTreeObj.Geometry = new HmArc2D(pLine2D.Vertices[i].Point, pLine2D.Vertices[i + 1].Point, bulge);
                }

                // Bounds are computed from the new segment geometry, which is the box the tree
                // sorts and tests by.
                qTreeObj.Bounds = qTreeObj.Geometry.Get_Bounds2D();
                result.Add(qTreeObj);
            }

            // Closed이면, 마지막 Entity 추가.
            if (pLine2D.IsClosed) // 시작점 -> 끝점
            {
                T qTreeObj   = new T() { SourceEntity = sourceEntity };
                // The closing segment runs from the last vertex back to the first and uses the
                // last vertex's bulge.
                var bulge   = pLine2D.Vertices[pLine2D.VertexCount - 1].Bulge;

                if (bulge == 0.0) // Line Geometry
                    qTreeObj.Geometry = new HmLine2D(pLine2D.Vertices[pLine2D.VertexCount - 1].Point, pLine2D.Vertices[0].Point);
                else // Arc Geometry
                    qTreeObj.Geometry = new HmArc2D(pLine2D.Vertices[pLine2D.VertexCount - 1].Point, pLine2D.Vertices[0].Point, bulge);

                qTreeObj.Bounds = qTreeObj.Geometry.Get_Bounds2D();
                result.Add(qTreeObj);
            }
            return result;
        }
        private void HitTest(HmQuadTreeNode<T> node, HmPoint2D origin, HmVector2D direction, ref List<T> intersects)
        {
            // If the ray misses a node's box it cannot reach anything stored below that node, so
            // the whole subtree is skipped.
            if (HmGExtension.IntersectRay(node.Bound, origin, direction) == false)
                return;

            if (node.HasChild)
            {
                for (var nodeIndex = 0; nodeIndex < 4; nodeIndex++)
                {
                    var childNode = node[nodeIndex];
                    HitTest(childNode, origin, direction, ref intersects);
                }
            }
            // Items kept at internal nodes are the ones that straddle child boundaries, so they
            // are checked even after the children are searched.
            foreach (var item in node.Items)
            {
                if (HmGExtension.IntersectRay(item.Bounds, origin, direction))
                    intersects.Add(item);
            }
        }
        private bool HitTest(HmQuadTreeNode<T> node, HmBounds2D bound, ref List<T> results)
        {
            // A result of 0 means no overlap. Callers ignore the returned value.
            if (node.Bound.Include(bound, Constants.Tolerance_LowLength) == 0)
                return false;

            if (node.HasChild)
            {
                for (var nodeIndex = 0; nodeIndex < 4; nodeIndex++)
                {
                    var childNode = node[nodeIndex];
                    HitTest(childNode, bound, ref results);
                }
            }
            foreach (var item in node.Items)
            {
                if (item.Bounds.Include(bound, Constants.Tolerance_LowLength) != 0)
                    results.Add(item);
            }
            return true;
        }
        private void HitTest(HmQuadTreeNode<T> node, HmBounds2D bound, HmObjectSnapModes snapMode, double minDistance, ref double distance, ref HmPoint2D point, ref List<HmEntity> entities)
        {
            // Once the best distance reaches minDistance the result counts as good enough, and the
            // rest of the tree is skipped.
            if (node.Bound.Include(bound, Constants.Tolerance_LowLength) == 0 || distance <= minDistance)
                return;

            if (node.HasChild)
            {
                for (var nodeIndex = 0; nodeIndex < 4; nodeIndex++)
                {
                    var childNode = node[nodeIndex];
                    HitTest(childNode, bound, snapMode, minDistance, ref distance, ref point, ref entities);
                }
            }

            // Distances are measured from the centre of the query box, not from its edges.
            var pickPoint = bound.Center;
            foreach (var qTreeObj in node.Items)
            {
                // This is checked per item because the recursion into the children or an earlier
                // item may already have lowered the distance.
                if (distance <= minDistance)
                    return;

                HmPoint2D startPoint = null;
                HmPoint2D endPoint = null;
                HmPoint2D midPoint = null;
                HmPoint2D centerPoint = null;
                // A point left null marks a snap kind that this geometry does not offer, and the
                // matching mode below is skipped.
                HmPoint2D refPoint = null;

                if (qTreeObj.Geometry is HmLine2D line)
                {
                    startPoint = line.StartPoint;
                    endPoint = line.EndPoint;
                    midPoint = line.MidPoint;
                }
                else if (qTreeObj.Geometry is HmArc2D arc)
                {
                    startPoint = arc.StartPoint;
                    endPoint = arc.EndPoint;
                    midPoint = arc.MidPoint;
                    centerPoint = arc.Center;
                }
                else if (qTreeObj.Geometry is HmCircle3D circle)
                {
                    centerPoint = circle.Center.ToPoint2D;
                }
                else if (qTreeObj.Geometry is HmRectangle2D rect2)
                {
                    centerPoint = rect2.GetCenter();
                }
                else if (qTreeObj.Geometry is HmRectangle3D rect)
                {
                    centerPoint = rect.BasePoint.ToPoint2D;
                }
                else if (qTreeObj.Geometry is HmEllipse3D ellipse)
                {
                    centerPoint = ellipse.Center.ToPoint2D;
                }
                else if (qTreeObj.Geometry is HmGBlockRef gBlockRef)
                {
                    refPoint = gBlockRef.Position.ToPoint2D;
                }

                // Each mode flag is tested separately, so a single item can replace the best point
                // several times. A strictly closer point resets the entity list. An equal distance
                // only appends the entity and leaves the point as it is, so two polyline segments
                // meeting at the nearest vertex produce the same SourceEntity twice.
                if ((snapMode & HmObjectSnapModes.EndPoint) == HmObjectSnapModes.EndPoint && startPoint != default && endPoint != default)
                {
                    var dist_start = (startPoint - pickPoint).AbsoluteValue;
                    var dist_end   = (endPoint - pickPoint).AbsoluteValue;

                    if (dist_start < distance)
                    {
                        distance = dist_start;
                        point    = startPoint;
                        entities.Clear();
                        entities.Add(qTreeObj.SourceEntity);
                    }
                    else if (dist_start == distance)
                    {
                        entities.Add(qTreeObj.SourceEntity);
                    }

                    // The end point is compared after the start may already have lowered the
                    // distance, so the end wins only if it is strictly closer than the start.
                    if (dist_end < distance)
                    {
                        distance = dist_end;
                        point    = endPoint;
                        entities.Clear();
                        entities.Add(qTreeObj.SourceEntity);
                    }
                    else if (dist_end == distance)
                    {
                        entities.Add(qTreeObj.SourceEntity);
                    }
                }

                if ((snapMode & HmObjectSnapModes.MidPoint) == HmObjectSnapModes.MidPoint && midPoint != default)
                {
                    var dist = (midPoint - pickPoint).AbsoluteValue;
                    if (dist < distance)
                    {
                        distance = dist;
                        point    = midPoint;
                        entities.Clear();
                        entities.Add(qTreeObj.SourceEntity);
                    }
                    else if (dist == distance)
                    {
                        entities.Add(qTreeObj.SourceEntity);
                    }
                }

                if ((snapMode & HmObjectSnapModes.Center) == HmObjectSnapModes.Center && centerPoint != default)
                {
                    var dist = (centerPoint - pickPoint).AbsoluteValue;
                    if (dist < distance)
                    {
                        distance = dist;
                        point    = centerPoint;
                        entities.Clear();
                        entities.Add(qTreeObj.SourceEntity);
                    }
                    else if (dist == distance)
                    {
                        entities.Add(qTreeObj.SourceEntity);
                    }
                }

                // Only block references set refPoint, so the insertion mode matches nothing else.
                if ((snapMode & HmObjectSnapModes.Insertion) == HmObjectSnapModes.Insertion && refPoint != default)
                {
                    var dist = (refPoint - pickPoint).AbsoluteValue;
                    if (dist < distance)
                    {
                        distance = dist;
                        point    = refPoint;
                        entities.Clear();
                        entities.Add(qTreeObj.SourceEntity);
                    }
                    else if (dist == distance)
                    {
                        entities.Add(qTreeObj.SourceEntity);
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
