// Stand-in for QuadTrees (the quad tree library over RectangleF); not the real product.
using System.Drawing;

namespace QuadTrees.QTreeRect
{
    /// <summary>Rectangle tests used by the quad tree (edges touching count as overlapping).</summary>
    internal static partial class RectangleFExtensions
    {
        public static bool Overlaps(this RectangleF a, RectangleF b)
            => a.Left <= b.Right && b.Left <= a.Right && a.Top <= b.Bottom && b.Top <= a.Bottom;

        public static bool Encloses(this RectangleF outer, RectangleF inner)
            => outer.Left <= inner.Left && inner.Right <= outer.Right && outer.Top <= inner.Top && inner.Bottom <= outer.Bottom;
    }
}
