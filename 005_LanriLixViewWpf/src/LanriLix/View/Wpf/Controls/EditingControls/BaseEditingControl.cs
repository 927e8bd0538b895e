/*
 * Base for controls that edit the entities in SelectedEntities. EditEntity is the public trigger
 * and runs SetDatabase, which derived controls override to write their edits. The file also holds
 * a comparer that puts Circle objects first.
 */
using System.Collections.Generic;
using Teigha.DatabaseServices;

using Teigha.GraphicsSystem;

namespace LanriLix.View.Wpf.Controls.EditingControls
{
    public class BaseEditingControl : BaseControl
    {
        #region Public Properties
        public ObjectIdCollection SelectedEntities { get; set; }

        #endregion


        #region Constructor
        protected BaseEditingControl(Teigha.GraphicsSystem.View view, DravoTo doc) : base(view, doc)
        {
            
        }


        #endregion


        #region Virtual Methods
        public void EditEntity()
        {
            SetDatabase();
        }
        protected virtual void SetDatabase()
        {

        }
        #endregion

    }

    public class CircleFirstComparer : IComparer<object>
    {
        /// <summary>
        /// Only the exact runtime type Circle counts, so subclasses compare as non-circles. Two
        /// circles, or two non-circles, compare equal and keep no set order among themselves.
        /// </summary>
        public int Compare(object x, object y)
        {
            if (x.GetType()==typeof(Circle) && y.GetType()!=typeof(Circle))
            {
                return -1;
            }
            else if (x.GetType() != typeof(Circle) && y.GetType() == typeof(Circle))
            {
                return 1;
            }
            return 0;
        }
    }
}
