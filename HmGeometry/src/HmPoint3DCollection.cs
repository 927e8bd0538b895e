/*
 * A thin wrapper over a list of 3D points that gives the count, indexed reads and appends. The
 * list itself is public, so it can also be changed directly.
 */
using System.Collections.Generic;

namespace HmGeometry
{
    /// <summary>
    /// 3차원 점 목록
    /// </summary>
    public class HmPoint3DCollection
    {
        public List<HmPoint3D> PointList { get; } = new List<HmPoint3D>();

        public int Count => PointList.Count;
        public HmPoint3D this[int i_index] => PointList[i_index];
        public void Add(HmPoint3D i_pt) => PointList.Add(i_pt);
    }
}
