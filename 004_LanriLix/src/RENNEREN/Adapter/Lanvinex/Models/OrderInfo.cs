/*
 * Maps the roles of a drawing's title-block attributes to the attribute tag strings that each
 * client's frame template uses. A static constructor builds one shared, read-only dictionary with
 * three entries, keyed by a code that equals the entry's OrderTag. Each entry sets only the tags
 * its template has, and every other tag stays null, so code that reads a role must expect null.
 * Layout.Load receives one of these and hands it to Frame.Load by reference for every block
 * reference that has attributes, then keeps it on the layout.
 */
namespace RENNEREN.Adapter.Lanvinex.Models
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;

  /// <summary>
  /// Instances are plain property bags with no validation, so a role that a template lacks simply
  /// reads as null rather than failing.
  /// </summary>
  [Serializable]
  public class OrderInfo
  {
    /// <summary>
    /// The wrapper blocks adding or removing keys, but the field itself can be reassigned and each
    /// OrderInfo inside has public setters, so changing a property on an entry changes it for every
    /// reader of this table; looking up an absent key with the indexer throws KeyNotFoundException.
    /// </summary>
    public static ReadOnlyDictionary<string, OrderInfo> Default;

    /// <summary>
    /// Runs once, before the first use of Default or the first OrderInfo is created, so the table
    /// is always filled before any lookup.
    /// </summary>
    static OrderInfo()
    {
      // Keys must be unique; a repeated key in this initializer would throw during type
      // initialization and leave OrderInfo unusable. EX and JH share the same title, sheet number
      // and Cals tags, and differ in scale handling (EX sets separate horizontal and vertical
      // tags, JH sets a single ScaleTag), while MO uses its own DI_, DA_, UD_ and PI_ tags.
      Default = new ReadOnlyDictionary<string, OrderInfo>(new Dictionary<string, OrderInfo>
        {
          {
            "MO", new OrderInfo
              {
                OrderName = "가상발주처A",
                OrderTag = "MO",
                MainTitleBottomTag = "DI_TITLE",
                SubTitleBottomTag = "DI_SUBTITLE",
                SheetNumberTag = "DI_DRWNO",
                CalsTag = "DA_PAGENO",
                TitleTopTag = "UD_TITLE",
                SubTitleTopTag = "UD_SUBTITLE",
                HScaleTag = "DA_HSCALE",
                VScaleTag = "DA_VSCALE",
                STDNameTag = "DA_STDNAME",
                STDVerTag = "DA_STDVER",
                CNameTag = "PI_CNAME",
                CDNameTag = "UD_CDNAME",
                PITitleTag = "PI_TITLE",
                CDNameBottomTag = "PI_CDNAME",
                // supervision
                FINameTag = "FI_NAME",
                CClassTag = "PA_CCLASS",
                StageTag = "PI_STAGE",
                EINameTag = "EI_NAME",
                CINameTag = "CI_NAME",
                RLSectTag = "UD_CDIST",

                // 개정이력
                RNum1Tag = "DC_RNUM1",
                RNum2Tag = "DC_RNUM2",
                RNum3Tag = "DC_RNUM3",
                RNum4Tag = "DC_RNUM4",
                RDate1Tag = "DC_RDATE1",
                RDate2Tag = "DC_RDATE2",
                RDate3Tag = "DC_RDATE3",
                RDate4Tag = "DC_RDATE4",
                RDes1Tag = "DC_RDES1",
                RDes2Tag = "DC_RDES2",
                RDes3Tag = "DC_RDES3",
                RDes4Tag = "DC_RDES4",
                RDGN1Tag = "DC_RDGN1",
                RDGN2Tag = "DC_RDGN2",
                RDGN3Tag = "DC_RDGN3",
                RDGN4Tag = "DC_RDGN4",
                RCHK1Tag = "DC_RCHK1",
                RCHK2Tag = "DC_RCHK2",
                RCHK3Tag = "DC_RCHK3",
                RCHK4Tag = "DC_RCHK4",
                RAPP1Tag = "DC_RAPP1",
                RAPP2Tag = "DC_RAPP2",
                RAPP3Tag = "DC_RAPP3",
                RAPP4Tag = "DC_RAPP4",
              }
          },

          {
            "EX", new OrderInfo
              {
                OrderName = "가상발주처B",
                OrderTag = "EX",
                MainTitleBottomTag = "TD_DNAME_MAIN",
                SubTitleBottomTag = "TD_DNAME_BOT",
                SheetNumberTag = "TD_DWGCODE",
                CalsTag = "TD_DWGNO",
                TitleTopTag = "TB_MTITIL",
                SubTitleTopTag = "TB_STITL",
                HScaleTag = "TD_HSCAL",
                VScaleTag = "TD_VSCAL",
                STDVerTag = "TD_VERSION",
                CNameTag = "TD_CNAME",
                CDNameTag = "TB_CSCOP",
                CNameBottomTag = "TD_CNAME",
                DSectTag = "TD_DSECT",
                CSectTag = "TD_CSECT",
                FINameTag = "TD_DNAME_TOP",
                CClassTag = "TD_FIELD",
                StageTag = "TD_CSTEP",
                // supervision 
                DCompTag = "TD_DCOMP",
                CCompTag = "TD_CCOMP",
                LMDSTTag = "TD_LNDST",
                DDistTag = "TD_DDIST",
                CDistTag = "TD_CDIST",

                // 개정이력
                RNum1Tag = "TR_RNUM1",
                RNum2Tag = "TR_RNUM2",
                RNum3Tag = "TR_RNUM3",
                RNum4Tag = "TR_RNUM4",
                RNum5Tag = "TR_RNUM5",
                RDate1Tag = "TR_RDAT1",
                RDate2Tag = "TR_RDAT2",
                RDate3Tag = "TR_RDAT3",
                RDate4Tag = "TR_RDAT4",
                RDate5Tag = "TR_RDAT5",
                RDes1Tag = "TR_RCON1",
                RDes2Tag = "TR_RCON2",
                RDes3Tag = "TR_RCON3",
                RDes4Tag = "TR_RCON4",
                RDes5Tag = "TR_RCON5",
                RDGN1Tag = "TR_DGN1",
                RDGN2Tag = "TR_DGN2",
                RDGN3Tag = "TR_DGN3",
                RDGN4Tag = "TR_DGN4",
                RDGN5Tag = "TR_DGN5",
                RCHK1Tag = "TR_CHK1",
                RCHK2Tag = "TR_CHK2",
                RCHK3Tag = "TR_CHK3",
                RCHK4Tag = "TR_CHK4",
                RCHK5Tag = "TR_CHK5",
                RAPP1Tag = "TR_APP1",
                RAPP2Tag = "TR_APP2",
                RAPP3Tag = "TR_APP3",
                RAPP4Tag = "TR_APP4",
                RAPP5Tag = "TR_APP5"
              }
          },

          {
            "JH", new OrderInfo
              {
                OrderName = "가상발주처C",
                OrderTag = "JH",
                MainTitleBottomTag = "TD_DNAME_MAIN",
                SubTitleBottomTag = "TD_DNAME_BOT",
                SheetNumberTag = "TD_DWGCODE",
                CalsTag = "TD_DWGNO",
                TitleTopTag = "TB_MTITIL",
                SubTitleTopTag = "TB_STITL",
                PrevDrwNoTag = "TD_DWGCODE_PREV",
                ScaleTag = "SCALE",
                STDVerTag = "TD_VERSION",
                DNameTag = "TD_DNAME",
                RLNameTag = "TD_RLNAME",
                RLClassTag = "TD_RLCLASS",
                CNameBottomTag = "TD_CNAME",
                FINameTag = "TD_DNAME_TOP",
                CClassTag = "TD_FIELD",
                StageTag = "TD_CSTEP",
                CSectDegreeTag = "TD_CSECT",
                // supervision 
                DCompTag = "TD_DCOMP",
                CCompTag = "TD_CCOMP",
                DSCCompTag = "TD_DSCCOMP",
                CSCompTag = "TD_CSCOMP",
                ClassCodeTag = "TD_CLASSCODE",
                SysCodeTag = "TD_SYSCODE",
                RLSectTag = "TD_RLSECT",
                DirCodeTag = "TD_DIRCODE",

                // 개정이력
                RNum1Tag = "TR_RNUM1",
                RNum2Tag = "TR_RNUM2",
                RNum3Tag = "TR_RNUM3",
                RNum4Tag = "TR_RNUM4",
                RDate1Tag = "TR_RDAT1",
                RDate2Tag = "TR_RDAT2",
                RDate3Tag = "TR_RDAT3",
                RDate4Tag = "TR_RDAT4",
                RDes1Tag = "TR_RCON1",
                RDes2Tag = "TR_RCON2",
                RDes3Tag = "TR_RCON3",
                RDes4Tag = "TR_RCON4",
                RDGN1Tag = "TR_DGN1",
                RDGN2Tag = "TR_DGN2",
                RDGN3Tag = "TR_DGN3",
                RDGN4Tag = "TR_DGN4",
                RCHK1Tag = "TR_CHK1",
                RCHK2Tag = "TR_CHK2",
                RCHK3Tag = "TR_CHK3",
                RCHK4Tag = "TR_CHK4",
                RAPP1Tag = "TR_APP1",
                RAPP2Tag = "TR_APP2",
                RAPP3Tag = "TR_APP3",
                RAPP4Tag = "TR_APP4"
              }
          }
        });
    }

    /// <summary>
    /// OrderName is a display name, and OrderTag repeats the dictionary key, so an entry can report
    /// its own key.
    /// </summary>
    public string OrderName { get; set; }
    public string OrderTag { get; set; }

    /// <summary>
    /// These five cover the sheet identity; the first four are set in all three entries, while
    /// PrevDrwNoTag is set only in JH.
    /// </summary>
    public string MainTitleBottomTag { get; set; }
    public string SubTitleBottomTag { get; set; }
    public string SheetNumberTag { get; set; }
    public string CalsTag { get; set; }
    public string PrevDrwNoTag { get; set; }

    /// <summary>
    /// HScaleTag and VScaleTag are set by MO and EX, ScaleTag only by JH, and STDNameTag only by
    /// MO, so a reader must pick whichever scale form is non-null.
    /// </summary>
    public string TitleTopTag { get; set; }
    public string SubTitleTopTag { get; set; }
    public string HScaleTag { get; set; }
    public string VScaleTag { get; set; }
    public string ScaleTag { get; set; }
    public string STDNameTag { get; set; }
    public string STDVerTag { get; set; }

    /// <summary>
    /// One attribute can serve two roles: EX sets both CNameTag and CNameBottomTag to the same tag
    /// string, so both roles read or write the same attribute.
    /// </summary>
    public string CNameTag { get; set; }
    public string CDNameTag { get; set; }
    public string PITitleTag { get; set; }
    public string DNameTag { get; set; }
    public string RLNameTag { get; set; }
    public string RLClassTag { get; set; }
    public string CNameBottomTag { get; set; }
    public string CDNameBottomTag { get; set; }
    public string DSectTag { get; set; }
    public string CSectTag { get; set; }
    public string FINameTag { get; set; }
    public string CClassTag { get; set; }
    public string StageTag { get; set; }
    public string CSectDegreeTag { get; set; }
    public string EINameTag { get; set; }
    public string CINameTag { get; set; }
    public string DCompTag { get; set; }
    public string CCompTag { get; set; }

    /// <summary>
    /// DSCCompTag, CSCompTag and ClassCodeTag are set only in JH.
    /// </summary>
    public string DSCCompTag { get; set; }
    public string CSCompTag { get; set; }
    public string ClassCodeTag { get; set; }

    /// <summary>
    /// SysCodeTag and DirCodeTag come only from JH, and LMDSTTag, DDistTag and CDistTag come only
    /// from EX. RLSectTag is set in MO and JH with different tag strings.
    /// </summary>
    public string SysCodeTag { get; set; }
    public string RLSectTag { get; set; }
    public string LMDSTTag { get; set; }
    public string DDistTag { get; set; }
    public string CDistTag { get; set; }
    public string DirCodeTag { get; set; }

    // 개정이력부: 발주처별 4개 또는 5개
    public string RNum1Tag { get; set; }

    /// <summary>
    /// Revision rows are numbered 1 to 5, and each row has six roles: number, date, description,
    /// DGN, CHK and APP, with the same digit marking the same row across all six groups.
    /// </summary>
    public string RNum2Tag { get; set; }

    public string RNum3Tag { get; set; }

    public string RNum4Tag { get; set; }

    /// <summary>
    /// Row 5 is filled only in EX, so for MO and JH every row-5 tag is null and any loop over five
    /// rows must skip it.
    /// </summary>
    public string RNum5Tag { get; set; }

    /// <summary>
    /// Date tags follow the same row numbering; EX and JH both use the TR_RDAT prefix, and MO uses
    /// DC_RDATE.
    /// </summary>
    public string RDate1Tag { get; set; }

    public string RDate2Tag { get; set; }

    public string RDate3Tag { get; set; }

    public string RDate4Tag { get; set; }

    public string RDate5Tag { get; set; }

    /// <summary>
    /// Description tags: MO uses DC_RDES, while EX and JH use TR_RCON for the same role.
    /// </summary>
    public string RDes1Tag { get; set; }

    public string RDes2Tag { get; set; }

    public string RDes3Tag { get; set; }

    public string RDes4Tag { get; set; }

    public string RDes5Tag { get; set; }

    /// <summary>
    /// DGN tags drop the R in EX and JH (TR_DGN1) but keep it in MO (DC_RDGN1).
    /// </summary>
    public string RDGN1Tag { get; set; }

    public string RDGN2Tag { get; set; }

    public string RDGN3Tag { get; set; }

    public string RDGN4Tag { get; set; }

    public string RDGN5Tag { get; set; }

    /// <summary>
    /// CHK tags follow the same pattern as the DGN tags, row by row.
    /// </summary>
    public string RCHK1Tag { get; set; }

    public string RCHK2Tag { get; set; }

    public string RCHK3Tag { get; set; }

    public string RCHK4Tag { get; set; }

    public string RCHK5Tag { get; set; }

    /// <summary>
    /// APP tags complete each row. The EX entry ends at RAPP5Tag, and the MO and JH entries end at
    /// RAPP4Tag.
    /// </summary>
    public string RAPP1Tag { get; set; }

    public string RAPP2Tag { get; set; }

    public string RAPP3Tag { get; set; }

    public string RAPP4Tag { get; set; }

    public string RAPP5Tag { get; set; }
  }
}
