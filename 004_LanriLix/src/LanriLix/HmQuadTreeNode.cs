/*
 * Holds one quad tree cell: its bounds, the items stored at that level, and up to four child
 * cells. HmQuadTree builds these nodes, sets the children and HasChild, and reads the children
 * through the indexer.
 */
using System;
using System.Collections.Generic;
using HmGeometry;

namespace LanriLix
{
    public class HmQuadTreeNode<T> where T : IQuadTreeItem
    {
        #region Properties
        public IList<T>          Items { get; set; }
        /// <summary>
        /// Indices 0 to 3 map to TopLeft, TopRight, BottomLeft and BottomRight, the order in which
        /// HmQuadTree creates quadrants; any other index throws IndexOutOfRangeException.
        /// </summary>
        public HmQuadTreeNode<T> this[int index]
        {
            get
            {
                if (index == 0)
                    return TopLeft;
                if (index == 1)
                    return TopRight;
                if (index == 2)
                    return BottomLeft;
                if (index == 3)
                    return BottomRight;
                throw new IndexOutOfRangeException();
            }
        }
        public HmQuadTreeNode<T> TopLeft { get; set; }
        public HmQuadTreeNode<T> TopRight     { get; set; }
        public HmQuadTreeNode<T> BottomLeft   { get; set; }
        public HmQuadTreeNode<T> BottomRight  { get; set; }

        public HmBounds2D Bound       { get; set; }
        public bool       HasChild   { get; set; }

        public int ItemCount => Items.Count;
        #endregion

        #region Constructor
        /// <summary>
        /// Stores the given list as it is, so the root shares HmQuadTree's object list until a
        /// split assigns it a new one.
        /// </summary>
        public HmQuadTreeNode(HmBounds2D bound, IList<T> items)
        {
            Bound = bound;
            Items   = items;
        }

        /// <summary>
        /// Each child starts with its own empty list for Add to fill.
        /// </summary>
        public HmQuadTreeNode(HmBounds2D bound) : this(bound, new List<T>())
        {
        }
        #endregion

        #region Methods
        public void Add(T item)
        {
            Items.Add(item);
        }
        #endregion
    }
}
