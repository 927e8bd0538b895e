/*
 * Concrete dimension kinds, each adding the points that fix its shape to the shared overrides of
 * HmDimension. The constructors only copy their arguments into properties. None of them checks
 * that points differ or lie on a circle.
 */
using HmGeometry;

namespace LanriLix.Entities
{
    /// <summary>정렬 치수: 두 치수보조선 점과 치수선 위치</summary>
    public class HmAlignedDimension : HmDimension
    {
        /// <summary>
        /// Leaves every point null, to be assigned afterwards.
        /// </summary>
        public HmAlignedDimension() { }

        public HmAlignedDimension(HmPoint3D i_xLine1Point, HmPoint3D i_xLine2Point, HmPoint3D i_dimLinePoint)
        {
            XLine1Point = i_xLine1Point;
            XLine2Point = i_xLine2Point;
            DimLinePoint = i_dimLinePoint;
        }

        public HmPoint3D XLine1Point { get; set; }

        public HmPoint3D XLine2Point { get; set; }

        public HmPoint3D DimLinePoint { get; set; }

        /// <summary>
        /// No constructor sets this, so it starts at 0.
        /// </summary>
        public double Oblique { get; set; }
    }

    /// <summary>회전 치수: X축에서 Rotation(라디안)만큼 돌린 방향으로 잰 두 치수보조선 점 사이 길이, 치수선 위치</summary>
    public class HmRotatedDimension : HmDimension
    {
        /// <summary>
        /// Example: rotation 0 measures only the X difference, so points (0,0) and (3,4) give 3. A
        /// rotation of π/2 measures the Y difference and gives 4.
        /// </summary>
        public HmRotatedDimension(double i_rotation, HmPoint3D i_xLine1Point, HmPoint3D i_xLine2Point, HmPoint3D i_dimLinePoint)
        {
            Rotation = i_rotation;
            XLine1Point = i_xLine1Point;
            XLine2Point = i_xLine2Point;
            DimLinePoint = i_dimLinePoint;
        }

        public double Rotation { get; set; }

        public HmPoint3D XLine1Point { get; set; }

        public HmPoint3D XLine2Point { get; set; }

        public HmPoint3D DimLinePoint { get; set; }
    }

    /// <summary>반지름 치수: 원(호)의 중심과 원 위의 점(ChordPoint), 지시선 길이</summary>
    public class HmRadiusDimension : HmDimension
    {
        /// <summary>
        /// i_dimensionText goes into the inherited DimensionText. The other overrides stay null.
        /// </summary>
        public HmRadiusDimension(HmPoint3D i_center, HmPoint3D i_chordPoint, double i_leaderLength, string i_dimensionText)
        {
            Center = i_center;
            ChordPoint = i_chordPoint;
            LeaderLength = i_leaderLength;
            DimensionText = i_dimensionText;
        }

        public HmPoint3D Center { get; set; }

        public HmPoint3D ChordPoint { get; set; }

        public double LeaderLength { get; set; }
    }

    /// <summary>호 길이 치수</summary>
    public class HmArcDimension : HmDimension
    {
        /// <summary>
        /// Also fills the inherited DimensionText and DimensionStyleName from the arguments.
        /// </summary>
        public HmArcDimension(HmPoint3D i_centerPoint, HmPoint3D i_xLine1Point, HmPoint3D i_xLine2Point, HmPoint3D i_arcPoint,
            string i_dimensionText, string i_dimensionStyleName)
        {
            CenterPoint = i_centerPoint;
            XLine1Point = i_xLine1Point;
            XLine2Point = i_xLine2Point;
            ArcPoint = i_arcPoint;
            DimensionText = i_dimensionText;
            DimensionStyleName = i_dimensionStyleName;
        }

        public HmPoint3D CenterPoint { get; set; }

        public HmPoint3D XLine1Point { get; set; }

        public HmPoint3D XLine2Point { get; set; }

        public HmPoint3D ArcPoint { get; set; }
    }

    /// <summary>지름 치수: 원 위의 두 점</summary>
    public class HmDiametricDimension : HmDimension
    {
        /// <summary>
        /// This kind has no constructor, so both points start null.
        /// </summary>
        public HmPoint3D ChordPoint { get; set; }

        public HmPoint3D FarChordPoint { get; set; }
    }
}
