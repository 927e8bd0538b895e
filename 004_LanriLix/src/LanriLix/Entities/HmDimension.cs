/*
 * Declares the abstract base that dimension entities inherit: a flat set of auto-properties with
 * no logic of its own, one per style override plus the entity's own text placement, normal,
 * elevation and style name. The overrides are nullable, so "not set" is a value distinct from zero
 * or false, while the few non-nullable members always carry a value. Dimension kinds such as the
 * aligned dimension add their own points on top, and the tests write these values to a drawing,
 * read them back and compare them as text.
 */
using HmGeometry;
using Teigha.DatabaseServices;

namespace LanriLix.Entities
{
    /// <summary>
    /// 치수 객체의 기반. 속성 이름은 치수 스타일 대화상자의 탭(AltUnit_, Arrow_, DimLine_, ExLine_, Fit_, PrimUnits_, Symbol_, Text_, Tolerance_)과
    /// Teigha의 치수 변수명을 따른다. null인 속성은 도면에 쓰지 않는다(치수 스타일 값 유지).
    /// 핸들 값(…Id, Dimltex1/2)은 문자열로, DimLine_Dimltype은 선종류 이름으로 가진다.
    /// </summary>
    public abstract class HmDimension : HmEntity
    {
        /// <summary>
        /// Alternate-unit zero suppression is held twice, as these four flags and as the integer
        /// AltUnit_Dimaltz below. They are independent properties, so a caller may set either or
        /// both. The primary-unit and tolerance groups repeat the same pairing.
        /// </summary>
        public bool? AltUnit_AltSuppressLeadingZeros { get; set; }

        public bool? AltUnit_AltSuppressTrailingZeros { get; set; }

        public bool? AltUnit_AltSuppressZeroFeet { get; set; }

        public bool? AltUnit_AltSuppressZeroInches { get; set; }

        public string AltUnit_AlternatePrefix { get; set; }

        public string AltUnit_AlternateSuffix { get; set; }

        public bool? AltUnit_Dimalt { get; set; }

        public int? AltUnit_Dimaltd { get; set; }

        public double? AltUnit_Dimaltf { get; set; }

        public double? AltUnit_Dimaltrnd { get; set; }

        public int? AltUnit_Dimaltu { get; set; }

        public int? AltUnit_Dimaltz { get; set; }

        public string AltUnit_Dimapost { get; set; }

        /// <summary>
        /// One of only two non-nullable members, so it always has a value (the enum's default if
        /// never assigned). Unlike the nullable settings, it is always included when the tests
        /// compare written and read properties.
        /// </summary>
        public Teigha.DatabaseServices.AnnotativeStates Annotative { get; set; }

        public double? Arrow_Dimasz { get; set; }

        public string Arrow_Dimblk1s { get; set; }

        public string Arrow_Dimblk2s { get; set; }

        public string Arrow_Dimblks { get; set; }

        /// <summary>
        /// A block name; the tests set "_Dot" on an aligned dimension and expect the same text back
        /// after the round trip.
        /// </summary>
        public string Arrow_Dimldrblks { get; set; }

        public bool? Arrow_Dimsah { get; set; }

        public double? Arrow_Dimtsz { get; set; }

        public string DimBlockId { get; set; }

        public short? DimLine_Dimclrd { get; set; }

        public double? DimLine_Dimdle { get; set; }

        public double? DimLine_Dimdli { get; set; }

        /// <summary>
        /// The tests register the linetype in the document's LineTypes table before assigning its
        /// name here and updating the dimension.
        /// </summary>
        public string DimLine_Dimltype { get; set; }

        public LineWeight? DimLine_Dimlwd { get; set; }

        public bool? DimLine_Dimsd1 { get; set; }

        public bool? DimLine_Dimsd2 { get; set; }

        public string DimensionStyleName { get; set; }

        public string DimensionText { get; set; }

        public bool? DynamicDimension { get; set; }

        public double? Elevation { get; set; }

        public short? ExLine_Dimclre { get; set; }

        public double? ExLine_Dimexe { get; set; }

        public double? ExLine_Dimexo { get; set; }

        public double? ExLine_Dimfxlen { get; set; }

        public bool? ExLine_DimfxlenOn { get; set; }

        public string ExLine_Dimltex1 { get; set; }

        public string ExLine_Dimltex2 { get; set; }

        public LineWeight? ExLine_Dimlwe { get; set; }

        public bool? ExLine_Dimse1 { get; set; }

        public bool? ExLine_Dimse2 { get; set; }

        public int? Fit_Dimatfit { get; set; }

        public double? Fit_Dimscale { get; set; }

