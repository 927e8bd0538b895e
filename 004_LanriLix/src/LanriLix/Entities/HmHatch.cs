/*
 * Hatch entity whose boundary loops sit in an HmGroup that the constructor creates as Geometry.
 * Pattern, gradient and placement settings are plain properties, mostly nullable so "unset"
 * differs from a value. Also defines the pattern-type enum and an immutable gradient color stop.
 */
using System.Collections.Generic;
using HmGeometry;
using Teigha.DatabaseServices;

namespace LanriLix.Entities
{
    /// <summary>해치. 경계 루프들은 형상 HmGroup에 들어 있다 (루프 하나가 형상 하나 또는 HmGroup).</summary>
    public class HmHatch : HmEntity
    {
        public HmHatch()
        {
            // A new hatch starts with an empty group rather than null geometry, so loops can be
            // added to it at once.
            Geometry = new HmGroup();
        }

        public HmColor BackgroundColor { get; set; }

        /// <summary>
        /// Elevation and Associative start at 0 and false rather than null, so they carry a value
        /// unless set to null.
        /// </summary>
        public double? Elevation { get; set; } = 0;

        public HmVector3D Normal { get; set; } = new HmVector3D(0, 0, 1);

        public HmPoint2D Origin { get; set; } = new HmPoint2D(0, 0);

        public HatchStyle? HatchStyle { get; set; }

        public HatchObjectType? HatchObjectType { get; set; }

        public bool? Associative { get; set; } = false;

        /// <summary>연관 해치의 루프별 경계 객체</summary>
        public List<List<HmCurve>> CurveLoopEnts { get; } = new List<List<HmCurve>>();

        public HatchPatternType? PatternType { get; set; }

        public string PatternName { get; set; }

        public double? PatternScale { get; set; }

        public double? PatternAngle { get; set; }

        public bool? PatternDouble { get; set; }

        public double? PatternSpace { get; set; }

        public string GradientName { get; set; }

        public GradientPatternType? GradientType { get; set; }

        public double? GradientAngle { get; set; }

        public bool? GradientOneColorMode { get; set; }

        /// <summary>
        /// Stored as float, unlike the double settings around it.
        /// </summary>
        public float? ShadeTintValue { get; set; }

        /// <summary>
        /// Null until set.
        /// </summary>
        public HmGradientColor[] GradientColorArray { get; set; }
    }

    /// <summary>해치 패턴 종류 (Teigha HatchPatternType과 같은 값)</summary>
    public enum HatchPatternType
    {
        /// <summary>
        /// The values are fixed explicitly, so an integer cast to or from Teigha's enum lands on
        /// the same member.
        /// </summary>
        UserDefined = 0,
        PreDefined = 1,
        CustomDefined = 2,
    }

    /// <summary>그라데이션 색 하나: 색과 위치(0~1)</summary>
    public class HmGradientColor
    {
        /// <summary>
        /// Both fields are readonly and set only in the constructor, so a color stop cannot change
        /// after creation.
        /// </summary>
        private readonly HmColor color;
        private readonly float value;

        public HmGradientColor(HmColor i_color, float i_value)
        {
            color = i_color;
            value = i_value;
        }

        public HmColor GetColor() => color;

        public float GetValue() => value;
    }
}
