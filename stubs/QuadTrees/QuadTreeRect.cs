// Stand-in for QuadTrees (the quad tree library over RectangleF); not the real product.
using System.Collections.Generic;
using System.Drawing;
using QuadTrees.Common;
using QuadTrees.QTreeRect;
using QuadTrees.QTreeRectF;

namespace QuadTrees
{
    /// <summary>A quad tree of objects with a bounding rectangle; the root grows to take in every object added.</summary>
    public partial class QuadTreeRect<T> where T : IRectQuadStorable
    {
        private QuadTreeNode<T> root;

        public QuadTreeRect()
        {
        }

        public void Add(T item)
        {
            var rect = item.Rect;
            if (root == null)
            {
                root = new QuadTreeNode<T>(rect, 0);
            }
            else if (!root.Bounds.Encloses(rect))
            {
                // Rebuild over the union, doubled so that the next additions rarely force a rebuild.
                var all = new List<T>();
                root.CollectAll(all);
                var union = RectangleF.Union(root.Bounds, rect);
                union.Inflate(union.Width / 2, union.Height / 2);
                root = new QuadTreeNode<T>(union, 0);
                foreach (var old in all) root.Add(old);
            }
            root.Add(item);
        }

        public void Clear()
        {
            root = null;
        }

        /// <summary>The objects whose rectangle overlaps <paramref name="rect"/>.</summary>
        public List<T> GetObjects(RectangleF rect)
        {
            var result = new List<T>();
            root?.Collect(rect, result);
            return result;
        }
    }
}
