/*
 * A list of Pane objects kept in m_panes, where each member hands its work to the matching
 * List<Pane> operation. The indexer, Insert and RemoveAt therefore throw for out-of-range indexes
 * just as List does.
 */
namespace LanlaZa.Windows
{
    using System;
    using System.Collections.Generic;

    public sealed partial class PaneCollection
    {
        private readonly List<Pane> m_panes = new List<Pane>();

        public int Count
        {
            get
            {
                return this.m_panes.Count;
            }
        }

        public Pane this[int index]
        {
            get
            {
                return this.m_panes[index];
            }
            set
            {
                this.m_panes[index] = value;
            }
        }

        public int Add(Pane value)
        {
            this.m_panes.Add(value);
            // Returns the index of the appended pane, which is Count - 1, e.g. 0 after the first
            // Add.
            return this.m_panes.Count - 1;
        }

        public bool Contains(Pane value)
        {
            return this.m_panes.Contains(value);
        }

        public int IndexOf(Pane value)
        {
            return this.m_panes.IndexOf(value);
        }

        public void Insert(int index, Pane value)
        {
            this.m_panes.Insert(index, value);
        }

        public void Remove(Pane value)
        {
            // Removes only the first equal entry, and does nothing if the pane is absent.
            this.m_panes.Remove(value);
        }

        public void Clear()
        {
            this.m_panes.Clear();
        }

        public void RemoveAt(int index)
        {
            this.m_panes.RemoveAt(index);
        }

        /// <summary>
        /// Goes through the non-generic ICollection, so the target can be an Array of any element
        /// type.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            ((System.Collections.ICollection) this.m_panes).CopyTo(array, index);
        }
    }
}
