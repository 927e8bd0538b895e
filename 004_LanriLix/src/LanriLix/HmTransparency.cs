/*
 * A transparency setting made of a method and an alpha byte, with queries that group the four
 * methods.
 */
namespace LanriLix
{
    public enum HmTransparencyMethod
    {
        kByLayer,
        kByBlock,
        kByAlpha,
        kAlphaValue,
    }

    /// <summary>투명도: 방식과 알파 값(0 투명 ~ 255 불투명)</summary>
    public class HmTransparency
    {
        /// <summary>
        /// Defaults to the by-alpha method with Alpha 255, which is fully opaque.
        /// </summary>
        public HmTransparency() : this(HmTransparencyMethod.kByAlpha) { }

        public HmTransparency(HmTransparencyMethod i_method)
        {
            Method = i_method;
        }

        public HmTransparencyMethod Method { get; set; }

        public byte Alpha { get; set; } = 255;

        /// <summary>
        /// Both kByAlpha and kAlphaValue count as alpha-based. Alpha keeps its value even when the
        /// method is by layer or by block.
        /// </summary>
        public bool IsByAlpha => Method == HmTransparencyMethod.kByAlpha || Method == HmTransparencyMethod.kAlphaValue;

        public bool IsByBlock => Method == HmTransparencyMethod.kByBlock;

        public bool IsByLayer => Method == HmTransparencyMethod.kByLayer;
    }
}
