/*
 * Provides a transient drawable base whose overrides draw nothing, so a subclass overrides only
 * the drawing step it needs.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.Colors;



namespace LanriLix
{
    public class DrawableImp : Drawable
    {
        public bool IsDrawingEnd { get; set; }
        public DrawableImp()
            : base()
        {
        }

        protected override void SubViewportDraw(ViewportDraw vd)
        {
        }

        protected override int SubSetAttributes(DrawableTraits traits)
        {
            return 0;
        }

        protected override int SubViewportDrawLogicalFlags(ViewportDraw vd)
        {
            return 0;
        }

        /// <summary>
        /// Returning false means the world draw is not complete, so the viewport-dependent
        /// SubViewportDraw is called as well.
        /// </summary>
        protected override bool SubWorldDraw(WorldDraw wd)
        {
            return false;
        }

        public override bool IsPersistent
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// A new default ObjectId is returned on each read, so the object never has database
        /// identity.
        /// </summary>
        public override ObjectId Id
        {
            get
            {
                return new ObjectId();
            }
        }
    }

}
