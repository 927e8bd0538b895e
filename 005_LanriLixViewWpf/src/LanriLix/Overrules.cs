using Teigha.GraphicsInterface;

namespace LanriLix
{
    /// <summary>The drawable overrule the view keeps for Teigha Line; ViewControl removes it when its graphics end.</summary>
    public class LineOverrule : DrawableOverrule
    {
        /// <summary>
        /// There is one static instance per type, so every add and remove refers to the same
        /// overrule object.
        /// </summary>
        public static LineOverrule overrule = new LineOverrule();
    }

    /// <summary>The drawable overrule the view keeps for Teigha RasterImage; ViewControl removes it when its graphics end.</summary>
    public class RasterImageOverrule : DrawableOverrule
    {
        public static RasterImageOverrule overrule = new RasterImageOverrule();
    }
}
