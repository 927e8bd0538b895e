// Stand-in for QuadTrees (the quad tree library over RectangleF), listing and removing objects; not the real product.
using System.Collections.Generic;

namespace QuadTrees
{
    public partial class QuadTreeRect<T>
    {
        /// <summary>Every object in the tree.</summary>
        public List<T> GetAllObjects()
        {
            var result = new List<T>();
            root?.CollectAll(result);
            return result;
        }

        /// <summary>Takes <paramref name="item"/> out of the tree; false when it was not in it.</summary>
        public bool Remove(T item)
        {
            var all = GetAllObjects();
            if (!all.Remove(item)) return false;
            Clear();
            foreach (var other in all) Add(other);
            return true;
        }
    }
}
