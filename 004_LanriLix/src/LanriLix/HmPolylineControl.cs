/*
 * Converts lightweight polylines between the Hm model and Teigha Polyline, and also writes an
 * HmRect as a closed polyline of its vertices. Going to Teigha, SetIndividualProperties (or
 * SetProperties for a rectangle) compares the target's vertices with the Hm geometry and rebuilds
 * them only when the count, a point or a bulge differs, then copies widths and scalar properties.
 * Going back, CreateHmEntity rebuilds an HmPolyline2D vertex by vertex and applies per-vertex
 * widths afterwards. CompareThenCopyHmProps repeats the same compare-and-rebuild sequence with
 * null checks, and FindPatternsFromLists uses MatchInfo and CompareVertex to find runs of matching
 * items shared by two lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using LanriLix.Entities;
using LanriLix.Common.Log;
using HmGeometry;
using LanriLix.Util;

namespace LanriLix
{
    class PolylineControl : EntityControl
    {
        /// <summary>
        /// An HmPolyline is tried first, then an HmRect, and any other type returns null. The
        /// Polyline is created before the type tests, so on the null path it is simply dropped.
        /// </summary>
        public override Entity CreateTeighaEntity(HmEntity hmEnt)
        {
            HmPolyline hmPoly = hmEnt as HmPolyline;
            Teigha.DatabaseServices.Polyline resultPoly = new Polyline();
            if (hmPoly != null)
            {
                SetCommonTeighaProperties(resultPoly, hmPoly);
                SetIndividualProperties(resultPoly, hmPoly);
                return resultPoly;
            }

            HmRect hmRect = hmEnt as HmRect;
            if (hmRect == null)
            {
                return null;
            }

            SetCommonTeighaProperties(resultPoly, hmRect);
            SetProperties(resultPoly, hmRect);
            return resultPoly;
        }

        /// <summary>
        /// Expects a Teigha Polyline. Each vertex keeps only its X and Y plus the bulge, and the
        /// plane is carried instead by Elevation and Normal.
        /// </summary>
        public override HmEntity CreateHmEntity(Entity entity)
        {
            Polyline tgPoly = entity as Polyline;
            HmPolyline2D poly2d = new HmPolyline2D();

            for (int i = 0; i < tgPoly.NumberOfVertices; i++)
            {
                Point3d point = tgPoly.GetPoint3dAt(i);
                double b = tgPoly.GetBulgeAt(i);

                poly2d.AddVertex(new HmVertex2D(new HmPoint2D(point.X, point.Y), b));
            }

            poly2d.Elevation = tgPoly.Elevation;
            poly2d.Closed = tgPoly.Closed;

            HmPolyline hmEnt = new HmPolyline(poly2d);
            hmEnt.Normal = tgPoly.Normal.ToHmVector3d();
            hmEnt.Thickness = tgPoly.Thickness;
            hmEnt.ConstantWidth = tgPoly.ConstantWidth;
            hmEnt.Plinegen = tgPoly.Plinegen;

            // Widths are set in a second pass because they are stored on the HmPolyline, which
            // exists only after it is built from poly2d. Index i follows the vertex order added
            // above.
            for (int i = 0; i < tgPoly.NumberOfVertices; i++)
            {
                hmEnt.SetWidthInVertex(i, tgPoly.GetStartWidthAt(i), tgPoly.GetEndWidthAt(i));
            }

            return hmEnt;
        }

        /// <summary>
        /// Shared properties are updated before the Hm type is tested, so they are written even
        /// when hmEnt is neither an HmPolyline nor an HmRect and false is returned.
        /// </summary>
        public override bool UpdateTeighaEntity(Entity ent, HmEntity hmEnt)
        {
            Polyline tgPoly = ent as Polyline;
            if (tgPoly == null)
            {
                return false;
            }

            HmPolyline hmPoly = hmEnt as HmPolyline;
            UpdateCommonTeighaProperties(tgPoly, hmEnt);

            if (hmPoly != null)
            {
                SetIndividualProperties(tgPoly, hmPoly);
                return true;
            }

            HmRect hmRect = hmEnt as HmRect;
            if (hmRect != null)
            {
                SetProperties(tgPoly, hmRect);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Callers pass a Teigha Polyline and an HmPolyline, because neither cast is checked here.
        /// </summary>
        public override void SetIndividualProperties(Entity ent, HmEntity hmEnt)
        {
            Polyline tgPoly = ent as Polyline;
            HmPolyline hmPoly = hmEnt as HmPolyline;

            bool needToResetPoints = true;
            if (hmPoly.Geometry != null)
            {
                HmPolyline2D poly2d = (HmPolyline2D)hmPoly.Geometry;
                // The 2D geometry is lifted into 3D on a plane built from the polyline's normal
                // and elevation, so the points can be compared with the 3D points that
                // GetPoint3dAt reports.
                HmPlane3D plane = new HmPlane3D();
                plane.AxisZ = hmPoly.Normal;
                plane.Move(hmPoly.Elevation);

                if (hmPoly.IsInputFromGeometry)
                {
                    // IsInputFromGeometry 可以觸發重新 Weld
                    poly2d.Weld(true, false);
                }
                // The collection is taken after the optional weld, so the comparison sees the
                // welded vertices.
                HmPoint3DCollection collection = poly2d.GetPoint3DCollection(plane);

                // 若有一樣的點數
                if (tgPoly.NumberOfVertices == collection.Count)
                {
                    // An equal count alone does not prove the vertices are the same, and the flag
                    // stays cleared only if every point and bulge matches. For example, with four
                    // vertices where only the third bulge changed, the loop stops at i = 2 and the
                    // vertices are rebuilt.
                    needToResetPoints = false;
                    // 若有一樣的點數, 但是有不同的點或是 Bulge
                    for (int i = 0; i < hmPoly.GetVertices().Count; i++)
                    {
                        if (collection[i].NotEquals(tgPoly.GetPoint3dAt(i).ToArray())
                                || tgPoly.GetBulgeAt(i).NotEquals(hmPoly.GetVertices()[i].Bulge))
                        {
                            needToResetPoints = true;
                            break;
                        }
                    }
                }

                // With false, Reset drops the existing vertices. Every vertex of poly2d is then
                // added again in order with its bulge, and the widths come from the Hm polyline
                // when HasWidth is set and are 0 otherwise.
                if (needToResetPoints)
                {
                    // 重設頂點
                    tgPoly.Reset(false, 0);
                    for (int i = 0; i < poly2d.VertexCount; i++)
                    {
                        var vertex = poly2d.GetVertex(i);
                        if (hmPoly.HasWidth)
                        {
                            tgPoly.AddVertexAt(i, new Point2d(vertex.Point.X, vertex.Point.Y), vertex.Bulge, hmPoly.GetStartWidthInVertex(i), hmPoly.GetEndWidthInVertex(i));
                        }
                        else
                        {
                            tgPoly.AddVertexAt(i, new Point2d(vertex.Point.X, vertex.Point.Y), vertex.Bulge, 0, 0);
                        }
                    }
                }
            }

            // Widths are written over every vertex even when the vertices were not rebuilt, so a
            // change in width alone still reaches the entity.
            if (hmPoly.HasWidth)
            {
                for (int i = 0; i < tgPoly.NumberOfVertices; i++)
                {
                    tgPoly.SetStartWidthAt(i, hmPoly.GetStartWidthInVertex(i));
                    tgPoly.SetEndWidthAt(i, hmPoly.GetEndWidthInVertex(i));
                }
            }

            // The scalar properties are copied last, once the vertex list is final.
            tgPoly.Thickness = hmPoly.Thickness;
            tgPoly.Closed = hmPoly.Closed;
            tgPoly.ConstantWidth = hmPoly.ConstantWidth;
            tgPoly.Elevation = hmPoly.Elevation;
            tgPoly.Normal = hmPoly.Normal.ToVector3d();
            tgPoly.Plinegen = hmPoly.Plinegen;
        }

        /// <summary>
        /// One run found by FindPatternsFromLists: m_pos is where the run starts in the destination
        /// list and m_len is how many consecutive items it covers, while the dictionary key holds
        /// its start in the source list.
        /// </summary>
        private struct MatchInfo
        {
            internal int m_pos; // position of p in i_list
            internal int m_len; // length of p in i_list
            internal MatchInfo(int pos, int len)
            {
                m_pos = pos;
                m_len = len;
            }
        }

        /// <summary>
        /// The equality test FindPatternsFromLists uses to decide whether a source item matches a
        /// destination item.
        /// </summary>
        private delegate bool CompareVertex(object i_a, object i_b);

        /// <summary>
        /// Same steps as SetIndividualProperties, but returns false when either polyline is null
        /// and true otherwise. The vertex step runs unless both the vertex list and the geometry
        /// are null, and the width loop counts the Hm vertices rather than the Teigha ones.
        /// </summary>
        private bool CompareThenCopyHmProps(Polyline i_tgPoly, HmPolyline i_hmPoly)
        {
            if (i_tgPoly == null || i_hmPoly == null)
            {
                return false;
            }

            bool foundDifference = true;
            if (!(i_hmPoly.GetVertices() == null && i_hmPoly.Geometry == null))
            {
                HmPolyline2D poly2d = (HmPolyline2D)i_hmPoly.Geometry;
                HmPlane3D plane = new HmPlane3D();
                plane.AxisZ = i_hmPoly.Normal;
                plane.Move(i_hmPoly.Elevation);

                HmPoint3DCollection collection;
                if (i_hmPoly.IsInputFromGeometry)
                {
                    // IsInputFromGeometry 可以觸發重新 Weld
                    poly2d.Weld(true, false);
                    collection = poly2d.GetPoint3DCollection(plane);
                }
                else
                {
                    collection = poly2d.GetPoint3DCollection(plane);
                }

                // NumberOfVertices == collection.Count 表示沒有刪點或新增點
                if (i_tgPoly.NumberOfVertices == collection.Count)
                {
                    foundDifference = false;
                    for (int i = 0; i < i_hmPoly.GetVertices().Count; i++)
                    {
                        if (collection[i].NotEquals(i_tgPoly.GetPoint3dAt(i).ToArray())
                                                          || i_tgPoly.GetBulgeAt(i).NotEquals(i_hmPoly.GetVertices()[i].Bulge))
                        {
                            foundDifference = true;
                            break;
                        }
                    }
                }

                if (foundDifference)
                {
                    // 重設頂點
                    i_tgPoly.Reset(false, 0);
                    for (int i = 0; i < poly2d.VertexCount; i++)
                    {
                        var vertex = poly2d.GetVertex(i);
                        if (i_hmPoly.HasWidth)
                        {
                            i_tgPoly.AddVertexAt(i, new Point2d(vertex.Point.X, vertex.Point.Y), vertex.Bulge, i_hmPoly.GetStartWidthInVertex(i), i_hmPoly.GetEndWidthInVertex(i));
                        }
                        else
                        {
                            i_tgPoly.AddVertexAt(i, new Point2d(vertex.Point.X, vertex.Point.Y), vertex.Bulge, 0, 0);
                        }
                    }
                }
            }

            if (i_hmPoly.HasWidth)
            {
                for (int i = 0; i < i_hmPoly.GetVertices().Count; i++)
                {
                    i_tgPoly.SetStartWidthAt(i, i_hmPoly.GetStartWidthInVertex(i));
                    i_tgPoly.SetEndWidthAt(i, i_hmPoly.GetEndWidthInVertex(i));
                }
            }

            i_tgPoly.Thickness = i_hmPoly.Thickness;
            i_tgPoly.Closed = i_hmPoly.Closed;
            i_tgPoly.ConstantWidth = i_hmPoly.ConstantWidth;
            i_tgPoly.Elevation = i_hmPoly.Elevation;
            i_tgPoly.Normal = i_hmPoly.Normal.ToVector3d();
            i_tgPoly.Plinegen = i_hmPoly.Plinegen;
            return true;
        }

        /// <summary>
        /// Only positions are compared, since a rectangle has no bulges, and on any difference
        /// every vertex is added again with bulge 0 and width 0. The polyline is marked closed in
        /// every case, even when Vertices is null.
        /// </summary>
        private void SetProperties(Polyline pLine, HmRect i_hmRect)
        {
            bool foundDifference = true;
            if (i_hmRect.Vertices != null)
            {
                var points = i_hmRect.Vertices;
                
                // NumberOfVertices == collection.Count 表示沒有刪點或新增點
                if (pLine.NumberOfVertices == points.Count)
                {
                    foundDifference = false;
                    for (int i = 0; i < i_hmRect.Vertices.Count; i++)
                    {
                        if (points[i].NotEquals(pLine.GetPoint3dAt(i).ToArray()))
                        {
                            foundDifference = true;
                            break;
                        }
                    }
                }

                if (foundDifference)
                {
                    // 重設頂點
                    pLine.Reset(false, 0);
                    for (int i = 0; i < i_hmRect.Vertices.Count; i++)
                    {
                        pLine.AddVertexAt(i, ConvertGeometry.ToPoint2d(i_hmRect.Vertices[i]), 0, 0, 0);

                    }
                }
            }

            pLine.Closed = true;
         }

        /// <summary>
        /// i_plSrc 裡面的物件跟 i_plDst 裡面的物件以 i_compare 的為判斷基準，找出相符的 pattern。
        /// </summary>
        private static bool FindPatternsFromLists(List<object> i_plSrc, List<object> i_plDst,
                PolylineControl.CompareVertex i_compare,
                out SortedDictionary<int, MatchInfo> o_patDict)
        {
            // Both lists must hold at least one item, because the first pass indexes them before
            // any bounds check. The method always returns true, and the result is o_patDict, keyed
            // by each run's start index in i_plSrc.
            o_patDict = new SortedDictionary<int, MatchInfo>();
            List<object> tmpMatchList = new List<object>();

            int i = 0; // index of i_plDst
            int j = 0; // index of i_plSrc
            // A match advances both i and j and extends the run in tmpMatchList; a mismatch
            // advances only j, and i moves on once j wraps to 0. Example: with src [A,B,C] and dst
            // [X,A,B], X matches nothing, A and B then match in a row, and reaching the end of dst
            // records key 0 with position 1 and length 2.
            do
            {
                // Raise flag when found a new pattern
                bool bFound = false;

                // 在 i_plSrc 中依序拿每一個點
                if (i_compare(i_plSrc[j], i_plDst[i]))
                {
                    bFound = true;
                    tmpMatchList.Add(i_plDst[i]);
                }

                // 沒有找到 pattern, 或是 tmpMatchList.Count == i_plSrc.Count,
                // 或是 plSrc 跟 plDst 所有的點都比對過
                if (!bFound ||
                        tmpMatchList.Count == i_plSrc.Count ||
                        j == i_plSrc.Count - 1 || i == i_plDst.Count - 1)
                {
                    if (tmpMatchList.Count > 0)
                    {
                        MatchInfo hasMatch = new MatchInfo(-1, -1);

                        // A run that ends on the current match covers j - count + 1 through j, and
                        // one cut off by a mismatch ended at j - 1 and starts at j - count.
                        // bFoundI adds that +1, and i is adjusted the same way for the destination
                        // start.
                        int bFoundI = bFound ? 1 : 0;
                        bool foundMatchPattern =
                            o_patDict.TryGetValue(j + bFoundI - tmpMatchList.Count, out hasMatch);

                        // For each source start only the longest run is kept, and a later run of
                        // equal length replaces the earlier one.
                        if (!foundMatchPattern || tmpMatchList.Count >= hasMatch.m_len)
                        {
                            if (foundMatchPattern)
                            {
                                o_patDict.Remove(j + bFoundI - tmpMatchList.Count);
                            }

                            MatchInfo matchInfo = new MatchInfo(i + bFoundI - tmpMatchList.Count, tmpMatchList.Count);
                            o_patDict.Add(j + bFoundI - tmpMatchList.Count, matchInfo);
                        }
                        tmpMatchList.Clear();
                    }
                }
                // j wraps to 0 after the last source item.
                j = (j >= i_plSrc.Count - 1) ? 0 : ++j;

                if (bFound && j == 0)
                {
                    // Sequencial pattern are all processed, just return.
                    break;
                }

                // pattern 的點必須是連續相同的點
                if (bFound || j == 0)
                {
                    // i moves on after a match, which keeps runs consecutive in both lists, or
                    // after a full unmatched pass over i_plSrc.
                    i++;
                }
            }
            while (i < i_plDst.Count);

            return true;
        }
    }
}
