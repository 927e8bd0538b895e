/*
 * Translates dimension styles between the HmDimStyle property bag and Teigha DimStyleTableRecord
 * objects in a drawing database. Add and Update open the dimension style table in a transaction
 * and pass the record to SetDimStyle. SetDimStyle matches HmDimStyle properties to record
 * properties by the text after the underscore, converting colors, object ids, lineweights and the
 * jog angle along the way. CreateTeighaSymbolTableRecord instead fills a fresh, unattached record
 * field by field through SetIndividualProperties, and it relies on a transaction the caller has
 * already opened. GetItembyName, GetCurrent and GetCurrentDimStyle run the other way: they copy
 * record values into a new HmDimStyle, turning colors into ACI indices and linetype ids into
 * names.
 */
using LanriLix;
using HmGeometry;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Colors;
using Teigha.Runtime;
using Teigha.GraphicsInterface;
using System;
using System.Linq;
using System.Reflection;

namespace LanriLix
{
    /// <summary>
    /// Dimension-style implementation of SymbolTableControl; its overrides receive an
    /// HmSymbolTableRecord and work on it as an HmDimStyle.
    /// </summary>
    internal class DimStyleControl : SymbolTableControl
    {
        /// <summary>
        /// Creates the named style if the table lacks it, or reuses the existing record. It then
        /// overwrites that record first with the database's active dimension settings and then with
        /// the HmDimStyle values. Returns true whenever it completes.
        /// </summary>
        public override bool Add(DravoTo i_document, HmSymbolTableRecord hmTableRecord)
        {


            // The argument has to be an HmDimStyle: the cast yields null otherwise, and its Name
            // is read below.
            HmDimStyle hmDimStyleTableRecord = hmTableRecord as HmDimStyle;

            Database db = i_document.GetDatabase();
            // The undo mark is started before the transaction opens, so every edit below comes
            // after it.
            i_document.StartUndo(false, false);

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                // Opened for write because a new record may be added to the table.
                using (DimStyleTable dimStyleTbl = tr.GetObject(db.DimStyleTableId, OpenMode.ForWrite) as DimStyleTable)
                {
                    DimStyleTableRecord dimStyleTableRecord = null;

                    if (!dimStyleTbl.Has(hmDimStyleTableRecord.Name))
                    {
                        // A new record starts as a clone of the style db.Dimstyle points at, so it
                        // inherits that style's settings before it is renamed.
                        dimStyleTableRecord = tr.GetObject(db.Dimstyle, OpenMode.ForWrite).Clone() as DimStyleTableRecord;
                        dimStyleTableRecord.Name = hmDimStyleTableRecord.Name;
                        // Add returns the new id that SetLabel needs. The label is attached only
                        // for a newly created style, and only when the HmDimStyle carries a
                        // non-empty Label.
                        ObjectId idAddedObject = dimStyleTbl.Add(dimStyleTableRecord);


                        if (!string.IsNullOrEmpty(hmDimStyleTableRecord.Label))
                        {
                            EntityControl.SetLabel(idAddedObject, "Label", hmDimStyleTableRecord.Label);
                        }
                        // Registers the new record with the transaction so it is committed with
                        // it; the existing-record branch needs no such call.
                        tr.AddNewlyCreatedDBObject(dimStyleTableRecord, true);

                    }
                    else
                    {
                        dimStyleTableRecord = tr.GetObject(dimStyleTbl[hmDimStyleTableRecord.Name], OpenMode.ForWrite) as DimStyleTableRecord;
                    }

                    // GetDimstyleData yields a temporary record holding the database's active
                    // dimension settings; the using block disposes it after the copy.
                    using (DimStyleTableRecord activeDimStyleTableRecord = db.GetDimstyleData())
                    {
                        // CopyFrom replaces the settings with the active ones. Any setting the
                        // HmDimStyle leaves null therefore ends up with the active value, not the
                        // cloned or previous one.
                        dimStyleTableRecord.CopyFrom(activeDimStyleTableRecord);
                        // The name is set again after CopyFrom, so the record keeps the requested
                        // name whatever the copy carried over.
                        dimStyleTableRecord.Name = hmDimStyleTableRecord.Name;
                        // SetDimStyle runs last so the HmDimStyle values take precedence over the
                        // copied active settings.
                        SetDimStyle(dimStyleTableRecord, hmDimStyleTableRecord);
                    }
                    tr.Commit();

                }
            }
            return true;

        }

        /// <summary>
        /// Builds a new DimStyleTableRecord from an HmDimStyle without adding it to any table.
        /// Returns null when the argument is not an HmDimStyle or a style of that name already
        /// exists. The table is read through TopTransaction, so a transaction must already be open
        /// on the database of Document.
        /// </summary>
        public override SymbolTableRecord CreateTeighaSymbolTableRecord(HmSymbolTableRecord hmStr)
        {
            HmDimStyle hmDimStyle = hmStr as HmDimStyle;
            if (hmDimStyle == null)
            {
                return null;
            }

            Database db = Document.GetDatabase();

            // Opened for read only and disposed right after the name check; nothing is written to
            // the table here.
            using (DimStyleTable dimStyleTbl = db.TransactionManager.TopTransaction.GetObject(db.DimStyleTableId, OpenMode.ForRead) as DimStyleTable)
            {
                if (dimStyleTbl.Has(hmDimStyle.Name))
                {
                    return null;
                }

            }
            DimStyleTableRecord dimStyleTableRecord = new DimStyleTableRecord();
            // Only the style settings are filled in; the record goes back to the caller
            // unattached.
            SetIndividualProperties(dimStyleTableRecord, hmDimStyle);

            return dimStyleTableRecord;
        }

