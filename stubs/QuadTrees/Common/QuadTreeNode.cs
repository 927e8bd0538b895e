// Stand-in for QuadTrees (the quad tree library over RectangleF); not the real product.
using System.Collections.Generic;
using System.Drawing;
using QuadTrees.QTreeRect;
using QuadTrees.QTreeRectF;

namespace QuadTrees.Common
{
    /// <summary>A node of the quad tree: keeps the objects that fit no single child.</summary>
    internal sealed partial class QuadTreeNode<T> where T : IRectQuadStorable
    {
        private const int MaxObjects = 8;
        private const int MaxDepth = 16;

        private readonly List<T> objects = new List<T>();
        private readonly int depth;
        private QuadTreeNode<T>[] children;

        public QuadTreeNode(RectangleF bounds, int depth)
        {
            Bounds = bounds;
            this.depth = depth;
        }

        public RectangleF Bounds { get; }

        public void Add(T item)
        {
            if (children != null)
            {
                foreach (var child in children)
                {
                    if (child.Bounds.Encloses(item.Rect)) { child.Add(item); return; }
                }
                objects.Add(item);
                return;
            }
            objects.Add(item);
            if (objects.Count > MaxObjects && depth < MaxDepth && Bounds.Width > 0 && Bounds.Height > 0)
                Split();
        }

        private void Split()
        {
            float w = Bounds.Width / 2, h = Bounds.Height / 2;
            children = new[]
            {
                new QuadTreeNode<T>(new RectangleF(Bounds.X, Bounds.Y, w, h), depth + 1),
                new QuadTreeNode<T>(new RectangleF(Bounds.X + w, Bounds.Y, w, h), depth + 1),
                new QuadTreeNode<T>(new RectangleF(Bounds.X, Bounds.Y + h, w, h), depth + 1),
                new QuadTreeNode<T>(new RectangleF(Bounds.X + w, Bounds.Y + h, w, h), depth + 1),
            };
            var old = objects.ToArray();
            objects.Clear();
            foreach (var item in old) Add(item);
        }

        public void Collect(RectangleF area, List<T> result)
        {
            if (!Bounds.Overlaps(area)) return;
            foreach (var item in objects)
            {
                if (item.Rect.Overlaps(area)) result.Add(item);
            }
            if (children == null) return;
            foreach (var child in children) child.Collect(area, result);
        }

        public void CollectAll(List<T> result)
        {
            result.AddRange(objects);
            if (children == null) return;
            foreach (var child in children) child.CollectAll(result);
        }
    }
}
