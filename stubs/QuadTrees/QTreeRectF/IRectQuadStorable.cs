// Stand-in for QuadTrees (the quad tree library over RectangleF); not the real product.
using System.Drawing;

namespace QuadTrees.QTreeRectF
{
    /// <summary>An object stored in a <see cref="QuadTrees.QuadTreeRect{T}"/> by its bounding rectangle.</summary>
    public partial interface IRectQuadStorable
    {
        RectangleF Rect { get; }
    }
}
