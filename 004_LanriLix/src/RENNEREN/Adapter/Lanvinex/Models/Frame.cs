/*
 * Mirrors the title-block attributes of one drawing frame block reference as a set of TeighaModel
 * values that can be XML-serialized, edited, written back to a Teigha database or reverted. Load
 * picks the OrderInfo layout the block follows, unless the caller passes one. It then reads each
 * attribute by the tag that layout names, and leaves a property null when the block has no such
 * tag. IsTeighaModelChanged scans the models for the Changed flag, and Apply uses that result as a
 * gate before pushing every present model into the database. Revert hands each model its own undo,
 * and the static Extents helper returns the block's 2D bounding box.
 */
using System;
using System.Xml.Serialization;
using RENNEREN.Adapter.Lanvinex.Extensions;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace RENNEREN.Adapter.Lanvinex.Models
{
    /// <summary>
    /// XmlSerializer uses the public parameterless constructor below, which runs Initilize. Any
    /// element missing from the XML therefore leaves that property holding an empty placeholder
    /// model, not null.
    /// </summary>
    [Serializable]
    [XmlRoot("Frame")]
    public class Frame
    {
        #region Fields
        /// <summary>
        /// Constants belong to the type, not to an instance, so no serializer writes them whatever
        /// attributes they carry.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        public const string KeyName = "Frame";

        [NonSerialized]
        [XmlIgnore]
        public const string Seperator = "_";

        [NonSerialized]
        [XmlIgnore]
        public const string LIST_KEY_NAME = "FrameList";
        #endregion


        #region Properties
        /// <summary>
        /// Set from the detected or supplied OrderInfo only after Load has found at least one title
        /// attribute; otherwise it keeps its previous value, which is empty for a fresh Frame.
        /// </summary>
        [XmlElement("OrderName")]
        public string OrderName { get; set; }

        /// <summary>
        /// Each TeighaModel property below is built from the text, handle value and tag of one
        /// attribute. Null means the block's layout had no attribute with that tag, while a fresh
        /// Frame holds an empty placeholder instead.
        /// </summary>
        [XmlElement("MainTitle_Bottom_Model")]
        public TeighaModel? MainTitle_Bottom_Model { get; set; }

        [XmlElement("SubTitle_Bottom_Model")]
        public TeighaModel? SubTitle_Bottom_Model { get; set; }

        [XmlElement("SheetNumber_Model")]
        public TeighaModel? SheetNumber_Model { get; set; }

        /// <summary>
        /// Load never assigns this property, so after loading it still holds what it held before,
        /// the empty placeholder for a fresh Frame. It is still checked, applied and reverted like
        /// the others.
        /// </summary>
        [XmlElement("CALSDwgNumber_Model")]
        public TeighaModel? CALSDwgNumber_Model { get; set; }

        [XmlElement("CALSNo_Model")]
        public TeighaModel? CALSNo_Model { get; set; }

        [XmlElement("PrevDrwNo_Model")]
        public TeighaModel? PrevDrwNo_Model { get; set; }

        [XmlElement("TitleTop_Model")]
        public TeighaModel? TitleTop_Model { get; set; }

        [XmlElement("SubTitleTop_Model")]
        public TeighaModel? SubTitleTop_Model { get; set; }

        [XmlElement("HScale_Model")]
        public TeighaModel? HScale_Model { get; set; }

        [XmlElement("VScale_Model")]
        public TeighaModel? VScale_Model { get; set; }

        [XmlElement("Scale_Model")]
        public TeighaModel? Scale_Model { get; set; }



        [XmlElement("STDName_Model")]
        public TeighaModel? STDName_Model { get; set; }

        [XmlElement("STDVer_Model")]
        public TeighaModel? STDVer_Model { get; set; }

        [XmlElement("CName_Model")]
        public TeighaModel? CName_Model { get; set; }

        [XmlElement("CDName_Model")]
        public TeighaModel? CDName_Model { get; set; }

        [XmlElement("PITitle_Model")]
        public TeighaModel? PITitle_Model { get; set; }

        [XmlElement("DName_Model")]
        public TeighaModel? DName_Model { get; set; }

        [XmlElement("RLName_Model")]
        public TeighaModel? RLName_Model { get; set; }

        [XmlElement("RLClass_Model")]
        public TeighaModel? RLClass_Model { get; set; }

        [XmlElement("CNameBottom_Model")]
        public TeighaModel? CNameBottom_Model { get; set; }

        [XmlElement("CDNameBottom_Model")]
        public TeighaModel? CDNameBottom_Model { get; set; }

        [XmlElement("DSect_Model")]
        public TeighaModel? DSect_Model { get; set; }

        [XmlElement("CSect_Model")]
        public TeighaModel? CSect_Model { get; set; }

        [XmlElement("FIName_Model")]
        public TeighaModel? FIName_Model { get; set; }

        [XmlElement("CClass_Model")]
        public TeighaModel? CClass_Model { get; set; }

        [XmlElement("Stage_Model")]
        public TeighaModel? Stage_Model { get; set; }

        [XmlElement("CSectDegree_Model")]
        public TeighaModel? CSectDegree_Model { get; set; }

        [XmlElement("EIName_Model")]
        public TeighaModel? EIName_Model { get; set; }

        [XmlElement("CIName_Model")]
        public TeighaModel? CIName_Model { get; set; }

        [XmlElement("DComp_Model")]
        public TeighaModel? DComp_Model { get; set; }

        [XmlElement("CComp_Model")]
        public TeighaModel? CComp_Model { get; set; }

        [XmlElement("DSCComp_Model")]
        public TeighaModel? DSCComp_Model { get; set; }

        [XmlElement("CSComp_Model")]
        public TeighaModel? CSComp_Model { get; set; }
        


        [XmlElement("ClassCode_Model")]
        public TeighaModel? ClassCode_Model { get; set; }

        [XmlElement("SysCode_Model")]
        public TeighaModel? SysCode_Model { get; set; }

        [XmlElement("RLSect_Model")]
        public TeighaModel? RLSect_Model { get; set; }

        [XmlElement("LMDST_Model")]
        public TeighaModel? LMDST_Model { get; set; }

        [XmlElement("DDist_Model")]
        public TeighaModel? DDist_Model { get; set; }

        [XmlElement("CDist_Model")]
        public TeighaModel? CDist_Model { get; set; }

        [XmlElement("DirCode_Model")]
        public TeighaModel? DirCode_Model { get; set; }

        [XmlElement("RNum1_Model")]
        public TeighaModel? RNum1_Model { get; set; }

        [XmlElement("RNum2_Model")]
        public TeighaModel? RNum2_Model { get; set; }

        [XmlElement("RNum3_Model")]
        public TeighaModel? RNum3_Model { get; set; }

        [XmlElement("RNum4_Model")]
        public TeighaModel? RNum4_Model { get; set; }

        [XmlElement("RNum5_Model")]
        public TeighaModel? RNum5_Model { get; set; }

        [XmlElement("RDate1_Model")]
        public TeighaModel? RDate1_Model { get; set; }

        [XmlElement("RDate2_Model")]
        public TeighaModel? RDate2_Model { get; set; }

        [XmlElement("RDate3_Model")]
        public TeighaModel? RDate3_Model { get; set; }

        [XmlElement("RDate4_Model")]
        public TeighaModel? RDate4_Model { get; set; }

        [XmlElement("RDate5_Model")]
        public TeighaModel? RDate5_Model { get; set; }

        [XmlElement("RDes1_Model")]
        public TeighaModel? RDes1_Model { get; set; }

        [XmlElement("RDes2_Model")]
        public TeighaModel? RDes2_Model { get; set; }

        [XmlElement("RDes3_Model")]
        public TeighaModel? RDes3_Model { get; set; }

        [XmlElement("RDes4_Model")]
        public TeighaModel? RDes4_Model { get; set; }

        [XmlElement("RDes5_Model")]
        public TeighaModel? RDes5_Model { get; set; }

        [XmlElement("RDGN1_Model")]
        public TeighaModel? RDGN1_Model { get; set; }

        [XmlElement("RDGN2_Model")]
        public TeighaModel? RDGN2_Model { get; set; }

        [XmlElement("RDGN3_Model")]
        public TeighaModel? RDGN3_Model { get; set; }

        [XmlElement("RDGN4_Model")]
        public TeighaModel? RDGN4_Model { get; set; }

        [XmlElement("RDGN5_Model")]
        public TeighaModel? RDGN5_Model { get; set; }

        [XmlElement("RCHK1_Model")]
        public TeighaModel? RCHK1_Model { get; set; }

        [XmlElement("RCHK2_Model")]
        public TeighaModel? RCHK2_Model { get; set; }

        [XmlElement("RCHK3_Model")]
        public TeighaModel? RCHK3_Model { get; set; }

        [XmlElement("RCHK4_Model")]
        public TeighaModel? RCHK4_Model { get; set; }

        [XmlElement("RCHK5_Model")]
        public TeighaModel? RCHK5_Model { get; set; }

        [XmlElement("RAPP1_Model")]
        public TeighaModel? RAPP1_Model { get; set; }

        [XmlElement("RAPP2_Model")]
        public TeighaModel? RAPP2_Model { get; set; }

        [XmlElement("RAPP3_Model")]
        public TeighaModel? RAPP3_Model { get; set; }

        [XmlElement("RAPP4_Model")]
        public TeighaModel? RAPP4_Model { get; set; }

        [XmlElement("RAPP5_Model")]
        public TeighaModel? RAPP5_Model { get; set; }

        /// <summary>
        /// Like CALSDwgNumber_Model, Load never assigns this property, so it keeps its placeholder
        /// or earlier value while still taking part in the change check, Apply and Revert.
        /// </summary>
        [XmlElement("Remark_Model")]
        public TeighaModel? Remark_Model { get; set; }

        /// <summary>
        /// Built from the block reference's own name and handle rather than from an attribute.
        /// Initilize leaves it null, and the change check, Apply and Revert all skip it.
        /// </summary>
        [XmlElement("Frame_Handle")]
        public TeighaModel? Frame_Handle { get; set; }

        /// <summary>
        /// Has no XmlElement attribute, but as a public read-write property XmlSerializer still
        /// writes it under its own name.
        /// </summary>
        public ulong CopiesCount { get; set; }

        /// <summary>
        /// Returns on the first model whose Flag includes ChangedStatus.Changed, and counts null
        /// models as unchanged. Frame_Handle is not scanned. Apply is gated on this property, so a
        /// model added to the class must also be added here, or its edits alone will never make
        /// Apply run.
        /// </summary>
        public bool IsTeighaModelChanged
        {
            get
            {
                // HasFlag tests whether every bit of Changed is set in Flag, so a Flag that
                // combines Changed with other statuses still counts as changed.
                if (MainTitle_Bottom_Model is not null && MainTitle_Bottom_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (SubTitle_Bottom_Model is not null && SubTitle_Bottom_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (SheetNumber_Model is not null && SheetNumber_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (CALSDwgNumber_Model is not null && CALSDwgNumber_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (CALSNo_Model is not null && CALSNo_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                // Remark_Model is checked sixth, not in declaration order. The order only decides
                // which check returns first, never the final result.
                if (Remark_Model is not null && Remark_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (PrevDrwNo_Model is not null && PrevDrwNo_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (TitleTop_Model is not null && TitleTop_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (SubTitleTop_Model is not null && SubTitleTop_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (HScale_Model is not null && HScale_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (VScale_Model is not null && VScale_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (Scale_Model is not null && Scale_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (STDName_Model is not null && STDName_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (STDVer_Model is not null && STDVer_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (CName_Model is not null && CName_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (CDName_Model is not null && CDName_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (PITitle_Model is not null && PITitle_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (DName_Model is not null && DName_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RLName_Model is not null && RLName_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RLClass_Model is not null && RLClass_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (CNameBottom_Model is not null && CNameBottom_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (CDNameBottom_Model is not null && CDNameBottom_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (DSect_Model is not null && DSect_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (CSect_Model is not null && CSect_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (FIName_Model is not null && FIName_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (CClass_Model is not null && CClass_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (Stage_Model is not null && Stage_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (CSectDegree_Model is not null && CSectDegree_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (EIName_Model is not null && EIName_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (CIName_Model is not null && CIName_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (DComp_Model is not null && DComp_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (CComp_Model is not null && CComp_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (DSCComp_Model is not null && DSCComp_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (CSComp_Model is not null && CSComp_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (ClassCode_Model is not null && ClassCode_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (SysCode_Model is not null && SysCode_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RLSect_Model is not null && RLSect_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (LMDST_Model is not null && LMDST_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (DDist_Model is not null && DDist_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (CDist_Model is not null && CDist_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (DirCode_Model is not null && DirCode_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RNum1_Model is not null && RNum1_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RNum2_Model is not null && RNum2_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RNum3_Model is not null && RNum3_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RNum4_Model is not null && RNum4_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RNum5_Model is not null && RNum5_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RDate1_Model is not null && RDate1_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RDate2_Model is not null && RDate2_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RDate3_Model is not null && RDate3_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RDate4_Model is not null && RDate4_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RDate5_Model is not null && RDate5_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RDes1_Model is not null && RDes1_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RDes2_Model is not null && RDes2_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RDes3_Model is not null && RDes3_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RDes4_Model is not null && RDes4_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RDes5_Model is not null && RDes5_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RDGN1_Model is not null && RDGN1_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RDGN2_Model is not null && RDGN2_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RDGN3_Model is not null && RDGN3_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RDGN4_Model is not null && RDGN4_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RDGN5_Model is not null && RDGN5_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RCHK1_Model is not null && RCHK1_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RCHK2_Model is not null && RCHK2_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RCHK3_Model is not null && RCHK3_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RCHK4_Model is not null && RCHK4_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RCHK5_Model is not null && RCHK5_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RAPP1_Model is not null && RAPP1_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RAPP2_Model is not null && RAPP2_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RAPP3_Model is not null && RAPP3_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RAPP4_Model is not null && RAPP4_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;
                if (RAPP5_Model is not null && RAPP5_Model.Flag.HasFlag(ChangedStatus.Changed)) return true;

                // Reached only when no non-null model carries the Changed flag, which includes the
                // case where every model is null.
                return false;
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Runs Initilize so every attribute model starts as a non-null empty placeholder; Load
        /// later replaces them with null where a tag is missing.
        /// </summary>
        public Frame()
        {
            Initilize();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns true only when a layout is known, the block table record id is not null, and the
        /// main-title-bottom or title-top attribute exists. On false, properties may already be
        /// partly overwritten, because they are assigned in place and any exception is swallowed.
        /// orderInfo is passed by ref, so a layout detected here is handed back to the caller, even
        /// when a later check fails. The caller can reuse it to skip detection.
        /// </summary>
        public bool Load(BlockReference blockReference, ref OrderInfo? orderInfo)
        {
            try
            {
                // Detection runs only when the caller has no layout yet; a supplied orderInfo is
                // used as is, and no tag probing is done.
                if (orderInfo is null)
                {
                    // Layouts are probed in the order OrderInfo.Default.Values enumerates them.
                    // Every match overwrites orderInfo, so the last matching layout wins unless an
                    // EX match also has its HScale tag, which stops the loop. Example: if A then B
                    // both match and neither is EX, orderInfo ends as B. If A is EX and has an
                    // HScale attribute, it ends as A.
                    foreach (OrderInfo item in OrderInfo.Default.Values)
                    {
                        // The four title tags are tried in a fixed order: main-title-bottom,
                        // title-top, sub-title-bottom, then sub-title-top. Only whether one exists
                        // matters here; the values are read again after detection.
                        var attributeReference = blockReference.GetAttributeReference(item.MainTitleBottomTag);
                        if (attributeReference is null)
                        {
                            attributeReference = blockReference.GetAttributeReference(item.TitleTopTag);
                        }
                        if (attributeReference is null)
                        {
                            attributeReference = blockReference.GetAttributeReference(item.SubTitleBottomTag);
                        }
                        if (attributeReference is null)
                        {
                            attributeReference = blockReference.GetAttributeReference(item.SubTitleTopTag);
                        }

                        if (attributeReference is not null)
                        {
                            // orderInfo is set on any match before the EX test, and the probe
                            // reference is disposed at once because only its presence was needed.
                            orderInfo = item;
                            attributeReference.Dispose();

                            // An EX match stops the search only once its HScale tag is also found.
                            // An EX match without that tag leaves orderInfo set but keeps looking,
                            // so a later match can replace it.
                            if (item.OrderTag == "EX")
                            {
                                attributeReference = blockReference.GetAttributeReference(item.HScaleTag);
                                if (attributeReference is not null)
                                {
                                    // Disposed before leaving the loop, just as each other probe
                                    // reference is disposed once its presence is known.
                                    attributeReference.Dispose();
                                    break;
                                }
                            }
                        }
                    }

                    // No default layout had any of its four title tags, so the block is not read
                    // as a frame, and no property has been assigned yet.
                    if (orderInfo is null)
                    {
                        return false;
                    }
                }

                // A block reference whose block table record id is null is rejected; an orderInfo
                // detected above has still been handed back through ref.
                if (blockReference.BlockTableRecord.IsNull)
                {
                    return false;
                }
                
                // Assigned before the title check below, so a false result from that check still
                // leaves Frame_Handle, MainTitle_Bottom_Model and TitleTop_Model overwritten.
                Frame_Handle = new TeighaModel(blockReference.Name, blockReference.Handle.Value);
                // These two titles decide whether the block counts as a frame; finding either one
                // is enough.
                MainTitle_Bottom_Model = GetAttributeFromTeigha(blockReference, orderInfo.MainTitleBottomTag);
                TitleTop_Model = GetAttributeFromTeigha(blockReference, orderInfo.TitleTopTag);
                if (MainTitle_Bottom_Model is null && TitleTop_Model is null)
                {
                    return false;
                }

                // From here each listed model is replaced by its lookup result, so a tag missing
                // from this block turns a placeholder into null.
                OrderName = orderInfo.OrderName;
                // The remaining tags are optional: a missing one yields null and never makes the
                // load fail.
                SubTitle_Bottom_Model = GetAttributeFromTeigha(blockReference, orderInfo.SubTitleBottomTag);
                SheetNumber_Model = GetAttributeFromTeigha(blockReference, orderInfo.SheetNumberTag);
                CALSNo_Model = GetAttributeFromTeigha(blockReference, orderInfo.CalsTag);
                PrevDrwNo_Model = GetAttributeFromTeigha(blockReference, orderInfo.PrevDrwNoTag);
                SubTitleTop_Model = GetAttributeFromTeigha(blockReference, orderInfo.SubTitleTopTag);
                HScale_Model = GetAttributeFromTeigha(blockReference, orderInfo.HScaleTag);
                VScale_Model = GetAttributeFromTeigha(blockReference, orderInfo.VScaleTag);
                Scale_Model = GetAttributeFromTeigha(blockReference, orderInfo.ScaleTag);
                STDName_Model = GetAttributeFromTeigha(blockReference, orderInfo.STDNameTag);
                STDVer_Model = GetAttributeFromTeigha(blockReference, orderInfo.STDVerTag);
                CName_Model = GetAttributeFromTeigha(blockReference, orderInfo.CNameTag);
                CDName_Model = GetAttributeFromTeigha(blockReference, orderInfo.CDNameTag);
                PITitle_Model = GetAttributeFromTeigha(blockReference, orderInfo.PITitleTag);
                DName_Model = GetAttributeFromTeigha(blockReference, orderInfo.DNameTag);
                RLName_Model = GetAttributeFromTeigha(blockReference, orderInfo.RLNameTag);
                RLClass_Model = GetAttributeFromTeigha(blockReference, orderInfo.RLClassTag);
                CNameBottom_Model = GetAttributeFromTeigha(blockReference, orderInfo.CNameBottomTag);
                CDNameBottom_Model = GetAttributeFromTeigha(blockReference, orderInfo.CDNameBottomTag);
                DSect_Model = GetAttributeFromTeigha(blockReference, orderInfo.DSectTag);
                CSect_Model = GetAttributeFromTeigha(blockReference, orderInfo.CSectTag);
                FIName_Model = GetAttributeFromTeigha(blockReference, orderInfo.FINameTag);
                CClass_Model = GetAttributeFromTeigha(blockReference, orderInfo.CClassTag);
                Stage_Model = GetAttributeFromTeigha(blockReference, orderInfo.StageTag);
                CSectDegree_Model = GetAttributeFromTeigha(blockReference, orderInfo.CSectDegreeTag);
                EIName_Model = GetAttributeFromTeigha(blockReference, orderInfo.EINameTag);
                CIName_Model = GetAttributeFromTeigha(blockReference, orderInfo.CINameTag);
                DComp_Model = GetAttributeFromTeigha(blockReference, orderInfo.DCompTag);
                CComp_Model = GetAttributeFromTeigha(blockReference, orderInfo.CCompTag);
                DSCComp_Model = GetAttributeFromTeigha(blockReference, orderInfo.DSCCompTag);
                CSComp_Model = GetAttributeFromTeigha(blockReference, orderInfo.CSCompTag);
                ClassCode_Model = GetAttributeFromTeigha(blockReference, orderInfo.ClassCodeTag);
                SysCode_Model = GetAttributeFromTeigha(blockReference, orderInfo.SysCodeTag);
                RLSect_Model = GetAttributeFromTeigha(blockReference, orderInfo.RLSectTag);
                LMDST_Model = GetAttributeFromTeigha(blockReference, orderInfo.LMDSTTag);
                DDist_Model = GetAttributeFromTeigha(blockReference, orderInfo.DDistTag);
                CDist_Model = GetAttributeFromTeigha(blockReference, orderInfo.CDistTag);
                DirCode_Model = GetAttributeFromTeigha(blockReference, orderInfo.DirCodeTag);
                RNum1_Model = GetAttributeFromTeigha(blockReference, orderInfo.RNum1Tag);
                RNum2_Model = GetAttributeFromTeigha(blockReference, orderInfo.RNum2Tag);
                RNum3_Model = GetAttributeFromTeigha(blockReference, orderInfo.RNum3Tag);
                RNum4_Model = GetAttributeFromTeigha(blockReference, orderInfo.RNum4Tag);
                RNum5_Model = GetAttributeFromTeigha(blockReference, orderInfo.RNum5Tag);
                RDate1_Model = GetAttributeFromTeigha(blockReference, orderInfo.RDate1Tag);
                RDate2_Model = GetAttributeFromTeigha(blockReference, orderInfo.RDate2Tag);
                RDate3_Model = GetAttributeFromTeigha(blockReference, orderInfo.RDate3Tag);
                RDate4_Model = GetAttributeFromTeigha(blockReference, orderInfo.RDate4Tag);
                RDate5_Model = GetAttributeFromTeigha(blockReference, orderInfo.RDate5Tag);
                RDes1_Model = GetAttributeFromTeigha(blockReference, orderInfo.RDes1Tag);
                RDes2_Model = GetAttributeFromTeigha(blockReference, orderInfo.RDes2Tag);
                RDes3_Model = GetAttributeFromTeigha(blockReference, orderInfo.RDes3Tag);
                RDes4_Model = GetAttributeFromTeigha(blockReference, orderInfo.RDes4Tag);
                RDes5_Model = GetAttributeFromTeigha(blockReference, orderInfo.RDes5Tag);
                RDGN1_Model = GetAttributeFromTeigha(blockReference, orderInfo.RDGN1Tag);
                RDGN2_Model = GetAttributeFromTeigha(blockReference, orderInfo.RDGN2Tag);
                RDGN3_Model = GetAttributeFromTeigha(blockReference, orderInfo.RDGN3Tag);
                RDGN4_Model = GetAttributeFromTeigha(blockReference, orderInfo.RDGN4Tag);
                RDGN5_Model = GetAttributeFromTeigha(blockReference, orderInfo.RDGN5Tag);
                RCHK1_Model = GetAttributeFromTeigha(blockReference, orderInfo.RCHK1Tag);
                RCHK2_Model = GetAttributeFromTeigha(blockReference, orderInfo.RCHK2Tag);
                RCHK3_Model = GetAttributeFromTeigha(blockReference, orderInfo.RCHK3Tag);
                RCHK4_Model = GetAttributeFromTeigha(blockReference, orderInfo.RCHK4Tag);
                RCHK5_Model = GetAttributeFromTeigha(blockReference, orderInfo.RCHK5Tag);
                RAPP1_Model = GetAttributeFromTeigha(blockReference, orderInfo.RAPP1Tag);
                RAPP2_Model = GetAttributeFromTeigha(blockReference, orderInfo.RAPP2Tag);
                RAPP3_Model = GetAttributeFromTeigha(blockReference, orderInfo.RAPP3Tag);
                RAPP4_Model = GetAttributeFromTeigha(blockReference, orderInfo.RAPP4Tag);
                RAPP5_Model = GetAttributeFromTeigha(blockReference, orderInfo.RAPP5Tag);

                // Reaching this point means every lookup ran; any model after the two titles may
                // be null.
                return true;
            }
            catch
            {
                // Any exception from the attribute lookups or handle access ends in false and
                // leaves the properties assigned before it in place.
                return false;
            }
        }

        /// <summary>
        /// Static and independent of any Frame's state. Returns null for a null reference;
        /// otherwise it returns the block's best-fit geometric extents reduced to 2D.
        /// </summary>
        public static BoundBlock2d? Extents(BlockReference i_blockReference)
        {
            if (i_blockReference is null)
            {
                return null;
            }

            // The 3D box comes from the block's geometry; unlike in Load, no exception raised here
            // is caught.
            var extents = i_blockReference.GeometryExtentsBestFit();
            // Both corners are converted against the same default-constructed plane, so min and
            // max stay in one 2D coordinate system.
            PlanarEntity planarEntity = new BoundedPlane();
            var minPoint2d = extents.MinPoint.Convert2d(planarEntity);
            var maxPoint2d = extents.MaxPoint.Convert2d(planarEntity);
            // The 2D corners come straight from the 3D min and max points, with no reordering.
            return new BoundBlock2d(minPoint2d, maxPoint2d);
        }

        /// <summary>
        /// Returns false and writes nothing unless at least one model is flagged Changed. Otherwise
        /// it calls Apply on every non-null model, changed or not, in the same order as the change
        /// check, and returns true. What each model writes is decided inside TeighaModel.Apply.
        /// </summary>
        public bool Apply(Database i_database)
        {
            // The gate is for the whole frame, so a single edited field causes all present models
            // to be pushed.
            if (!IsTeighaModelChanged)
            {
                return false;
            }

            // The null-conditional call skips models whose tag was missing from the block.
            // Frame_Handle is never applied.
            MainTitle_Bottom_Model?.Apply(i_database);
            SubTitle_Bottom_Model?.Apply(i_database);
            SheetNumber_Model?.Apply(i_database);
            CALSDwgNumber_Model?.Apply(i_database);
            CALSNo_Model?.Apply(i_database);
            Remark_Model?.Apply(i_database);
            PrevDrwNo_Model?.Apply(i_database);
            TitleTop_Model?.Apply(i_database);
            SubTitleTop_Model?.Apply(i_database);
            HScale_Model?.Apply(i_database);
            VScale_Model?.Apply(i_database);
            Scale_Model?.Apply(i_database);
            STDName_Model?.Apply(i_database);
            STDVer_Model?.Apply(i_database);
            CName_Model?.Apply(i_database);
            CDName_Model?.Apply(i_database);
            PITitle_Model?.Apply(i_database);
            DName_Model?.Apply(i_database);
            RLName_Model?.Apply(i_database);
            RLClass_Model?.Apply(i_database);
            CNameBottom_Model?.Apply(i_database);
            CDNameBottom_Model?.Apply(i_database);
            DSect_Model?.Apply(i_database);
            CSect_Model?.Apply(i_database);
            FIName_Model?.Apply(i_database);
            CClass_Model?.Apply(i_database);
            Stage_Model?.Apply(i_database);
            CSectDegree_Model?.Apply(i_database);
            EIName_Model?.Apply(i_database);
            CIName_Model?.Apply(i_database);
            DComp_Model?.Apply(i_database);
            CComp_Model?.Apply(i_database);
            DSCComp_Model?.Apply(i_database);
            CSComp_Model?.Apply(i_database);
            ClassCode_Model?.Apply(i_database);
            SysCode_Model?.Apply(i_database);
            RLSect_Model?.Apply(i_database);
            LMDST_Model?.Apply(i_database);
            DDist_Model?.Apply(i_database);
            CDist_Model?.Apply(i_database);
            DirCode_Model?.Apply(i_database);
            RNum1_Model?.Apply(i_database);
            RNum2_Model?.Apply(i_database);
            RNum3_Model?.Apply(i_database);
            RNum4_Model?.Apply(i_database);
            RNum5_Model?.Apply(i_database);
            RDate1_Model?.Apply(i_database);
            RDate2_Model?.Apply(i_database);
            RDate3_Model?.Apply(i_database);
            RDate4_Model?.Apply(i_database);
            RDate5_Model?.Apply(i_database);
            RDes1_Model?.Apply(i_database);
            RDes2_Model?.Apply(i_database);
            RDes3_Model?.Apply(i_database);
            RDes4_Model?.Apply(i_database);
            RDes5_Model?.Apply(i_database);
            RDGN1_Model?.Apply(i_database);
            RDGN2_Model?.Apply(i_database);
            RDGN3_Model?.Apply(i_database);
            RDGN4_Model?.Apply(i_database);
            RDGN5_Model?.Apply(i_database);
            RCHK1_Model?.Apply(i_database);
            RCHK2_Model?.Apply(i_database);
            RCHK3_Model?.Apply(i_database);
            RCHK4_Model?.Apply(i_database);
            RCHK5_Model?.Apply(i_database);
            RAPP1_Model?.Apply(i_database);
            RAPP2_Model?.Apply(i_database);
            RAPP3_Model?.Apply(i_database);
            RAPP4_Model?.Apply(i_database);
            RAPP5_Model?.Apply(i_database);


            // True means the models were pushed. An exception from any model's Apply is not caught
            // here and reaches the caller, and models earlier in the list have already been
            // applied.
            return true;
        }

        /// <summary>
        /// Hands each non-null model its own Revert, in the same order as Apply, and skips
        /// Frame_Handle. No change check runs first, so it runs even when nothing is flagged. What
        /// a model reverts to is decided inside TeighaModel.
        /// </summary>
        public void Revert()
        {
            MainTitle_Bottom_Model?.Revert();
            SubTitle_Bottom_Model?.Revert();
            SheetNumber_Model?.Revert();
            CALSDwgNumber_Model?.Revert();
            CALSNo_Model?.Revert();
            Remark_Model?.Revert();
            PrevDrwNo_Model?.Revert();
            TitleTop_Model?.Revert();
            SubTitleTop_Model?.Revert();
            HScale_Model?.Revert();
            VScale_Model?.Revert();
            Scale_Model?.Revert();
            STDName_Model?.Revert();
            STDVer_Model?.Revert();
            CName_Model?.Revert();
            CDName_Model?.Revert();
            PITitle_Model?.Revert();
            DName_Model?.Revert();
            RLName_Model?.Revert();
            RLClass_Model?.Revert();
            CNameBottom_Model?.Revert();
            CDNameBottom_Model?.Revert();
            DSect_Model?.Revert();
            CSect_Model?.Revert();
            FIName_Model?.Revert();
            CClass_Model?.Revert();
            Stage_Model?.Revert();
            CSectDegree_Model?.Revert();
            EIName_Model?.Revert();
            CIName_Model?.Revert();
            DComp_Model?.Revert();
            CComp_Model?.Revert();
            DSCComp_Model?.Revert();
            CSComp_Model?.Revert();
            ClassCode_Model?.Revert();
            SysCode_Model?.Revert();
            RLSect_Model?.Revert();
            LMDST_Model?.Revert();
            DDist_Model?.Revert();
            CDist_Model?.Revert();
            DirCode_Model?.Revert();
            RNum1_Model?.Revert();
            RNum2_Model?.Revert();
            RNum3_Model?.Revert();
            RNum4_Model?.Revert();
            RNum5_Model?.Revert();
            RDate1_Model?.Revert();
            RDate2_Model?.Revert();
            RDate3_Model?.Revert();
            RDate4_Model?.Revert();
            RDate5_Model?.Revert();
            RDes1_Model?.Revert();
            RDes2_Model?.Revert();
            RDes3_Model?.Revert();
            RDes4_Model?.Revert();
            RDes5_Model?.Revert();
            RDGN1_Model?.Revert();
            RDGN2_Model?.Revert();
            RDGN3_Model?.Revert();
            RDGN4_Model?.Revert();
            RDGN5_Model?.Revert();
            RCHK1_Model?.Revert();
            RCHK2_Model?.Revert();
            RCHK3_Model?.Revert();
            RCHK4_Model?.Revert();
            RCHK5_Model?.Revert();
            RAPP1_Model?.Revert();
            RAPP2_Model?.Revert();
            RAPP3_Model?.Revert();
            RAPP4_Model?.Revert();
            RAPP5_Model?.Revert();
        }

        /// <summary>
        /// Gives every attribute model except Frame_Handle a fresh empty placeholder with handle 0
        /// and ChangedStatus.None. A new or XML-deserialized Frame therefore reports no change
        /// until a model is flagged. Each property gets its own instance, so editing one
        /// placeholder never affects another.
        /// </summary>
        private void Initilize()
        {
            // Empty rather than null, so a Frame that never loads still has a name string.
            OrderName = string.Empty;
            MainTitle_Bottom_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            SubTitle_Bottom_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            SheetNumber_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            CALSDwgNumber_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            CALSNo_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            Remark_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            PrevDrwNo_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            TitleTop_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            SubTitleTop_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            HScale_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            VScale_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            Scale_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            STDName_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            STDVer_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            CName_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            CDName_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            PITitle_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            DName_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RLName_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RLClass_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            CNameBottom_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            CDNameBottom_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            DSect_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            CSect_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            FIName_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            CClass_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            Stage_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            CSectDegree_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            EIName_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            CIName_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            DComp_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            CComp_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            DSCComp_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            CSComp_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            ClassCode_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            SysCode_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RLSect_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            LMDST_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            DDist_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            CDist_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            DirCode_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RNum1_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RNum2_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RNum3_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RNum4_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RNum5_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RDate1_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RDate2_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RDate3_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RDate4_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RDate5_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RDes1_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RDes2_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RDes3_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RDes4_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RDes5_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RDGN1_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RDGN2_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RDGN3_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RDGN4_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RDGN5_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RCHK1_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RCHK2_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RCHK3_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RCHK4_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RCHK5_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RAPP1_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RAPP2_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RAPP3_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RAPP4_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            RAPP5_Model = new TeighaModel(string.Empty, 0, flag: ChangedStatus.None);
            // Only reset here; nothing in this class increments it.
            CopiesCount = 0;
        }

        /// <summary>
        /// Looks up one attribute through the GetAttributeReference extension and copies its text,
        /// handle value and tag into a new TeighaModel. The flag is left to that constructor's
        /// default. Returns null when the block has no attribute with that tag. The Frame keeps
        /// only the copied values, never the Teigha object.
        /// </summary>
        private TeighaModel? GetAttributeFromTeigha(BlockReference blockReference, string tag)
        {
            TeighaModel? teigha = null;
            var attributeReference = blockReference.GetAttributeReference(tag);
            if (attributeReference is not null)
            {
                teigha = new TeighaModel(attributeReference.TextString, attributeReference.Handle.Value, attributeReference.Tag);
            }

            // Disposed on every path that obtained a reference, and only after its values have
            // been copied into the model.
            attributeReference?.Dispose();
            return teigha;
        }   

        #endregion
    }
}
