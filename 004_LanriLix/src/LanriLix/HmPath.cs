/*
 * A path is an ordered run of segments whose start and end vertices come from its first and last
 * segment, and null when empty. The constructor seeds Bounds from the first segment, computing
 * that segment's bounds first if they are still null.
 */
using System.Collections.Generic;
using HmGeometry;

namespace LanriLix
{
    public class HmPath : List<HmSegment>
    {
        public bool IsMainPath { get; set; }
        public HmVertex StartVertex
        {
            get
            {
                if (Count == 0) return null;
                return this[0].StartVertex;
            }
        }
        public HmVertex EndVertex
        {
            get
            {
                if (Count==0) return null;
                return this[Count - 1].EndVertex;
            }
        }
        public HmPath OppositePath { get; set; }
        public HmBounds2D Bounds { get; set; }
        public HmPath(HmSegment segment)
        {
            Add(segment);
            if (segment.Bounds == null) segment.UpdateBounds();
            Bounds = segment.Bounds;
        }
    }
}
