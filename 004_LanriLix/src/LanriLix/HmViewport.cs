/*
 * A view record with direction, 2D center, size and twist. The defaults are direction +Z and
 * center at the origin, with zero width and height.
 */
using HmGeometry;

namespace LanriLix
{
    public class HmViewport : HmSymbolTableRecord
    {
        public HmViewport(string i_name) : base(i_name) { }

        public HmVector3D ViewDirection { get; set; } = new HmVector3D(0, 0, 1);

        public HmPoint2D CenterPoint { get; set; } = new HmPoint2D(0, 0);

        public double Width { get; set; }

        public double Height { get; set; }

        public double ViewTwist { get; set; }
    }
}
