/*
 * OLE frame entity whose Geometry is a rectangle rebuilt from Position3d on each read. Assignments
 * to Geometry are dropped, so the frame is moved or resized through Position3d.
 */
using HmGeometry;

namespace LanriLix.Entities
{
    /// <summary>OLE 개체 틀: 위치와 네 모서리 범위(Position3d), 크기·비율</summary>
    public class HmOle2Frame : HmEntity
    {
        public HmOle2Frame(HmPoint3D i_location)
        {
            Location = i_location;
        }

        public HmPoint3D Location { get; set; }

        /// <summary>
        /// Starts as an empty HmBounds3D. Geometry reads its X and Y limits, so it must stay
        /// non-null.
        /// </summary>
        public HmBounds3D Position3d { get; set; } = new HmBounds3D();

        public double Rotation { get; set; }

        public double ScaleWidth { get; set; } = 1.0;

        public double ScaleHeight { get; set; } = 1.0;

        public double WcsWidth { get; set; }

        public double WcsHeight { get; set; }

        public bool LockAspect { get; set; }

        /// <summary>틀에 보여줄 이미지 파일</summary>
        public string ImageFilePath { get; set; }

        public override HmGEntity Geometry
        {
            // Corners run (xMin,yMin), (xMax,yMin), (xMax,yMax), (xMin,yMax). For example, bounds
            // 0..4 by 0..2 give (0,0), (4,0), (4,2), (0,2). Location and Rotation are not used.
            get => new HmRectangle3D(new[]
            {
                new HmPoint3D(Position3d.xMin, Position3d.yMin), new HmPoint3D(Position3d.xMax, Position3d.yMin),
                new HmPoint3D(Position3d.xMax, Position3d.yMax), new HmPoint3D(Position3d.xMin, Position3d.yMax),
            });
            set { }
        }
    }
}
