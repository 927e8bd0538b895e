/*
 * A flat bag of dimension-style settings with no logic. No property has an initializer, so a new
 * style holds false, 0, '\0' and null throughout, including scale factors such as Fit_Dimscale and
 * PrimUnits_Dimlfac. Callers must set every value they rely on.
 */
using Teigha.DatabaseServices;

namespace LanriLix
{
    /// <summary>
    /// 치수 스타일. 속성 이름은 "그룹_치수변수" 꼴이며, DimStyleControl이 '_' 뒤의 이름으로 DimStyleTableRecord의 같은 속성에 반영한다.
    /// 색은 ACI 번호, 선종류와 문자 스타일은 이름이다.
    /// </summary>
    public class HmDimStyle : HmSymbolTableRecord
    {
        public HmDimStyle(string i_name) : base(i_name) { }

        /// <summary>
        /// Dimalt switches alternate units on, and the other AltUnit values only matter when it is
        /// true.
        /// </summary>
        public bool AltUnit_Dimalt { get; set; }

        public int AltUnit_Dimaltd { get; set; }

        public double AltUnit_Dimaltf { get; set; }

        public double AltUnit_Dimaltrnd { get; set; }

        public int AltUnit_Dimaltu { get; set; }

        public int AltUnit_Dimaltz { get; set; }

        public string AltUnit_Dimapost { get; set; }

        public double Arrow_Dimasz { get; set; }

        /// <summary>
        /// Dimblk1s and Dimblk2s name the first and second arrowheads and apply when Arrow_Dimsah
        /// is true; otherwise Dimblks serves both ends.
        /// </summary>
        public string Arrow_Dimblk1s { get; set; }

        public string Arrow_Dimblk2s { get; set; }

        public string Arrow_Dimblks { get; set; }

        public bool Arrow_Dimsah { get; set; }

        public double Arrow_Dimtsz { get; set; }

        public short DimLine_Dimclrd { get; set; }

        public double DimLine_Dimdle { get; set; }

        public double DimLine_Dimdli { get; set; }

        public string DimLine_Dimltype { get; set; }

        public LineWeight DimLine_Dimlwd { get; set; }

        /// <summary>
        /// Dimsd1 and Dimsd2 suppress the first and second dimension-line halves, and ExLine_Dimse1
        /// and ExLine_Dimse2 do the same for extension lines.
        /// </summary>
        public bool DimLine_Dimsd1 { get; set; }

        public bool DimLine_Dimsd2 { get; set; }

        public short ExLine_Dimclre { get; set; }

        public double ExLine_Dimexe { get; set; }

        public double ExLine_Dimexo { get; set; }

        public double ExLine_Dimfxlen { get; set; }

        /// <summary>
        /// Switches the fixed extension-line length held in ExLine_Dimfxlen on or off.
        /// </summary>
        public bool ExLine_DimfxlenOn { get; set; }

        public string ExLine_Dimltex1 { get; set; }

        public string ExLine_Dimltex2 { get; set; }

        public LineWeight ExLine_Dimlwe { get; set; }

        public bool ExLine_Dimse1 { get; set; }

        public bool ExLine_Dimse2 { get; set; }

        public int Fit_Dimatfit { get; set; }

        /// <summary>
        /// The overall scale applied to sizes such as Arrow_Dimasz and Text_Dimtxt starts at 0
        /// here, not 1.
        /// </summary>
        public double Fit_Dimscale { get; set; }

        public bool Fit_Dimsoxd { get; set; }

        public bool Fit_Dimtix { get; set; }

        public int Fit_Dimtmove { get; set; }

        public bool Fit_Dimtofl { get; set; }

        public bool Fit_Dimupt { get; set; }

        public int PrimUnits_Dimadec { get; set; }

        public int PrimUnits_Dimaunit { get; set; }

        public int PrimUnits_Dimazin { get; set; }

        public int PrimUnits_Dimdec { get; set; }

        /// <summary>
        /// The decimal separator is a single char and stays '\0' until assigned.
        /// </summary>
        public char PrimUnits_Dimdsep { get; set; }

        public int PrimUnits_Dimfrac { get; set; }

        public double PrimUnits_Dimlfac { get; set; }

        public int PrimUnits_Dimlunit { get; set; }

        public string PrimUnits_Dimpost { get; set; }

        public double PrimUnits_Dimrnd { get; set; }

        public int PrimUnits_Dimzin { get; set; }

        public int Symbol_Dimarcsym { get; set; }

        public double Symbol_Dimcen { get; set; }

        public double Symbol_Dimjogang { get; set; }

        public short Text_Dimclrt { get; set; }

        public double Text_Dimgap { get; set; }

        public int Text_Dimjust { get; set; }

        public int Text_Dimtad { get; set; }

        public double Text_Dimtfac { get; set; }

        public int Text_Dimtfill { get; set; }

        public short Text_Dimtfillclr { get; set; }

        public bool Text_Dimtih { get; set; }

        public bool Text_Dimtoh { get; set; }

        public double Text_Dimtvp { get; set; }

        public string Text_Dimtxsty { get; set; }

        public double Text_Dimtxt { get; set; }

        /// <summary>
        /// Dimtol shows plus/minus tolerances and Dimlim shows limits, both built from Dimtp as the
        /// upper and Dimtm as the lower deviation.
        /// </summary>
        public int Tolerance_Dimalttd { get; set; }

        public int Tolerance_Dimalttz { get; set; }

        public bool Tolerance_Dimlim { get; set; }

        public int Tolerance_Dimtdec { get; set; }

        public double Tolerance_Dimtm { get; set; }

        public bool Tolerance_Dimtol { get; set; }

        public int Tolerance_Dimtolj { get; set; }

        public double Tolerance_Dimtp { get; set; }

        public int Tolerance_Dimtzin { get; set; }
    }
}
