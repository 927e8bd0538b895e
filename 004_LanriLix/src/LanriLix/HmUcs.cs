/*
 * A user coordinate system record whose defaults match world coordinates. The axes are stored as
 * given, with no normalizing or orthogonality check.
 */
using HmGeometry;

namespace LanriLix
{
    public class HmUcs : HmSymbolTableRecord
    {
        public HmUcs(string i_name) : base(i_name) { }

        public HmPoint3D Origin { get; set; } = new HmPoint3D(0, 0, 0);

        public HmVector3D XAxis { get; set; } = new HmVector3D(1, 0, 0);

        public HmVector3D YAxis { get; set; } = new HmVector3D(0, 1, 0);

        /// <summary>추가 후 현재 UCS로 할지</summary>
        public bool IsDefault { get; set; }
    }
}
