/*
 * A vertex holds a fixed position and a growable list of the paths touching it.
 */
using System.Collections.Generic;
using HmGeometry;
using QuadTrees;

namespace LanriLix
{
    public class HmVertex
    {
        public HmPoint2D Position { get; }
        public List<HmPath> PathList { get; } = new List<HmPath>();
        public HmVertex(HmPoint2D position)
        {
            Position = position;
        }
    }
}