        public bool? Fit_Dimsoxd { get; set; }

        public bool? Fit_Dimtix { get; set; }

        public int? Fit_Dimtmove { get; set; }

        public bool? Fit_Dimtofl { get; set; }

        public bool? Fit_Dimupt { get; set; }

        /// <summary>
        /// An angle. With DravoTo's AngleMode option set to Degree, the tests write 20 here and
        /// read 20 back, through updates and a change of style; Symbol_Dimjogang and
        /// Text_TextRotation behave the same way with 45 and 30.
        /// </summary>
        public double? HorizontalRotation { get; set; }

        public HmVector3D Normal { get; set; }

        public string Prefix { get; set; }

        public int? PrimUnits_Dimadec { get; set; }

        public int? PrimUnits_Dimaunit { get; set; }

        public int? PrimUnits_Dimazin { get; set; }

        public int? PrimUnits_Dimdec { get; set; }

        public char? PrimUnits_Dimdsep { get; set; }

        public int? PrimUnits_Dimfrac { get; set; }

        public double? PrimUnits_Dimlfac { get; set; }

        public int? PrimUnits_Dimlunit { get; set; }

        public string PrimUnits_Dimpost { get; set; }

        public double? PrimUnits_Dimrnd { get; set; }

        public int? PrimUnits_Dimzin { get; set; }

        public bool? PrimUnits_SuppressAngularLeadingZeros { get; set; }

        public bool? PrimUnits_SuppressAngularTrailingZeros { get; set; }

        public bool? PrimUnits_SuppressLeadingZeros { get; set; }

        public bool? PrimUnits_SuppressTrailingZeros { get; set; }

        public bool? PrimUnits_SuppressZeroFeet { get; set; }

        public bool? PrimUnits_SuppressZeroInches { get; set; }

        public string Suffix { get; set; }

        public int? Symbol_Dimarcsym { get; set; }

        public double? Symbol_Dimcen { get; set; }

        public double? Symbol_Dimjogang { get; set; }

        public short? Text_Dimclrt { get; set; }

        public double? Text_Dimgap { get; set; }

        public int? Text_Dimjust { get; set; }

        public int? Text_Dimtad { get; set; }

        public double? Text_Dimtfac { get; set; }

        public int? Text_Dimtfill { get; set; }

        public int? Text_Dimtfillclr { get; set; }

        public bool? Text_Dimtih { get; set; }

        public bool? Text_Dimtoh { get; set; }

        public double? Text_Dimtvp { get; set; }

        public double? Text_Dimtxt { get; set; }

        public AttachmentPoint? Text_TextAttachment { get; set; }

        public double? Text_TextLineSpacingFactor { get; set; }

        public LineSpacingStyle? Text_TextLineSpacingStyle { get; set; }

        /// <summary>
        /// A nested point; the tests compare it through its numeric and string properties, rounded
        /// to six places, rather than by reference.
        /// </summary>
        public HmPoint3D Text_TextPosition { get; set; }

        public double? Text_TextRotation { get; set; }

        public string Text_TextStyleId { get; set; }

        public bool? Text_UsingDefaultTextPosition { get; set; }

        public bool? Tolerance_AltToleranceSuppressLeadingZeros { get; set; }

        public bool? Tolerance_AltToleranceSuppressTrailingZeros { get; set; }

        public bool? Tolerance_AltToleranceSuppressZeroFeet { get; set; }

        public bool? Tolerance_AltToleranceSuppressZeroInches { get; set; }

        public int? Tolerance_Dimalttd { get; set; }

        public int? Tolerance_Dimalttz { get; set; }

        public bool? Tolerance_Dimlim { get; set; }

        public int? Tolerance_Dimtdec { get; set; }

        public double? Tolerance_Dimtm { get; set; }

        public bool? Tolerance_Dimtol { get; set; }

        public int? Tolerance_Dimtolj { get; set; }

        public double? Tolerance_Dimtp { get; set; }

        public int? Tolerance_Dimtzin { get; set; }

        public bool? Tolerance_ToleranceSuppressLeadingZeros { get; set; }

        public bool? Tolerance_ToleranceSuppressTrailingZeros { get; set; }

        public bool? Tolerance_ToleranceSuppressZeroFeet { get; set; }

        public bool? Tolerance_ToleranceSuppressZeroInches { get; set; }

        /// <summary>
        /// Not nullable, so it is never left out of the comparison. The tests set it to true
        /// together with a new DimensionStyleName before calling Update; otherwise it stays false.
        /// </summary>
        public bool styleChanged { get; set; }
    }
}