        /// <summary>
        /// Assigns each listed HmDimStyle value straight to the record without comparing it to the
        /// current value, unlike SetDimStyle. Both arguments are cast without checks, so they must
        /// be a DimStyleTableRecord and an HmDimStyle. Linetypes and the text style are resolved by
        /// name in the database of Document.
        /// </summary>
        private void SetIndividualProperties(SymbolTableRecord str, HmSymbolTableRecord hmSymbolTable)
        {
            DimStyleTableRecord dsTableRecord = str as DimStyleTableRecord;
            HmDimStyle hmDimStyle = hmSymbolTable as HmDimStyle;

            Database db = Document.GetDatabase();

            dsTableRecord.Dimzin = hmDimStyle.PrimUnits_Dimzin;
            dsTableRecord.Dimupt = hmDimStyle.Fit_Dimupt;
            dsTableRecord.Dimtzin = hmDimStyle.Tolerance_Dimtzin;
            dsTableRecord.Dimtxt = hmDimStyle.Text_Dimtxt;
            dsTableRecord.Dimtvp = hmDimStyle.Text_Dimtvp;
            dsTableRecord.Dimtsz = hmDimStyle.Arrow_Dimtsz;
            dsTableRecord.Dimtp = hmDimStyle.Tolerance_Dimtp;
            dsTableRecord.Dimtolj = hmDimStyle.Tolerance_Dimtolj;
            dsTableRecord.Dimtol = hmDimStyle.Tolerance_Dimtol;
            dsTableRecord.Dimtoh = hmDimStyle.Text_Dimtoh;
            dsTableRecord.Dimtofl = hmDimStyle.Fit_Dimtofl;
            dsTableRecord.Dimtmove = hmDimStyle.Fit_Dimtmove;
            dsTableRecord.Dimtm = hmDimStyle.Tolerance_Dimtm;
            dsTableRecord.Dimtix = hmDimStyle.Fit_Dimtix;
            dsTableRecord.Dimtih = hmDimStyle.Text_Dimtih;
            // HmDimStyle stores colors as ACI index numbers; each one is wrapped in a ByAci Color
            // here and for the three colors further down. The reading methods turn them back into
            // numbers with ColorIndex.
            dsTableRecord.Dimtfillclr = Color.FromColorIndex(ColorMethod.ByAci, hmDimStyle.Text_Dimtfillclr);
            dsTableRecord.Dimtfill = hmDimStyle.Text_Dimtfill;
            dsTableRecord.Dimtfac = hmDimStyle.Text_Dimtfac;
            dsTableRecord.Dimtdec = hmDimStyle.Tolerance_Dimtdec;
            dsTableRecord.Dimtad = hmDimStyle.Text_Dimtad;
            dsTableRecord.Dimsoxd = hmDimStyle.Fit_Dimsoxd;
            dsTableRecord.Dimse2 = hmDimStyle.ExLine_Dimse2;
            dsTableRecord.Dimse1 = hmDimStyle.ExLine_Dimse1;
            dsTableRecord.Dimsd2 = hmDimStyle.DimLine_Dimsd2;
            dsTableRecord.Dimsd1 = hmDimStyle.DimLine_Dimsd1;
            dsTableRecord.Dimscale = hmDimStyle.Fit_Dimscale;
            dsTableRecord.Dimrnd = hmDimStyle.PrimUnits_Dimrnd;
            dsTableRecord.Dimpost = hmDimStyle.PrimUnits_Dimpost;
            dsTableRecord.Dimlwe = hmDimStyle.ExLine_Dimlwe;
            dsTableRecord.Dimlwd = hmDimStyle.DimLine_Dimlwd;
            dsTableRecord.Dimlunit = hmDimStyle.PrimUnits_Dimlunit;
            dsTableRecord.Dimlim = hmDimStyle.Tolerance_Dimlim;
            dsTableRecord.Dimlfac = hmDimStyle.PrimUnits_Dimlfac;
            dsTableRecord.Dimjust = hmDimStyle.Text_Dimjust;
            // The jog angle is held in HmDimStyle in the unit RadAng produces when reading; AngRad
            // converts it back before it reaches the record.
            dsTableRecord.Dimjogang = hmDimStyle.Symbol_Dimjogang.AngRad();
            dsTableRecord.Dimgap = hmDimStyle.Text_Dimgap;
            dsTableRecord.DimfxlenOn = hmDimStyle.ExLine_DimfxlenOn;
            dsTableRecord.Dimfxlen = hmDimStyle.ExLine_Dimfxlen;
            dsTableRecord.Dimfrac = hmDimStyle.PrimUnits_Dimfrac;
            dsTableRecord.Dimexo = hmDimStyle.ExLine_Dimexo;
            dsTableRecord.Dimexe = hmDimStyle.ExLine_Dimexe;
            dsTableRecord.Dimdsep = hmDimStyle.PrimUnits_Dimdsep;
            dsTableRecord.Dimdli = hmDimStyle.DimLine_Dimdli;
            dsTableRecord.Dimdle = hmDimStyle.DimLine_Dimdle;
            dsTableRecord.Dimdec = hmDimStyle.PrimUnits_Dimdec;
            dsTableRecord.Dimclrt = Color.FromColorIndex(ColorMethod.ByAci, hmDimStyle.Text_Dimclrt);
            dsTableRecord.Dimclre = Color.FromColorIndex(ColorMethod.ByAci, hmDimStyle.ExLine_Dimclre);
            dsTableRecord.Dimclrd = Color.FromColorIndex(ColorMethod.ByAci, hmDimStyle.DimLine_Dimclrd);

            dsTableRecord.Dimcen = hmDimStyle.Symbol_Dimcen;
            dsTableRecord.Dimsah = hmDimStyle.Arrow_Dimsah;
            // With separate arrow heads, both per-end block names are written along with Dimblks.
            // Otherwise only Dimblks is set and the per-end names keep their current values.
            if (hmDimStyle.Arrow_Dimsah)
            {
                dsTableRecord.Dimblk2s = hmDimStyle.Arrow_Dimblk2s;
                dsTableRecord.Dimblk1s = hmDimStyle.Arrow_Dimblk1s;
                dsTableRecord.Dimblks = hmDimStyle.Arrow_Dimblks;
            }
            else
            {
                dsTableRecord.Dimblks = hmDimStyle.Arrow_Dimblks;
            }

            dsTableRecord.Dimazin = hmDimStyle.PrimUnits_Dimazin;
            dsTableRecord.Dimaunit = hmDimStyle.PrimUnits_Dimaunit;
            dsTableRecord.Dimatfit = hmDimStyle.Fit_Dimatfit;
            dsTableRecord.Dimasz = hmDimStyle.Arrow_Dimasz;
            dsTableRecord.Dimarcsym = hmDimStyle.Symbol_Dimarcsym;
            dsTableRecord.Dimapost = hmDimStyle.AltUnit_Dimapost;
            dsTableRecord.Dimaltz = hmDimStyle.AltUnit_Dimaltz;
            dsTableRecord.Dimaltu = hmDimStyle.AltUnit_Dimaltu;
            dsTableRecord.Dimalttz = hmDimStyle.Tolerance_Dimalttz;
            dsTableRecord.Dimalttd = hmDimStyle.Tolerance_Dimalttd;
            dsTableRecord.Dimaltrnd = hmDimStyle.AltUnit_Dimaltrnd;
            dsTableRecord.Dimaltf = hmDimStyle.AltUnit_Dimaltf;
            dsTableRecord.Dimaltd = hmDimStyle.AltUnit_Dimaltd;
            dsTableRecord.Dimalt = hmDimStyle.AltUnit_Dimalt;
            dsTableRecord.Dimadec = hmDimStyle.PrimUnits_Dimadec;

            // A null name leaves the record's linetype as it is; a non-null name is looked up by
            // LinetypeControl.GetLinetypeId and the resulting id is stored as returned. The same
            // rule applies to the next two linetypes.
            if (hmDimStyle.ExLine_Dimltex1 != null)
            {
                ObjectId lineTypeObjectId = LinetypeControl.GetLinetypeId(db, hmDimStyle.ExLine_Dimltex1);
                dsTableRecord.Dimltex1 = lineTypeObjectId;
            }
            if (hmDimStyle.ExLine_Dimltex2 != null)
            {
                ObjectId lineTypeObjectId2 = LinetypeControl.GetLinetypeId(db, hmDimStyle.ExLine_Dimltex2);
                dsTableRecord.Dimltex2 = lineTypeObjectId2;
            }
            if (hmDimStyle.DimLine_Dimltype != null)
            {
                ObjectId lineTypeObjectId3 = LinetypeControl.GetLinetypeId(db, hmDimStyle.DimLine_Dimltype);
                dsTableRecord.Dimltype = lineTypeObjectId3;
            }

            // The text style follows the same rule, looked up through
            // TextStyleControl.GetTextStyleId.
            if (hmDimStyle.Text_Dimtxsty != null)
            {
                ObjectId textStyleObjectId = TextStyleControl.GetTextStyleId(db, hmDimStyle.Text_Dimtxsty);
                dsTableRecord.Dimtxsty = textStyleObjectId;
            }
        }

