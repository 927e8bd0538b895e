/*
 * Base for the interactive measuring tools on a Teigha view: subclasses gather picked points and
 * add their own drawing, CheckingEnd repaints the view, clears the points, ends the view session
 * and disposes the control, and EditEntity hands off to the overridable SetDatabase hook.
 */
using Teigha.Colors;
using Teigha.GraphicsInterface;
using Teigha.Geometry;
using Teigha.DatabaseServices;
using Teigha.GraphicsSystem;
using System;

namespace LanriLix.View.Wpf.Controls.CheckingControls
{
    public class BaseCheckingControl : BaseControl
    {
        protected BaseCheckingControl(Teigha.GraphicsSystem.View view, DravoTo doc) : base(view, doc)
        {
        }

        public virtual void CheckingEnd()
        {
            this.View.Invalidate();

            Points.Clear();

            ViewEnd();

            base.Dispose();
        }
        
        public void EditEntity()
        {
            SetDatabase();
        }

        protected virtual void SetDatabase()
        {

        }
        
        protected double CalculateDegree(Vector3d vector)
        {
            Vector3d vecBase = new Vector3d(1, 0, 0);
            // Acos of the dot product with +X only gives 0 to π, and only for a unit-length
            // vector; a negative Y mirrors it into the lower half, so (0,-1,0) gives 2π - π/2 =
            // 3π/2, rounded to 270 degrees.
            double radian = Math.Acos(vecBase.DotProduct(vector));
            if(vector.Y < 0)
            {
                radian = Math.PI * 2 - radian;
            }
            return Math.Round(radian * 180.0 / Math.PI);
        }
    }
}