        /// <summary>
        /// Looks up a style by table name in its own transaction. On a miss, the transaction is
        /// aborted, false is returned and outItem is left as passed in. On a hit, outItem receives
        /// a new HmDimStyle filled by DimStyleTableRecordToHmDimStyle.
        /// </summary>
        public override bool GetItembyName(DravoTo i_document, string name, ref HmSymbolTableRecord outItem)
        {
            HmDimStyle hmDimStyleTableRecord = null;
            Database db = i_document.GetDatabase();

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                using (DimStyleTable dimStyleTbl = tr.GetObject(db.DimStyleTableId, OpenMode.ForRead) as DimStyleTable)
                {
                    // A missing name aborts the read-only transaction and returns before the table
                    // indexer is used.
                    if (!dimStyleTbl.Has(name))
                    {
                        tr.Abort();
                        return false;
                    }

                    // The record is still open while DimStyleTableRecordToHmDimStyle runs; that
                    // method starts a nested transaction of its own to resolve linetype names.
                    using (DimStyleTableRecord acadDimStyleTableRecord = tr.GetObject(dimStyleTbl[name], OpenMode.ForRead) as DimStyleTableRecord)
                    {
                        hmDimStyleTableRecord = new HmDimStyle(acadDimStyleTableRecord.Name);
                        DimStyleTableRecordToHmDimStyle(acadDimStyleTableRecord, ref hmDimStyleTableRecord);
                    }

                    tr.Commit();
                }
            }

            outItem = hmDimStyleTableRecord;
            return true;
        }

        /// <summary>
        /// Reads the style that db.Dimstyle points at, not the active dimension variables that
        /// GetCurrentDimStyle reads. The record is fetched with ObjectId.GetObject, and no
        /// transaction is started here. outItem is always a newly built HmDimStyle, so the return
        /// value is true whenever the method completes.
        /// </summary>
        public override bool GetCurrent(DravoTo i_document, ref HmSymbolTableRecord outItem)
        {
            Database db = i_document.GetDatabase();
            // Built with an empty name that is replaced by the record's name below.
            HmDimStyle hmDimStyleTableRecord = new HmDimStyle("");
            using (DimStyleTableRecord acadDimStyleTableRecord = db.Dimstyle.GetObject(OpenMode.ForRead) as DimStyleTableRecord)
            {
                hmDimStyleTableRecord.Name = acadDimStyleTableRecord.Name;
                hmDimStyleTableRecord.Handle = acadDimStyleTableRecord.Handle.Value;

                hmDimStyleTableRecord.ExLine_Dimclre = acadDimStyleTableRecord.Dimclre.ColorIndex;
                hmDimStyleTableRecord.ExLine_Dimexo = acadDimStyleTableRecord.Dimexo;
                hmDimStyleTableRecord.ExLine_Dimexe = acadDimStyleTableRecord.Dimexe;
                hmDimStyleTableRecord.ExLine_DimfxlenOn = acadDimStyleTableRecord.DimfxlenOn;
                hmDimStyleTableRecord.ExLine_Dimfxlen = acadDimStyleTableRecord.Dimfxlen;
                hmDimStyleTableRecord.ExLine_Dimse1 = acadDimStyleTableRecord.Dimse1;
                hmDimStyleTableRecord.ExLine_Dimse2 = acadDimStyleTableRecord.Dimse2;
                // A null linetype id becomes an empty string; otherwise the LinetypeTableRecord is
                // opened and its name is copied. The same rule applies to the second extension
                // line and the dimension line.
                hmDimStyleTableRecord.ExLine_Dimltex1 = (acadDimStyleTableRecord.Dimltex1.IsNull) ? ("") : (((Teigha.DatabaseServices.LinetypeTableRecord)acadDimStyleTableRecord.Dimltex1.GetObject(OpenMode.ForRead, false)).Name);
                hmDimStyleTableRecord.ExLine_Dimltex2 = (acadDimStyleTableRecord.Dimltex2.IsNull) ? ("") : (((Teigha.DatabaseServices.LinetypeTableRecord)acadDimStyleTableRecord.Dimltex2.GetObject(OpenMode.ForRead, false)).Name);
                hmDimStyleTableRecord.ExLine_Dimlwe = acadDimStyleTableRecord.Dimlwe;

                hmDimStyleTableRecord.DimLine_Dimclrd = acadDimStyleTableRecord.Dimclrd.ColorIndex;
                hmDimStyleTableRecord.DimLine_Dimdle = acadDimStyleTableRecord.Dimdle;
                hmDimStyleTableRecord.DimLine_Dimdli = acadDimStyleTableRecord.Dimdli;
                hmDimStyleTableRecord.DimLine_Dimltype = (acadDimStyleTableRecord.Dimltype.IsNull) ? ("") : (((Teigha.DatabaseServices.LinetypeTableRecord)acadDimStyleTableRecord.Dimltype.GetObject(OpenMode.ForRead, false)).Name);
                hmDimStyleTableRecord.DimLine_Dimlwd = acadDimStyleTableRecord.Dimlwd;
                hmDimStyleTableRecord.DimLine_Dimsd1 = acadDimStyleTableRecord.Dimsd1;
                hmDimStyleTableRecord.DimLine_Dimsd2 = acadDimStyleTableRecord.Dimsd2;

                hmDimStyleTableRecord.Arrow_Dimasz = acadDimStyleTableRecord.Dimasz;
                // Arrow_Dimtsz is filled only when the arrow name is exactly "_OBLIQUE", and it
                // takes the arrow size. The record's own Dimtsz is not read, so in every other
                // case Arrow_Dimtsz keeps whatever the new HmDimStyle started with.
                if (acadDimStyleTableRecord.Dimblks == "_OBLIQUE")
                {
                    hmDimStyleTableRecord.Arrow_Dimtsz = hmDimStyleTableRecord.Arrow_Dimasz;
                }
                hmDimStyleTableRecord.Arrow_Dimsah = acadDimStyleTableRecord.Dimsah;
                hmDimStyleTableRecord.Arrow_Dimblks = acadDimStyleTableRecord.Dimblks;
                hmDimStyleTableRecord.Arrow_Dimblk1s = acadDimStyleTableRecord.Dimblk1s;
                hmDimStyleTableRecord.Arrow_Dimblk2s = acadDimStyleTableRecord.Dimblk2s;

                hmDimStyleTableRecord.Symbol_Dimarcsym = acadDimStyleTableRecord.Dimarcsym;
                hmDimStyleTableRecord.Symbol_Dimcen = acadDimStyleTableRecord.Dimcen;
                // RadAng converts the record's jog angle into the unit HmDimStyle uses; the
                // writing methods reverse it with AngRad.
                hmDimStyleTableRecord.Symbol_Dimjogang = acadDimStyleTableRecord.Dimjogang.RadAng();

                // Colors are reduced to their ColorIndex, the short value that SetDimStyle later
                // compares against.
                hmDimStyleTableRecord.Text_Dimclrt = acadDimStyleTableRecord.Dimclrt.ColorIndex;
                hmDimStyleTableRecord.Text_Dimtfillclr = acadDimStyleTableRecord.Dimtfillclr.ColorIndex;
                hmDimStyleTableRecord.Text_Dimtxt = acadDimStyleTableRecord.Dimtxt;
                hmDimStyleTableRecord.Text_Dimtfac = acadDimStyleTableRecord.Dimtfac;
                hmDimStyleTableRecord.Text_Dimgap = acadDimStyleTableRecord.Dimgap;
                hmDimStyleTableRecord.Text_Dimtvp = acadDimStyleTableRecord.Dimtvp;
                hmDimStyleTableRecord.Text_Dimtad = acadDimStyleTableRecord.Dimtad;
                hmDimStyleTableRecord.Text_Dimjust = acadDimStyleTableRecord.Dimjust;
                hmDimStyleTableRecord.Text_Dimtih = acadDimStyleTableRecord.Dimtih;
                hmDimStyleTableRecord.Text_Dimtoh = acadDimStyleTableRecord.Dimtoh;

                hmDimStyleTableRecord.Fit_Dimatfit = acadDimStyleTableRecord.Dimatfit;
                hmDimStyleTableRecord.Fit_Dimscale = acadDimStyleTableRecord.Dimscale;
                hmDimStyleTableRecord.Fit_Dimsoxd = acadDimStyleTableRecord.Dimsoxd;
                hmDimStyleTableRecord.Fit_Dimtix = acadDimStyleTableRecord.Dimtix;
                hmDimStyleTableRecord.Fit_Dimtmove = acadDimStyleTableRecord.Dimtmove;
                hmDimStyleTableRecord.Fit_Dimtofl = acadDimStyleTableRecord.Dimtofl;
                hmDimStyleTableRecord.Fit_Dimupt = acadDimStyleTableRecord.Dimupt;

                hmDimStyleTableRecord.PrimUnits_Dimlunit = acadDimStyleTableRecord.Dimlunit;
                hmDimStyleTableRecord.PrimUnits_Dimdec = acadDimStyleTableRecord.Dimdec;
                hmDimStyleTableRecord.PrimUnits_Dimzin = acadDimStyleTableRecord.Dimzin;
                hmDimStyleTableRecord.PrimUnits_Dimdsep = acadDimStyleTableRecord.Dimdsep;
                hmDimStyleTableRecord.PrimUnits_Dimlfac = acadDimStyleTableRecord.Dimlfac;
                hmDimStyleTableRecord.PrimUnits_Dimpost = acadDimStyleTableRecord.Dimpost;
                hmDimStyleTableRecord.PrimUnits_Dimrnd = acadDimStyleTableRecord.Dimrnd;
                hmDimStyleTableRecord.PrimUnits_Dimfrac = acadDimStyleTableRecord.Dimfrac;
                hmDimStyleTableRecord.PrimUnits_Dimaunit = acadDimStyleTableRecord.Dimaunit;
                hmDimStyleTableRecord.PrimUnits_Dimadec = acadDimStyleTableRecord.Dimadec;
                hmDimStyleTableRecord.PrimUnits_Dimazin = acadDimStyleTableRecord.Dimazin;

                hmDimStyleTableRecord.AltUnit_Dimalt = acadDimStyleTableRecord.Dimalt;
                hmDimStyleTableRecord.AltUnit_Dimaltu = acadDimStyleTableRecord.Dimaltu;
                hmDimStyleTableRecord.AltUnit_Dimaltd = acadDimStyleTableRecord.Dimaltd;
                hmDimStyleTableRecord.AltUnit_Dimaltz = acadDimStyleTableRecord.Dimaltz;
                hmDimStyleTableRecord.AltUnit_Dimaltf = acadDimStyleTableRecord.Dimaltf;
                hmDimStyleTableRecord.AltUnit_Dimapost = acadDimStyleTableRecord.Dimapost;
                hmDimStyleTableRecord.AltUnit_Dimaltrnd = acadDimStyleTableRecord.Dimaltrnd;

                hmDimStyleTableRecord.Tolerance_Dimtol = acadDimStyleTableRecord.Dimtol;
                hmDimStyleTableRecord.Tolerance_Dimlim = acadDimStyleTableRecord.Dimlim;
                hmDimStyleTableRecord.Tolerance_Dimtp = acadDimStyleTableRecord.Dimtp;
                hmDimStyleTableRecord.Tolerance_Dimtm = acadDimStyleTableRecord.Dimtm;
                hmDimStyleTableRecord.Tolerance_Dimtdec = acadDimStyleTableRecord.Dimtdec;
                hmDimStyleTableRecord.Tolerance_Dimtolj = acadDimStyleTableRecord.Dimtolj;
                hmDimStyleTableRecord.Tolerance_Dimalttd = acadDimStyleTableRecord.Dimalttd;
                hmDimStyleTableRecord.Tolerance_Dimtzin = acadDimStyleTableRecord.Dimtzin;
                hmDimStyleTableRecord.Tolerance_Dimalttz = acadDimStyleTableRecord.Dimalttz;
            };


            outItem = hmDimStyleTableRecord;
            return outItem != null;
        }

        /// <summary>
        /// Rewrites an existing style from an HmDimStyle. Returns false when the database is null,
        /// when the argument is not an HmDimStyle, or when no style of that name exists, and in
        /// that last case the transaction is aborted. Unlike Add, the active settings are not
        /// copied in first, so settings the HmDimStyle leaves null keep the record's current
        /// values.
        /// </summary>
        public override bool Update(DravoTo i_document, HmSymbolTableRecord hmTableRecord)
        {
            HmDimStyle hmDimStyleTableRecord = hmTableRecord as HmDimStyle;
            Database db = i_document.GetDatabase();

            if (db == null || hmDimStyleTableRecord == null)
            {
                return false;
            }

            // The undo mark is started after the argument checks but before the name lookup.
            i_document.StartUndo(false, false);

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                DimStyleTable dimStyleTbl = tr.GetObject(db.DimStyleTableId, OpenMode.ForWrite) as DimStyleTable;

                if (!dimStyleTbl.Has(hmDimStyleTableRecord.Name))
                {
                    tr.Abort();
                    return false;
                }
                // Has was checked above, so the indexer here only sees names that exist.
                using (DimStyleTableRecord acadDimStyleTableRecord = tr.GetObject(dimStyleTbl[hmDimStyleTableRecord.Name], OpenMode.ForWrite) as DimStyleTableRecord)
                {
                    SetDimStyle(acadDimStyleTableRecord, hmDimStyleTableRecord);
                }

                tr.Commit();
            }

            return true;
        }

        /// <summary>
        /// Copies every listed record value into hDimStyle, including Name and Handle. The ref is
        /// never reassigned, so the object passed in is filled in place. Linetype names are
        /// resolved in a transaction started on the record's own database.
        /// </summary>
        private void DimStyleTableRecordToHmDimStyle(DimStyleTableRecord dimStyleRec, ref HmDimStyle hDimStyle)
        {
            Database db = dimStyleRec.Database;

            hDimStyle.Name = dimStyleRec.Name;
            hDimStyle.Handle = dimStyleRec.Handle.Value;

            hDimStyle.ExLine_Dimclre = dimStyleRec.Dimclre.ColorIndex;
            hDimStyle.ExLine_Dimexo = dimStyleRec.Dimexo;
            hDimStyle.ExLine_Dimexe = dimStyleRec.Dimexe;
            hDimStyle.ExLine_DimfxlenOn = dimStyleRec.DimfxlenOn;
            hDimStyle.ExLine_Dimfxlen = dimStyleRec.Dimfxlen;
            hDimStyle.ExLine_Dimse1 = dimStyleRec.Dimse1;
            hDimStyle.ExLine_Dimse2 = dimStyleRec.Dimse2;
            // The extension-line linetype names stay empty strings when their ids are null.
            string ex_dimltex1 = string.Empty, ex_dimltex2 = string.Empty;

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                if (!dimStyleRec.Dimltex1.IsNull)
                {
                    // The linetype record is opened read-only with openErased false; its name is
                    // read and the record is disposed straight away.
                    using (LinetypeTableRecord ltTabRecEx1 = tr.GetObject(dimStyleRec.Dimltex1, OpenMode.ForRead, false) as LinetypeTableRecord)
                        ex_dimltex1 = ltTabRecEx1.Name;
                }

                if (!dimStyleRec.Dimltex2.IsNull)
                {
                    using (LinetypeTableRecord ltTabRecEx2 = tr.GetObject(dimStyleRec.Dimltex2, OpenMode.ForRead, false) as LinetypeTableRecord)
                        ex_dimltex2 = ltTabRecEx2.Name;
                }


                hDimStyle.ExLine_Dimltex1 = ex_dimltex1;
                hDimStyle.ExLine_Dimltex2 = ex_dimltex2;
                hDimStyle.ExLine_Dimlwe = dimStyleRec.Dimlwe;

                hDimStyle.DimLine_Dimclrd = dimStyleRec.Dimclrd.ColorIndex;
                hDimStyle.DimLine_Dimdle = dimStyleRec.Dimdle;
                hDimStyle.DimLine_Dimdli = dimStyleRec.Dimdli;

                // Unlike the extension lines, a null dimension-line linetype is reported here as
                // "ByBlock". GetCurrent and GetCurrentDimStyle report an empty string in that
                // case.
                string ltDimLtype_Name = "ByBlock";

                if (!dimStyleRec.Dimltype.IsNull)
                {

                    using (LinetypeTableRecord ltTabRecSymb = tr.GetObject(dimStyleRec.Dimltype, OpenMode.ForRead, false) as LinetypeTableRecord)
                        ltDimLtype_Name = ltTabRecSymb.Name;
                }
                hDimStyle.DimLine_Dimltype = ltDimLtype_Name;
            }



            hDimStyle.DimLine_Dimlwd = dimStyleRec.Dimlwd;
            hDimStyle.DimLine_Dimsd1 = dimStyleRec.Dimsd1;
            hDimStyle.DimLine_Dimsd2 = dimStyleRec.Dimsd2;

            hDimStyle.Arrow_Dimasz = dimStyleRec.Dimasz;
            // This check compares the arrow name with "OBLIQUE", with no leading underscore. On a
            // match, Arrow_Dimtsz takes the arrow size; otherwise it keeps its existing value.
            if (dimStyleRec.Dimblks == "OBLIQUE")
            {
                hDimStyle.Arrow_Dimtsz = hDimStyle.Arrow_Dimasz;
            }
            hDimStyle.Arrow_Dimsah = dimStyleRec.Dimsah;
            hDimStyle.Arrow_Dimblks = dimStyleRec.Dimblks;
            hDimStyle.Arrow_Dimblk1s = dimStyleRec.Dimblk1s;
            hDimStyle.Arrow_Dimblk2s = dimStyleRec.Dimblk2s;

            hDimStyle.Symbol_Dimarcsym = dimStyleRec.Dimarcsym;
            hDimStyle.Symbol_Dimcen = dimStyleRec.Dimcen;
            // Same RadAng conversion as in GetCurrent, so a value read here can be written back
            // with AngRad.
            hDimStyle.Symbol_Dimjogang = dimStyleRec.Dimjogang.RadAng();

            hDimStyle.Text_Dimclrt = dimStyleRec.Dimclrt.ColorIndex;
            hDimStyle.Text_Dimtfillclr = dimStyleRec.Dimtfillclr.ColorIndex;
            hDimStyle.Text_Dimtxt = dimStyleRec.Dimtxt;
            hDimStyle.Text_Dimtfac = dimStyleRec.Dimtfac;

            hDimStyle.Text_Dimgap = dimStyleRec.Dimgap;
            hDimStyle.Text_Dimtvp = dimStyleRec.Dimtvp;
            hDimStyle.Text_Dimtad = dimStyleRec.Dimtad;
            hDimStyle.Text_Dimjust = dimStyleRec.Dimjust;
            hDimStyle.Text_Dimtih = dimStyleRec.Dimtih;
            hDimStyle.Text_Dimtoh = dimStyleRec.Dimtoh;

            hDimStyle.Fit_Dimatfit = dimStyleRec.Dimatfit;
            hDimStyle.Fit_Dimscale = dimStyleRec.Dimscale;
            hDimStyle.Fit_Dimsoxd = dimStyleRec.Dimsoxd;
            hDimStyle.Fit_Dimtix = dimStyleRec.Dimtix;
            hDimStyle.Fit_Dimtmove = dimStyleRec.Dimtmove;
            hDimStyle.Fit_Dimtofl = dimStyleRec.Dimtofl;
            hDimStyle.Fit_Dimupt = dimStyleRec.Dimupt;

            hDimStyle.PrimUnits_Dimlunit = dimStyleRec.Dimlunit;
            hDimStyle.PrimUnits_Dimdec = dimStyleRec.Dimdec;
            hDimStyle.PrimUnits_Dimzin = dimStyleRec.Dimzin;
            hDimStyle.PrimUnits_Dimdsep = dimStyleRec.Dimdsep;
            hDimStyle.PrimUnits_Dimlfac = dimStyleRec.Dimlfac;
            hDimStyle.PrimUnits_Dimpost = dimStyleRec.Dimpost;
            hDimStyle.PrimUnits_Dimrnd = dimStyleRec.Dimrnd;
            hDimStyle.PrimUnits_Dimfrac = dimStyleRec.Dimfrac;
            hDimStyle.PrimUnits_Dimaunit = dimStyleRec.Dimaunit;
            hDimStyle.PrimUnits_Dimadec = dimStyleRec.Dimadec;
            hDimStyle.PrimUnits_Dimazin = dimStyleRec.Dimazin;

            hDimStyle.AltUnit_Dimalt = dimStyleRec.Dimalt;
            hDimStyle.AltUnit_Dimaltu = dimStyleRec.Dimaltu;
            hDimStyle.AltUnit_Dimaltd = dimStyleRec.Dimaltd;
            hDimStyle.AltUnit_Dimaltz = dimStyleRec.Dimaltz;
            hDimStyle.AltUnit_Dimaltf = dimStyleRec.Dimaltf;
            hDimStyle.AltUnit_Dimapost = dimStyleRec.Dimapost;
            hDimStyle.AltUnit_Dimaltrnd = dimStyleRec.Dimaltrnd;

            hDimStyle.Tolerance_Dimtol = dimStyleRec.Dimtol;
            hDimStyle.Tolerance_Dimlim = dimStyleRec.Dimlim;
            hDimStyle.Tolerance_Dimtp = dimStyleRec.Dimtp;
            hDimStyle.Tolerance_Dimtm = dimStyleRec.Dimtm;
            hDimStyle.Tolerance_Dimtdec = dimStyleRec.Dimtdec;
            hDimStyle.Tolerance_Dimtolj = dimStyleRec.Dimtolj;
            hDimStyle.Tolerance_Dimalttd = dimStyleRec.Dimalttd;
            hDimStyle.Tolerance_Dimtzin = dimStyleRec.Dimtzin;
            hDimStyle.Tolerance_Dimalttz = dimStyleRec.Dimalttz;
        }

        /// <summary>
        /// Pushes HmDimStyle values onto a record by reflection. Each public property named
        /// Prefix_Name is used when Name is also a property of the record; for example, Text_Dimtxt
        /// maps to Dimtxt. Name and Handle have no underscore and are skipped. Null values are
        /// skipped, and a value is written only when it differs from the record's current one.
        /// </summary>
        private void SetDimStyle(DimStyleTableRecord dimStyleTblRec, HmDimStyle entDimStyle)
        {

            // GetProperties returns properties in no guaranteed order. No write below can rely on
            // another having run first, for example Dimsah before Dimblk1s.
            PropertyInfo[] dsProp = entDimStyle.GetType().GetProperties();

            Database db = dimStyleTblRec.Database;
            foreach (PropertyInfo acp in dsProp)
            {
                string HmProp_TblName = acp.Name;
                // Only the second piece is used: a name such as A_B_C maps to B, and a name
                // without an underscore yields one piece and is ignored.
                string[] HmProp_TblNameSplit = HmProp_TblName.Split('_');

                if (HmProp_TblNameSplit.Count() > 1 && dimStyleTblRec.GetType().GetProperty(HmProp_TblNameSplit[1]) != null)
                {
                    // The value is read as a boxed object, so its runtime type decides how the
                    // comparisons below behave.
                    object HmProp_TblValue = entDimStyle.GetType().GetProperty(HmProp_TblName).GetValue(entDimStyle, null);

                    if (HmProp_TblValue != null)
                    {
                        PropertyInfo dstrProp = dimStyleTblRec.GetType().GetProperty(HmProp_TblNameSplit[1]);
                        object dstrProp_Value = null;


                        // For colors, the HmDimStyle value is unboxed directly as short, so it has
                        // to be a boxed short. The color is replaced only when the ACI index
                        // differs.
                        if (dstrProp.PropertyType == typeof(Color))
                        {
                            if (((Color)dstrProp.GetValue(dimStyleTblRec, null)).ColorIndex != (short)HmProp_TblValue)
                            {
                                dstrProp_Value = Color.FromColorIndex(ColorMethod.ByAci, (short)HmProp_TblValue);
                                dstrProp.SetValue(dimStyleTblRec, dstrProp_Value, null);

                            }
                        }
                        else if (dstrProp.PropertyType == typeof(ObjectId))
                        {
                            // oldValue is a boxed ObjectId, so a string or numeric HmDimStyle
                            // value never equals it. An empty string skips the property; any other
                            // value is resolved and written.
                            object oldValue = dstrProp.GetValue(dimStyleTblRec, null);

                            if (!HmProp_TblValue.Equals("") && !HmProp_TblValue.Equals(oldValue))
                            {

                                // Any ObjectId property whose name contains Dimlt, such as
                                // Dimltex1, Dimltex2 and Dimltype, treats the value as a linetype
                                // name.
                                if (dstrProp.Name.Contains("Dimlt"))
                                {
                                    dstrProp_Value = LinetypeControl.GetLinetypeId(db, (string)HmProp_TblValue);
                                }
                                else if (string.Compare(dstrProp.Name, "Dimtxsty", true) == 0)
                                {
                                    string textValue = HmProp_TblValue as string;

                                    using (Transaction tr = db.TransactionManager.StartTransaction())
                                    {
                                        TextStyleTable textStyleTable = tr.GetObject(db.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;

                                        if (textValue != null && textStyleTable.Has(textValue))
                                        {
                                            dstrProp_Value = textStyleTable[textValue];
                                        }
                                        else
                                        {
                                            dstrProp_Value = textStyleTable["Standard"];
                                        }
                                        tr.Commit();
                                    }
                                }
                                else
                                {
                                    // Any other ObjectId property expects a numeric handle: the
                                    // value is converted to Int64, wrapped in a Handle and turned
                                    // into an id of this database. A value Convert.ToInt64 rejects
                                    // throws from here, because only the SetValue call is wrapped
                                    // in try.
                                    long handle_Name_Dimset = Convert.ToInt64(HmProp_TblValue);
                                    Handle id_Hndl = new Handle(handle_Name_Dimset);
                                    dstrProp_Value = db.GetObjectId(false, id_Hndl, 0);
                                }
                                // Any exception from the assignment is swallowed, and the record
                                // keeps its previous id.
                                try
                                {
                                    dstrProp.SetValue(dimStyleTblRec, dstrProp_Value, null);

                                }
                                catch (System.Exception ex)
                                {

                                }
                            }
                        }
                        else if (dstrProp.PropertyType == typeof(LineWeight))
                        {
                            // Lineweights are compared as int: the current LineWeight is unboxed
                            // to its underlying int, and the HmDimStyle value must unbox as int
                            // too.
                            if ((int)dstrProp.GetValue(dimStyleTblRec, null) != (int)HmProp_TblValue)
                            {
                                dstrProp_Value = (int)HmProp_TblValue;
                                dstrProp.SetValue(dimStyleTblRec, dstrProp_Value, null);
                            }
                        }
                        else
                        {
                            // General case: boxed Equals is type-sensitive, so a value of another
                            // numeric type never counts as equal. For example, an int 2 against a
                            // double 2.0 counts as different, and Convert.ChangeType turns it into
                            // 2.0 before it is written.
                            object val = dstrProp.GetValue(dimStyleTblRec, null);
                            // The record's jog angle is converted with RadAng before the
                            // comparison so both sides share HmDimStyle's unit. It is converted
                            // back with AngRad before writing.
                            if (dstrProp.Name.Contains("Dimjogang"))
                            {
                                val = ((double)val).RadAng();
                            }
                            if (!HmProp_TblValue.Equals(val))
                            {
                                dstrProp_Value = Convert.ChangeType(HmProp_TblValue, dstrProp.PropertyType);
                                if (dstrProp.Name.Contains("Dimjogang"))
                                {
                                    dstrProp_Value = ((double)dstrProp_Value).AngRad();
                                }

                                // A failed write is swallowed, and the record keeps its old value.
                                try
                                {
                                    dstrProp.SetValue(dimStyleTblRec, dstrProp_Value, null);
                                }
                                catch (System.Exception ex)
                                {
                                }
                            }

                        }}}}}

        /// <summary>
        /// Returns the handle value of the named style, or -1 when GetDimStyleObjectId finds none.
        /// </summary>
        public static long GetDimStyleHandle(Database i_database, string dimStyleName)
        {
            ObjectId dimStyleID = GetDimStyleObjectId(i_database, dimStyleName);
            if (dimStyleID.IsNull)
                return -1;
            return dimStyleID.Handle.Value;
        }

        /// <summary>
        /// Scans the records of the dimension style table in order and returns the id of the first
        /// whose name equals dimStyleName exactly, case included. Returns ObjectId.Null when none
        /// matches. The transaction only reads, and it is disposed without a Commit.
        /// </summary>
        internal static ObjectId GetDimStyleObjectId(Database i_database, string dimStyleName)
        {
            using (Transaction tr = i_database.TransactionManager.StartTransaction())
            {
                using (DimStyleTable tbl = tr.GetObject(i_database.DimStyleTableId, OpenMode.ForRead) as DimStyleTable)
                {
                    foreach (ObjectId id in tbl)
                    {
                        using (DimStyleTableRecord rec = tr.GetObject(id, OpenMode.ForRead) as DimStyleTableRecord)
                        {
                            if (rec.Name == dimStyleName)
                                return id;
                        }
                    }
                }
            }
            return ObjectId.Null;
        }


        /// <summary>
        /// Loads the named style's settings into the database's active dimension settings through
        /// SetDimstyleData. The name has to exist: on a miss FirstOrDefault yields ObjectId.Null,
        /// which is then passed to GetObject.
        /// </summary>
        internal static void SetActiveDimStyle(Database i_database, string dimStyleName)
        {
            ObjectId dimStyleId = ObjectId.Null;

            using (Transaction ta = i_database.TransactionManager.StartTransaction())
            {
                using (DimStyleTable tbl = (DimStyleTable)ta.GetObject(i_database.DimStyleTableId, OpenMode.ForRead))
                {
                    // Each record is opened inside the lambda through the same transaction so its
                    // name can be compared; the comparison is exact and case-sensitive.
                    dimStyleId = tbl.Cast<ObjectId>().FirstOrDefault(
                        id => ((DimStyleTableRecord)ta.GetObject(id, OpenMode.ForRead)).Name == dimStyleName
                    );
                    using (DimStyleTableRecord dimStyle = (DimStyleTableRecord)ta.GetObject(dimStyleId, OpenMode.ForRead))
                    {
                        i_database.SetDimstyleData(dimStyle);
                        ta.Commit();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Builds an HmDimStyle from the database's active dimension settings as returned by
        /// GetDimstyleData, not from a stored table record. Name comes from the dimStyleName
        /// argument, while Handle is taken from the temporary record. Linetype names are read with
        /// ObjectId.GetObject, without a transaction of its own.
        /// </summary>
        internal static HmDimStyle GetCurrentDimStyle(Database i_database, string dimStyleName)
        {
            HmDimStyle hmDimStyleTableRecord = new HmDimStyle(dimStyleName);

            using (DimStyleTableRecord acadDimStyleTableRecord = i_database.GetDimstyleData())
            {
                hmDimStyleTableRecord.Name = dimStyleName;
                hmDimStyleTableRecord.Handle = acadDimStyleTableRecord.Handle.Value;


                hmDimStyleTableRecord.ExLine_Dimclre = acadDimStyleTableRecord.Dimclre.ColorIndex;
                hmDimStyleTableRecord.ExLine_Dimexo = acadDimStyleTableRecord.Dimexo;
                hmDimStyleTableRecord.ExLine_Dimexe = acadDimStyleTableRecord.Dimexe;
                hmDimStyleTableRecord.ExLine_DimfxlenOn = acadDimStyleTableRecord.DimfxlenOn;
                hmDimStyleTableRecord.ExLine_Dimfxlen = acadDimStyleTableRecord.Dimfxlen;
                hmDimStyleTableRecord.ExLine_Dimse1 = acadDimStyleTableRecord.Dimse1;
                hmDimStyleTableRecord.ExLine_Dimse2 = acadDimStyleTableRecord.Dimse2;
                hmDimStyleTableRecord.ExLine_Dimltex1 = (acadDimStyleTableRecord.Dimltex1.IsNull) ? ("") : (((LinetypeTableRecord)acadDimStyleTableRecord.Dimltex1.GetObject(OpenMode.ForRead, false)).Name);
                hmDimStyleTableRecord.ExLine_Dimltex2 = (acadDimStyleTableRecord.Dimltex2.IsNull) ? ("") : (((LinetypeTableRecord)acadDimStyleTableRecord.Dimltex2.GetObject(OpenMode.ForRead, false)).Name);
                hmDimStyleTableRecord.ExLine_Dimlwe = acadDimStyleTableRecord.Dimlwe;

                hmDimStyleTableRecord.DimLine_Dimclrd = acadDimStyleTableRecord.Dimclrd.ColorIndex;
                hmDimStyleTableRecord.DimLine_Dimdle = acadDimStyleTableRecord.Dimdle;
                hmDimStyleTableRecord.DimLine_Dimdli = acadDimStyleTableRecord.Dimdli;
                // A null dimension-line linetype gives an empty string here, as it does in
                // GetCurrent.
                hmDimStyleTableRecord.DimLine_Dimltype = (acadDimStyleTableRecord.Dimltype.IsNull) ? ("") : (((LinetypeTableRecord)acadDimStyleTableRecord.Dimltype.GetObject(OpenMode.ForRead, false)).Name);
                hmDimStyleTableRecord.DimLine_Dimlwd = acadDimStyleTableRecord.Dimlwd;
                hmDimStyleTableRecord.DimLine_Dimsd1 = acadDimStyleTableRecord.Dimsd1;
                hmDimStyleTableRecord.DimLine_Dimsd2 = acadDimStyleTableRecord.Dimsd2;

                hmDimStyleTableRecord.Arrow_Dimasz = acadDimStyleTableRecord.Dimasz;
                // As in GetCurrent, Arrow_Dimtsz is set from the arrow size only when the arrow
                // name is exactly "_OBLIQUE".
                if (acadDimStyleTableRecord.Dimblks == "_OBLIQUE")
                {
                    hmDimStyleTableRecord.Arrow_Dimtsz = hmDimStyleTableRecord.Arrow_Dimasz;
                }
                hmDimStyleTableRecord.Arrow_Dimsah = acadDimStyleTableRecord.Dimsah;
                hmDimStyleTableRecord.Arrow_Dimblks = acadDimStyleTableRecord.Dimblks;
                hmDimStyleTableRecord.Arrow_Dimblk1s = acadDimStyleTableRecord.Dimblk1s;
                hmDimStyleTableRecord.Arrow_Dimblk2s = acadDimStyleTableRecord.Dimblk2s;

                hmDimStyleTableRecord.Symbol_Dimarcsym = acadDimStyleTableRecord.Dimarcsym;
                hmDimStyleTableRecord.Symbol_Dimcen = acadDimStyleTableRecord.Dimcen;
                hmDimStyleTableRecord.Symbol_Dimjogang = acadDimStyleTableRecord.Dimjogang.RadAng();

                hmDimStyleTableRecord.Text_Dimclrt = acadDimStyleTableRecord.Dimclrt.ColorIndex;
                hmDimStyleTableRecord.Text_Dimtfillclr = acadDimStyleTableRecord.Dimtfillclr.ColorIndex;
                hmDimStyleTableRecord.Text_Dimtxt = acadDimStyleTableRecord.Dimtxt;
                hmDimStyleTableRecord.Text_Dimtfac = acadDimStyleTableRecord.Dimtfac;
                hmDimStyleTableRecord.Text_Dimgap = acadDimStyleTableRecord.Dimgap;
                hmDimStyleTableRecord.Text_Dimtvp = acadDimStyleTableRecord.Dimtvp;
                hmDimStyleTableRecord.Text_Dimtad = acadDimStyleTableRecord.Dimtad;
                hmDimStyleTableRecord.Text_Dimjust = acadDimStyleTableRecord.Dimjust;
                hmDimStyleTableRecord.Text_Dimtih = acadDimStyleTableRecord.Dimtih;
                hmDimStyleTableRecord.Text_Dimtoh = acadDimStyleTableRecord.Dimtoh;

                hmDimStyleTableRecord.Fit_Dimatfit = acadDimStyleTableRecord.Dimatfit;
                hmDimStyleTableRecord.Fit_Dimscale = acadDimStyleTableRecord.Dimscale;
                hmDimStyleTableRecord.Fit_Dimsoxd = acadDimStyleTableRecord.Dimsoxd;
                hmDimStyleTableRecord.Fit_Dimtix = acadDimStyleTableRecord.Dimtix;
                hmDimStyleTableRecord.Fit_Dimtmove = acadDimStyleTableRecord.Dimtmove;
                hmDimStyleTableRecord.Fit_Dimtofl = acadDimStyleTableRecord.Dimtofl;
                hmDimStyleTableRecord.Fit_Dimupt = acadDimStyleTableRecord.Dimupt;

                hmDimStyleTableRecord.PrimUnits_Dimlunit = acadDimStyleTableRecord.Dimlunit;
                hmDimStyleTableRecord.PrimUnits_Dimdec = acadDimStyleTableRecord.Dimdec;
                hmDimStyleTableRecord.PrimUnits_Dimzin = acadDimStyleTableRecord.Dimzin;
                hmDimStyleTableRecord.PrimUnits_Dimdsep = acadDimStyleTableRecord.Dimdsep;
                hmDimStyleTableRecord.PrimUnits_Dimlfac = acadDimStyleTableRecord.Dimlfac;
                hmDimStyleTableRecord.PrimUnits_Dimpost = acadDimStyleTableRecord.Dimpost;
                hmDimStyleTableRecord.PrimUnits_Dimrnd = acadDimStyleTableRecord.Dimrnd;
                hmDimStyleTableRecord.PrimUnits_Dimfrac = acadDimStyleTableRecord.Dimfrac;
                hmDimStyleTableRecord.PrimUnits_Dimaunit = acadDimStyleTableRecord.Dimaunit;
                hmDimStyleTableRecord.PrimUnits_Dimadec = acadDimStyleTableRecord.Dimadec;
                hmDimStyleTableRecord.PrimUnits_Dimazin = acadDimStyleTableRecord.Dimazin;

                hmDimStyleTableRecord.AltUnit_Dimalt = acadDimStyleTableRecord.Dimalt;
                hmDimStyleTableRecord.AltUnit_Dimaltu = acadDimStyleTableRecord.Dimaltu;
                hmDimStyleTableRecord.AltUnit_Dimaltd = acadDimStyleTableRecord.Dimaltd;
                hmDimStyleTableRecord.AltUnit_Dimaltz = acadDimStyleTableRecord.Dimaltz;
                hmDimStyleTableRecord.AltUnit_Dimaltf = acadDimStyleTableRecord.Dimaltf;
                hmDimStyleTableRecord.AltUnit_Dimapost = acadDimStyleTableRecord.Dimapost;
                hmDimStyleTableRecord.AltUnit_Dimaltrnd = acadDimStyleTableRecord.Dimaltrnd;

                hmDimStyleTableRecord.Tolerance_Dimtol = acadDimStyleTableRecord.Dimtol;
                hmDimStyleTableRecord.Tolerance_Dimlim = acadDimStyleTableRecord.Dimlim;
                hmDimStyleTableRecord.Tolerance_Dimtp = acadDimStyleTableRecord.Dimtp;
                hmDimStyleTableRecord.Tolerance_Dimtm = acadDimStyleTableRecord.Dimtm;
                hmDimStyleTableRecord.Tolerance_Dimtdec = acadDimStyleTableRecord.Dimtdec;
                hmDimStyleTableRecord.Tolerance_Dimtolj = acadDimStyleTableRecord.Dimtolj;
                hmDimStyleTableRecord.Tolerance_Dimalttd = acadDimStyleTableRecord.Dimalttd;
                hmDimStyleTableRecord.Tolerance_Dimtzin = acadDimStyleTableRecord.Dimtzin;
                hmDimStyleTableRecord.Tolerance_Dimalttz = acadDimStyleTableRecord.Dimalttz;
            }

            return hmDimStyleTableRecord;
        }


    }
}
