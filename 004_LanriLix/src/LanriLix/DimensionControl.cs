/*
 * Copies dimension display settings between a Teigha Dimension and a LanriLix HmDimension, in both
 * directions. SetIndividualProperties writes HmDimension values onto the database entity. It first
 * resolves the named dimension style in its own transaction, then walks the override fields,
 * treating a null nullable or a null/empty string as "leave this setting alone".
 * SetIndividualHmProperties and GetDimensionByHandle go the other way, filling the HmDimension in
 * place: angles pass through RadAng, colors are stored as ACI indexes, object ids as handle
 * strings and the dimension linetype as a name. The apply path calls GetDimensionByHandle, and
 * stops early, when styleChanged is set after the style step.
 */
using System;
using Drawing = LanriLix.Entities;
using HmGeometry;
using static LanriLix.ConvertGeometry;
using Teigha.Geometry;
using Teigha.Colors;
using Teigha.DatabaseServices;

namespace LanriLix
{
    /// <summary>
    /// Abstract, so it is reached through derived controls; it supplies the Dimension-level part of
    /// the EntityControl overrides that copy settings to and from the HM model, and passes Document
    /// on when refreshing after a style change.
    /// </summary>
    internal abstract class DimensionControl : EntityControl
    {
        /// <summary>
        /// Set properties (Aligned, Angular, Arc,Diameter,Ordinate,Rotated, and Radial specific properties) of dimension entity.
        /// </summary>
        /// <param name="ent">The Teigha.DatabaseServices.Dimension.</param>
        /// <param name="hmEnt">The LanriLix.Entities.HmDimension.</param>
        public override void SetIndividualProperties(Entity ent, Drawing.HmEntity hmEnt)
        {
            // The as casts give null when ent is not a Dimension or hmEnt is not an HmDimension;
            // the first member access below then throws NullReferenceException, so callers must
            // pass matching types.
            var dimension = ent as Dimension;
            var drHmDimension = hmEnt as Drawing.HmDimension;

            // The style step runs first, and only when a non-empty name differs from the current
            // one under a case-sensitive current-culture comparison, e.g. "Arch" against "arch"
            // counts as different. When styleChanged is set after this step, the HmDimension is
            // refilled from the entity through GetDimensionByHandle and the method returns, so
            // none of the overrides below are applied on that call.
            if (!string.IsNullOrEmpty(drHmDimension.DimensionStyleName) && !(dimension.DimensionStyleName.Equals(drHmDimension.DimensionStyleName, System.StringComparison.CurrentCulture)))
            {
                // The style table is read in a separate transaction started on the dimension's own
                // database and committed before any override is written; the dimension must
                // already belong to a database, since Database is dereferenced here.
                using (Transaction trans = dimension.Database.TransactionManager.StartTransaction())
                {
                    var dimStyleTable = trans.GetObject(dimension.Database.DimStyleTableId, OpenMode.ForWrite) as DimStyleTable;
                    // An unknown style name is not an error: the dimension falls back to the
                    // database's current dimension style held in Database.Dimstyle.
                    if (!dimStyleTable.Has(drHmDimension.DimensionStyleName))
                    {
                        dimension.DimensionStyle = dimension.Database.Dimstyle;
                    }
                    else
                    {
                        // Has was checked first, so this indexer lookup is only reached for a name
                        // the table contains.
                        ObjectId styleOid = dimStyleTable[drHmDimension.DimensionStyleName];
                        if (dimension.DimensionStyle != styleOid) dimension.DimensionStyle = styleOid;
                    }

                    // Without Commit, disposing the transaction at the end of the using block
                    // would abort it and drop the style assignment made inside it.
                    trans.Commit();
                }
                //because dimension style has been changed, the drawing dimension is refreshed from the dimension.
                if (drHmDimension.styleChanged) { GetDimensionByHandle(Document, dimension, drHmDimension); return; }
            }

            // String settings share one rule: null or empty leaves the entity's value untouched,
            // so this path can set a prefix but never clear it to empty. The current-culture
            // compare skips the write when the text already matches.
            if (!string.IsNullOrEmpty(drHmDimension.AltUnit_AlternatePrefix))
            {
                if (!(dimension.AlternatePrefix.Equals(drHmDimension.AltUnit_AlternatePrefix, System.StringComparison.CurrentCulture)))
                    dimension.AlternatePrefix = drHmDimension.AltUnit_AlternatePrefix;
            }

            if (!string.IsNullOrEmpty(drHmDimension.AltUnit_AlternateSuffix))
            {
                if (!(dimension.AlternateSuffix.Equals(drHmDimension.AltUnit_AlternateSuffix, System.StringComparison.CurrentCulture)))
                    dimension.AlternateSuffix = drHmDimension.AltUnit_AlternateSuffix;
            }

            // Nullable fields follow the matching rule: a null HmDimension value means "not
            // supplied" and the entity keeps its setting; a present value is unwrapped with an
            // explicit cast and written without comparing first.
            if (null != drHmDimension.AltUnit_AltSuppressLeadingZeros) dimension.AltSuppressLeadingZeros = (bool)drHmDimension.AltUnit_AltSuppressLeadingZeros;

            if (null != drHmDimension.AltUnit_AltSuppressTrailingZeros) dimension.AltSuppressTrailingZeros = (bool)drHmDimension.AltUnit_AltSuppressTrailingZeros;

            if (null != drHmDimension.AltUnit_AltSuppressZeroFeet) dimension.AltSuppressZeroFeet = (bool)drHmDimension.AltUnit_AltSuppressZeroFeet;

            if (null != drHmDimension.AltUnit_AltSuppressZeroInches) dimension.AltSuppressZeroInches = (bool)drHmDimension.AltUnit_AltSuppressZeroInches;

            if (null != drHmDimension.AltUnit_Dimalt) dimension.Dimalt = (bool)drHmDimension.AltUnit_Dimalt;

            // Integer settings are passed through by the int cast with no range check in this
            // method.
            if (null != drHmDimension.AltUnit_Dimaltd) dimension.Dimaltd = (int)drHmDimension.AltUnit_Dimaltd;

            if (null != drHmDimension.AltUnit_Dimaltf) dimension.Dimaltf = (double)drHmDimension.AltUnit_Dimaltf;

            if (null != drHmDimension.AltUnit_Dimaltrnd) dimension.Dimaltrnd = (double)drHmDimension.AltUnit_Dimaltrnd;

            if (null != drHmDimension.AltUnit_Dimaltu) dimension.Dimaltu = (int)drHmDimension.AltUnit_Dimaltu;

            if (null != drHmDimension.AltUnit_Dimaltz) dimension.Dimaltz = (int)drHmDimension.AltUnit_Dimaltz;

            if (!string.IsNullOrEmpty(drHmDimension.AltUnit_Dimapost))
            {
                if (!(dimension.Dimpost.Equals(drHmDimension.AltUnit_Dimapost, System.StringComparison.CurrentCulture)))
                    dimension.Dimapost = drHmDimension.AltUnit_Dimapost;
            }

            // Doubles such as arrow size are compared through Constants.NotEquals against the
            // current value and written only when that reports a difference, so an unchanged value
            // causes no write.
            if (null != drHmDimension.Arrow_Dimasz)
            {
                if (Constants.NotEquals(dimension.Dimasz, (double)drHmDimension.Arrow_Dimasz))
                    dimension.Dimasz = (double)drHmDimension.Arrow_Dimasz;
            }

            // Arrow block names are written whenever non-empty, without the comparison used for
            // the leader block below.
            if (!string.IsNullOrEmpty(drHmDimension.Arrow_Dimblk1s)) dimension.Dimblk1s = drHmDimension.Arrow_Dimblk1s;

            if (!string.IsNullOrEmpty(drHmDimension.Arrow_Dimblk2s)) dimension.Dimblk2s = drHmDimension.Arrow_Dimblk2s;

            if (!string.IsNullOrEmpty(drHmDimension.Arrow_Dimblks)) dimension.Dimblks = drHmDimension.Arrow_Dimblks;

            if (!string.IsNullOrEmpty(drHmDimension.Arrow_Dimldrblks))
            {
                // Unlike the other string settings, the leader arrow block name is compared
                // ignoring case, so "Arrow" and "ARROW" count as equal and no write happens.
                if (!(dimension.Dimldrblks.Equals(drHmDimension.Arrow_Dimldrblks, System.StringComparison.CurrentCultureIgnoreCase)))
                    dimension.Dimldrblks = drHmDimension.Arrow_Dimldrblks;
            }

            if (null != drHmDimension.Arrow_Dimsah) dimension.Dimsah = (bool)drHmDimension.Arrow_Dimsah;

            if (null != drHmDimension.Arrow_Dimtsz) dimension.Dimtsz = (double)drHmDimension.Arrow_Dimtsz;

            // The HM model holds colors as an ACI index; FromColorIndex with ColorMethod.ByAci
            // rebuilds a Color from it, matching the ColorIndex the read side stores.
            if (null != drHmDimension.DimLine_Dimclrd) dimension.Dimclrd = Color.FromColorIndex(ColorMethod.ByAci, (short)drHmDimension.DimLine_Dimclrd);

            if (null != drHmDimension.DimLine_Dimdle) dimension.Dimdle = (double)drHmDimension.DimLine_Dimdle;

            if (null != drHmDimension.DimLine_Dimdli) dimension.Dimdli = (double)drHmDimension.DimLine_Dimdli;

            // The linetype is supplied by name. An exact "Continuous" is skipped entirely, while
            // BYLAYER and BYBLOCK match case-insensitively and map to the database's special
            // linetype ids without opening the table.
            if (!string.IsNullOrEmpty(drHmDimension.DimLine_Dimltype))
            {
                // This test is case-sensitive, so "continuous" or "CONTINUOUS" is not skipped and
                // goes on to the case-insensitive checks and then the table lookup.
                if(drHmDimension.DimLine_Dimltype != "Continuous")
                {
                    // string.Compare with ignoreCase true returns 0 for "ByLayer", "bylayer" or
                    // "BYLAYER" alike.
                    if (string.Compare(drHmDimension.DimLine_Dimltype,"BYLAYER",true)== 0)
                    {
                        dimension.Dimltype = dimension.Database.ByLayerLinetype;
                    }
                    else if (string.Compare(drHmDimension.DimLine_Dimltype, "BYBLOCK", true) == 0)
                    {
                        dimension.Dimltype = dimension.Database.ByBlockLinetype;
                    }
                    else
                    {
                        // Any other name is looked up in the linetype table inside a short
                        // transaction that opens the table read-only.
                        using (Transaction trans = dimension.Database.TransactionManager.StartTransaction())
                        {
                            var linetypeTable = trans.GetObject(dimension.Database.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;
                            if (!linetypeTable.Has(drHmDimension.DimLine_Dimltype))
                            {
                                // A name the table does not have falls back to ByLayer rather than
                                // raising an error, e.g. a misspelled "Dashd" leaves the dimension
                                // line ByLayer.
                                dimension.Dimltype = dimension.Database.ByLayerLinetype;
                            }
                            else
                            {
                                ObjectId styleOid = linetypeTable[drHmDimension.DimLine_Dimltype];
                                if (dimension.Dimltype != styleOid) dimension.Dimltype = styleOid;
                            }
                            trans.Commit();
                        }
                    }

                }
            }

            // The read side stores Dimlwd directly, so the cast back to LineWeight returns the
            // same enum value on a round trip.
            if (null != drHmDimension.DimLine_Dimlwd) dimension.Dimlwd =  (LineWeight)drHmDimension.DimLine_Dimlwd;

            if (null != drHmDimension.DimLine_Dimsd1) dimension.Dimsd1 = (bool)drHmDimension.DimLine_Dimsd1;

            if (null != drHmDimension.DimLine_Dimsd2) dimension.Dimsd2 = (bool)drHmDimension.DimLine_Dimsd2;

            // An extension line color index of 0 is treated like null and not applied, so a stored
            // 0 never reaches Dimclre; any other index is rebuilt as an ACI color. Dimclrd above
            // has no such skip.
            if (null != drHmDimension.ExLine_Dimclre  && 0 != drHmDimension.ExLine_Dimclre) dimension.Dimclre = Color.FromColorIndex(ColorMethod.ByAci, (short)drHmDimension.ExLine_Dimclre);

            if (null != drHmDimension.ExLine_Dimexe) dimension.Dimexe = (double)drHmDimension.ExLine_Dimexe;

            if (null != drHmDimension.ExLine_Dimexo) dimension.Dimexo = (double)drHmDimension.ExLine_Dimexo;

            // Fixed extension length skips exactly 1.0 as well as null: a stored 1.0 leaves
            // Dimfxlen as it is, while 1.5 is written. The comparison is exact, so 1.0000001 is
            // written.
            if (null != drHmDimension.ExLine_Dimfxlen && 1.0 != drHmDimension.ExLine_Dimfxlen) dimension.Dimfxlen = (double)drHmDimension.ExLine_Dimfxlen;

            // DimfxlenOn is applied independently of the length, so the flag can change even when
            // the length itself was skipped.
            if (null != drHmDimension.ExLine_DimfxlenOn) dimension.DimfxlenOn = (bool)drHmDimension.ExLine_DimfxlenOn;

            // Extension line linetypes travel as handle strings. Null, empty and "0" (what the
            // read side produces for a zero handle value) are skipped; otherwise the result of
            // AssignOidIfNotEquals, given the current id and the string, is assigned back.
            if (!string.IsNullOrEmpty(drHmDimension.ExLine_Dimltex1) && drHmDimension.ExLine_Dimltex1 != "0")
                dimension.Dimltex1 = AssignOidIfNotEquals(dimension.Dimltex1, drHmDimension.ExLine_Dimltex1);

            if (!string.IsNullOrEmpty(drHmDimension.ExLine_Dimltex2) && drHmDimension.ExLine_Dimltex2 != "0") 
                dimension.Dimltex2 = AssignOidIfNotEquals(dimension.Dimltex2, drHmDimension.ExLine_Dimltex2);

            if (null != drHmDimension.ExLine_Dimlwe) dimension.Dimlwe = (LineWeight)drHmDimension.ExLine_Dimlwe;

            if (null != drHmDimension.ExLine_Dimse1) dimension.Dimse1 = (bool)drHmDimension.ExLine_Dimse1;

            if (null != drHmDimension.ExLine_Dimse2) dimension.Dimse2 = (bool)drHmDimension.ExLine_Dimse2;

            if (null != drHmDimension.Fit_Dimatfit) dimension.Dimatfit = (int)drHmDimension.Fit_Dimatfit;

            if (null != drHmDimension.Fit_Dimscale) dimension.Dimscale = (double)drHmDimension.Fit_Dimscale;

            if (null != drHmDimension.Fit_Dimsoxd) dimension.Dimsoxd = (bool)drHmDimension.Fit_Dimsoxd;

            if (null != drHmDimension.Fit_Dimtix) dimension.Dimtix = (bool)drHmDimension.Fit_Dimtix;

            if (null != drHmDimension.Fit_Dimtmove) dimension.Dimtmove = (int)drHmDimension.Fit_Dimtmove;

            if (null != drHmDimension.Fit_Dimtofl) dimension.Dimtofl = (bool)drHmDimension.Fit_Dimtofl;

            if (null != drHmDimension.Fit_Dimupt) dimension.Dimupt = (bool)drHmDimension.Fit_Dimupt;

            if (null != drHmDimension.PrimUnits_Dimadec) dimension.Dimadec = (int)drHmDimension.PrimUnits_Dimadec;

            if (null != drHmDimension.PrimUnits_Dimaunit) dimension.Dimaunit = (int)drHmDimension.PrimUnits_Dimaunit;

            if (null != drHmDimension.PrimUnits_Dimazin) dimension.Dimazin = (int)drHmDimension.PrimUnits_Dimazin;

            if (null != drHmDimension.PrimUnits_Dimdec) dimension.Dimdec = (int)drHmDimension.PrimUnits_Dimdec;

            // Dimdsep is a char, so the stored decimal separator is written as a single character,
            // e.g. ','.
            if (null != drHmDimension.PrimUnits_Dimdsep) dimension.Dimdsep = (char)drHmDimension.PrimUnits_Dimdsep;

            if (null != drHmDimension.PrimUnits_Dimfrac) dimension.Dimfrac = (int)drHmDimension.PrimUnits_Dimfrac;

            if (null != drHmDimension.PrimUnits_Dimlfac) dimension.Dimlfac = (double)drHmDimension.PrimUnits_Dimlfac;

            if (null != drHmDimension.PrimUnits_Dimlunit) dimension.Dimlunit = (int)drHmDimension.PrimUnits_Dimlunit;

            if (!string.IsNullOrEmpty(drHmDimension.PrimUnits_Dimpost))
            {
                if (!(dimension.Dimpost.Equals(drHmDimension.PrimUnits_Dimpost, System.StringComparison.CurrentCulture)))
                    dimension.Dimpost = drHmDimension.PrimUnits_Dimpost;
            }

            if (null != drHmDimension.PrimUnits_Dimrnd) dimension.Dimrnd = (double)drHmDimension.PrimUnits_Dimrnd;

            if (null != drHmDimension.PrimUnits_Dimzin) dimension.Dimzin = (int)drHmDimension.PrimUnits_Dimzin;

            // Zero-suppression flags in this group are compared with the current value before
            // writing, so a flag that already matches causes no write.
            if (null != drHmDimension.PrimUnits_SuppressAngularLeadingZeros &&
                (dimension.SuppressAngularLeadingZeros != (bool)drHmDimension.PrimUnits_SuppressAngularLeadingZeros))
                dimension.SuppressAngularLeadingZeros = (bool)drHmDimension.PrimUnits_SuppressAngularLeadingZeros;

            if (null != drHmDimension.PrimUnits_SuppressAngularTrailingZeros &&
                (dimension.SuppressAngularTrailingZeros != (bool)drHmDimension.PrimUnits_SuppressAngularTrailingZeros))
                dimension.SuppressAngularTrailingZeros = (bool)drHmDimension.PrimUnits_SuppressAngularTrailingZeros;

            if (null != drHmDimension.PrimUnits_SuppressLeadingZeros && (dimension.SuppressLeadingZeros != (bool)drHmDimension.PrimUnits_SuppressLeadingZeros))
                dimension.SuppressLeadingZeros = (bool)drHmDimension.PrimUnits_SuppressLeadingZeros;

            if (null != drHmDimension.PrimUnits_SuppressTrailingZeros && (dimension.SuppressTrailingZeros != (bool)drHmDimension.PrimUnits_SuppressTrailingZeros))
                dimension.SuppressTrailingZeros = (bool)drHmDimension.PrimUnits_SuppressTrailingZeros;

            if (null != drHmDimension.PrimUnits_SuppressZeroFeet && (dimension.SuppressZeroFeet != (bool)drHmDimension.PrimUnits_SuppressZeroFeet))
                dimension.SuppressZeroFeet = (bool)drHmDimension.PrimUnits_SuppressZeroFeet;

            if (null != drHmDimension.PrimUnits_SuppressZeroInches && (dimension.SuppressZeroInches != (bool)drHmDimension.PrimUnits_SuppressZeroInches))
                dimension.SuppressZeroInches = (bool)drHmDimension.PrimUnits_SuppressZeroInches;

            // The null test comes first because the lifted != would be true for a null value and
            // the cast would then throw.
            if (null != drHmDimension.Symbol_Dimarcsym && drHmDimension.Symbol_Dimarcsym != dimension.Dimarcsym)
                dimension.Dimarcsym = (int)drHmDimension.Symbol_Dimarcsym;

            if (null != drHmDimension.Symbol_Dimcen)
            {
                if (Constants.NotEquals(dimension.Dimcen, (double)drHmDimension.Symbol_Dimcen)) dimension.Dimcen = (double)drHmDimension.Symbol_Dimcen;
            }

            if (null != drHmDimension.Symbol_Dimjogang)
            {
                // The stored jog angle goes through MathExtension.AngRad for both the comparison
                // and the assignment, so both are made on the same converted value; the read side
                // stores it through RadAng.
                if (Constants.NotEquals(dimension.Dimjogang,MathExtension.AngRad((double)drHmDimension.Symbol_Dimjogang)))
                    dimension.Dimjogang = MathExtension.AngRad((double)drHmDimension.Symbol_Dimjogang);
            }

            // The text color is compared by its ACI index, and a new ByAci color is built only
            // when the indexes differ.
            if (null != drHmDimension.Text_Dimclrt)
            {
                if (dimension.Dimclrt.ColorIndex != (short)drHmDimension.Text_Dimclrt)
                    dimension.Dimclrt = Color.FromColorIndex(ColorMethod.ByAci, (short)drHmDimension.Text_Dimclrt);
            }

            if (null != drHmDimension.Text_Dimgap)
            {
                if (Constants.NotEquals(dimension.Dimgap,(double)drHmDimension.Text_Dimgap)) dimension.Dimgap = (double)drHmDimension.Text_Dimgap;
            }

            if (null != drHmDimension.Text_Dimjust) dimension.Dimjust = (int)drHmDimension.Text_Dimjust;

            if (null != drHmDimension.Text_Dimtad) dimension.Dimtad = (int)drHmDimension.Text_Dimtad;

            if (null != drHmDimension.Text_Dimtfac)
            {
                if (Constants.NotEquals(dimension.Dimtfac, (double)drHmDimension.Text_Dimtfac)) dimension.Dimtfac = (double)drHmDimension.Text_Dimtfac;
            }

            if (null != drHmDimension.Text_Dimtfill) dimension.Dimtfill = (int)drHmDimension.Text_Dimtfill;

            // Fill color follows the text color pattern, comparing the index and writing a ByAci
            // color only on a difference.
            if (null != drHmDimension.Text_Dimtfillclr)
            {
                if (dimension.Dimtfillclr.ColorIndex != (int)drHmDimension.Text_Dimtfillclr)
                    dimension.Dimtfillclr = Color.FromColorIndex(ColorMethod.ByAci, (short)drHmDimension.Text_Dimtfillclr);
            }

            if (null != drHmDimension.Text_Dimtih) dimension.Dimtih = (bool)drHmDimension.Text_Dimtih;

            if (null != drHmDimension.Text_Dimtoh) dimension.Dimtoh = (bool)drHmDimension.Text_Dimtoh;

            if (null != drHmDimension.Text_Dimtvp) dimension.Dimtvp = (double)drHmDimension.Text_Dimtvp;

            // A text height of 0.0 (default(double)) is treated like null and skipped; a value
            // such as 2.5 is written only if NotEquals reports it differs from the current Dimtxt.
            if (null != drHmDimension.Text_Dimtxt && default(double) != drHmDimension.Text_Dimtxt )
            {
                if (Constants.NotEquals(dimension.Dimtxt,(double)drHmDimension.Text_Dimtxt)) dimension.Dimtxt = (double)drHmDimension.Text_Dimtxt;
            }

            // Enum-valued settings are compared after casting to the Teigha enum and are written
            // only on a change.
            if (null != drHmDimension.Text_TextAttachment)
            {
                if(dimension.TextAttachment != (AttachmentPoint)drHmDimension.Text_TextAttachment)
                    dimension.TextAttachment = (AttachmentPoint)drHmDimension.Text_TextAttachment;
            }

            if (null != drHmDimension.Text_TextLineSpacingFactor)
            {
                if (Constants.NotEquals(dimension.TextLineSpacingFactor, (double)drHmDimension.Text_TextLineSpacingFactor))
                    dimension.TextLineSpacingFactor = (double)drHmDimension.Text_TextLineSpacingFactor;
            }

            if (null != drHmDimension.Text_TextLineSpacingStyle)
            {
                if (dimension.TextLineSpacingStyle != (LineSpacingStyle)drHmDimension.Text_TextLineSpacingStyle)
                    dimension.TextLineSpacingStyle = (LineSpacingStyle) drHmDimension.Text_TextLineSpacingStyle;
            }

            // The text position is compared as a coordinate array through the HM point's NotEquals
            // and rebuilt as a Point3d from that array when it differs; a null point leaves the
            // position untouched.
            if (drHmDimension.Text_TextPosition != null && drHmDimension.Text_TextPosition.NotEquals(dimension.TextPosition.ToArray()))
                dimension.TextPosition = new Point3d(drHmDimension.Text_TextPosition.ToArray());

            if (null != drHmDimension.Text_TextRotation)
            {
                // Text rotation uses AngRad the same way as the jog angle, for the compare and for
                // the write.
                if (Constants.NotEquals(dimension.TextRotation,MathExtension.AngRad((double)drHmDimension.Text_TextRotation)))
                    dimension.TextRotation = MathExtension.AngRad((double)drHmDimension.Text_TextRotation);
            }

            // The text style arrives as a string and is resolved against the dimension's database
            // through TextStyleControl.GetTextStyleId; the result is written without comparing to
            // the current style.
            if (!string.IsNullOrEmpty(drHmDimension.Text_TextStyleId)) dimension.TextStyleId = TextStyleControl.GetTextStyleId(dimension.Database, drHmDimension.Text_TextStyleId);

            if (null != drHmDimension.Text_UsingDefaultTextPosition && (bool)drHmDimension.Text_UsingDefaultTextPosition != dimension.UsingDefaultTextPosition)
                dimension.UsingDefaultTextPosition = (bool)drHmDimension.Text_UsingDefaultTextPosition;

            if (null != drHmDimension.Tolerance_AltToleranceSuppressLeadingZeros && (bool)drHmDimension.Tolerance_AltToleranceSuppressLeadingZeros != dimension.AltToleranceSuppressLeadingZeros)
                dimension.AltToleranceSuppressLeadingZeros = (bool)drHmDimension.Tolerance_AltToleranceSuppressLeadingZeros;

            if (null != drHmDimension.Tolerance_AltToleranceSuppressTrailingZeros && (bool)drHmDimension.Tolerance_AltToleranceSuppressTrailingZeros != dimension.AltToleranceSuppressTrailingZeros)
                dimension.AltToleranceSuppressTrailingZeros = (bool)drHmDimension.Tolerance_AltToleranceSuppressTrailingZeros;

            if (null != drHmDimension.Tolerance_AltToleranceSuppressZeroFeet && (bool)drHmDimension.Tolerance_AltToleranceSuppressZeroFeet != dimension.AltToleranceSuppressZeroFeet)
                dimension.AltToleranceSuppressZeroFeet = (bool)drHmDimension.Tolerance_AltToleranceSuppressZeroFeet;

            if (null != drHmDimension.Tolerance_AltToleranceSuppressZeroInches && (bool)drHmDimension.Tolerance_AltToleranceSuppressZeroInches != dimension.AltToleranceSuppressZeroInches)
                dimension.AltToleranceSuppressZeroInches = (bool)drHmDimension.Tolerance_AltToleranceSuppressZeroInches;

            // Tolerance integers, doubles and switches below are written whenever present, while
            // the tolerance zero-suppression flags compare first.
            if (null != drHmDimension.Tolerance_Dimalttd) 
                dimension.Dimalttd = (int)drHmDimension.Tolerance_Dimalttd;

            if (null != drHmDimension.Tolerance_Dimalttz) 
                dimension.Dimalttz = (int)drHmDimension.Tolerance_Dimalttz;

            if (null != drHmDimension.Tolerance_Dimlim) dimension.Dimlim = (bool)drHmDimension.Tolerance_Dimlim;

            if (null != drHmDimension.Tolerance_Dimtdec) dimension.Dimtdec = (int)drHmDimension.Tolerance_Dimtdec;

            if (null != drHmDimension.Tolerance_Dimtm) dimension.Dimtm = (double)drHmDimension.Tolerance_Dimtm;

            if (null != drHmDimension.Tolerance_Dimtol) dimension.Dimtol = (bool)drHmDimension.Tolerance_Dimtol;

            if (null != drHmDimension.Tolerance_Dimtolj) dimension.Dimtolj = (int)drHmDimension.Tolerance_Dimtolj;

            if (null != drHmDimension.Tolerance_Dimtp) dimension.Dimtp = (double)drHmDimension.Tolerance_Dimtp;

            if (null != drHmDimension.Tolerance_Dimtzin) dimension.Dimtzin = (int)drHmDimension.Tolerance_Dimtzin;

            if (null != drHmDimension.Tolerance_ToleranceSuppressLeadingZeros && (bool)drHmDimension.Tolerance_ToleranceSuppressLeadingZeros != dimension.ToleranceSuppressLeadingZeros)
                dimension.ToleranceSuppressLeadingZeros = (bool)drHmDimension.Tolerance_ToleranceSuppressLeadingZeros;

            if (null != drHmDimension.Tolerance_ToleranceSuppressTrailingZeros && (bool)drHmDimension.Tolerance_ToleranceSuppressTrailingZeros != dimension.ToleranceSuppressTrailingZeros)
                dimension.ToleranceSuppressTrailingZeros = (bool)drHmDimension.Tolerance_ToleranceSuppressTrailingZeros;

            if (null != drHmDimension.Tolerance_ToleranceSuppressZeroFeet && (bool)drHmDimension.Tolerance_ToleranceSuppressZeroFeet != dimension.ToleranceSuppressZeroFeet)
                dimension.ToleranceSuppressZeroFeet = (bool)drHmDimension.Tolerance_ToleranceSuppressZeroFeet;

            if (null != drHmDimension.Tolerance_ToleranceSuppressZeroInches && (bool)drHmDimension.Tolerance_ToleranceSuppressZeroInches != dimension.ToleranceSuppressZeroInches)
                dimension.ToleranceSuppressZeroInches = (bool)drHmDimension.Tolerance_ToleranceSuppressZeroInches;

            // Display text follows the string rule: null or empty keeps whatever text the
            // dimension already has.
            if (!string.IsNullOrEmpty(drHmDimension.DimensionText))
            {
                if (!(dimension.DimensionText.Equals(drHmDimension.DimensionText, System.StringComparison.CurrentCulture)))
                    dimension.DimensionText = drHmDimension.DimensionText;
            }

            // The dimension block id follows the same handle-string rule as the extension
            // linetypes and skips null, empty and "0".
            if (!string.IsNullOrEmpty(drHmDimension.DimBlockId) && drHmDimension.DimBlockId != "0") 
                dimension.DimBlockId = AssignOidIfNotEquals(dimension.DimBlockId, drHmDimension.DimBlockId);

            // DynamicDimension and Elevation are written whenever present, with no comparison.
            if (null != drHmDimension.DynamicDimension) dimension.DynamicDimension = (bool)drHmDimension.DynamicDimension;

            if (null != drHmDimension.Elevation) dimension.Elevation = (double)drHmDimension.Elevation;

            // Horizontal rotation uses the same AngRad conversion as the other angles.
            if (null != drHmDimension.HorizontalRotation)
            {
                if (Constants.NotEquals(dimension.HorizontalRotation,MathExtension.AngRad((double)drHmDimension.HorizontalRotation)))
                    dimension.HorizontalRotation = MathExtension.AngRad((double)drHmDimension.HorizontalRotation);
            }

            // A non-null normal is always written, converted with ToVector3d, with no comparison.
            if (drHmDimension.Normal != null) dimension.Normal = drHmDimension.Normal.ToVector3d();

            if (!string.IsNullOrEmpty(drHmDimension.Prefix))
            {
                if (!(dimension.Prefix.Equals(drHmDimension.Prefix, System.StringComparison.CurrentCulture)))
                    dimension.Prefix = drHmDimension.Prefix;
            }

            if (!string.IsNullOrEmpty(drHmDimension.Suffix))
            {
                if (!(dimension.Suffix.Equals(drHmDimension.Suffix, System.StringComparison.CurrentCulture)))
                    dimension.Suffix = drHmDimension.Suffix;
            }

            // Annotative has no null or empty skip: it is compared directly and written whenever
            // it differs, so the HM value always decides this setting.
            if (dimension.Annotative != drHmDimension.Annotative) dimension.Annotative = drHmDimension.Annotative;
        }

        /// <summary>
        /// Set drawing dimension properties (Aligned, Angular, Arc,Diameter,Ordinate,Rotated, and Radial specific properties) according to entity's AutoCAD properties.
        /// </summary>
        /// <param name="ent">The Teigha.DatabaseServices.Dimension.</param>
        /// <param name="hmEnt">The LanriLix.Entities.HmEntity.</param>
        public override void SetIndividualHmProperties(Entity ent, Drawing.HmEntity hmEnt)
        {
            // Read path: copies the entity's values into the HmDimension in place, overwriting
            // each member it touches, so a later SetIndividualProperties call sees a value for
            // every nullable member set here. The same as-cast rule applies: mismatched types end
            // in NullReferenceException.
            var dimension = ent as Dimension;
            var drHmDimension = hmEnt as Drawing.HmDimension;

            drHmDimension.AltUnit_AlternatePrefix = dimension.AlternatePrefix;

            drHmDimension.AltUnit_AlternateSuffix = dimension.AlternateSuffix;

            drHmDimension.AltUnit_AltSuppressLeadingZeros = dimension.AltSuppressLeadingZeros;

            drHmDimension.AltUnit_AltSuppressTrailingZeros = dimension.AltSuppressTrailingZeros;

            drHmDimension.AltUnit_AltSuppressZeroFeet = dimension.AltSuppressZeroFeet;

            drHmDimension.AltUnit_AltSuppressZeroInches = dimension.AltSuppressZeroInches;

            drHmDimension.AltUnit_Dimalt = dimension.Dimalt;

            drHmDimension.AltUnit_Dimaltd = dimension.Dimaltd;

            drHmDimension.AltUnit_Dimaltf = dimension.Dimaltf;

            drHmDimension.AltUnit_Dimaltrnd = dimension.Dimaltrnd;

            drHmDimension.AltUnit_Dimaltu = dimension.Dimaltu;

            drHmDimension.AltUnit_Dimaltz = dimension.Dimaltz;

            drHmDimension.AltUnit_Dimapost = dimension.Dimapost;

            drHmDimension.Arrow_Dimasz = dimension.Dimasz;

            drHmDimension.Arrow_Dimblks = dimension.Dimblks;

            drHmDimension.Arrow_Dimblk1s = dimension.Dimblk1s;

            drHmDimension.Arrow_Dimblk2s = dimension.Dimblk2s;

            drHmDimension.Arrow_Dimldrblks = dimension.Dimldrblks;

            drHmDimension.Arrow_Dimsah = dimension.Dimsah;

            drHmDimension.Arrow_Dimtsz = dimension.Dimtsz;

            // Colors are stored only as ColorIndex; the apply side rebuilds them with
            // ColorMethod.ByAci from that index.
            drHmDimension.DimLine_Dimclrd = dimension.Dimclrd.ColorIndex;

            drHmDimension.DimLine_Dimdle = dimension.Dimdle;

            drHmDimension.DimLine_Dimdli = dimension.Dimdli;

            // A null linetype id is stored as "", which the apply side skips. Otherwise the record
            // is opened read-only and its name is stored, and the apply side looks it up by that
            // name again.
            drHmDimension.DimLine_Dimltype = dimension.Dimltype.IsNull ? "" : ((LinetypeTableRecord)dimension.Dimltype.GetObject(OpenMode.ForRead, false)).Name;

            drHmDimension.DimLine_Dimlwd = dimension.Dimlwd;

            drHmDimension.DimLine_Dimsd1 = dimension.Dimsd1;

            drHmDimension.DimLine_Dimsd2 = dimension.Dimsd2;
            
            drHmDimension.ExLine_Dimclre = dimension.Dimclre.ColorIndex;

            drHmDimension.ExLine_Dimexe = dimension.Dimexe;

            drHmDimension.ExLine_Dimexo = dimension.Dimexo;

            drHmDimension.ExLine_Dimfxlen = dimension.Dimfxlen;

            drHmDimension.ExLine_DimfxlenOn = dimension.DimfxlenOn;

            // Object ids are stored as the decimal text of Handle.Value, e.g. a handle value of 42
            // becomes "42"; a zero value yields "0", which the apply side skips.
            drHmDimension.ExLine_Dimltex1 = dimension.Dimltex1.Handle.Value.ToString();

            drHmDimension.ExLine_Dimltex2 = dimension.Dimltex2.Handle.Value.ToString();

            drHmDimension.ExLine_Dimlwe = dimension.Dimlwe;

            drHmDimension.ExLine_Dimse1 = dimension.Dimse1;

            drHmDimension.ExLine_Dimse2 = dimension.Dimse2;

            drHmDimension.Fit_Dimatfit = dimension.Dimatfit;

            drHmDimension.Fit_Dimscale = dimension.Dimscale;

            drHmDimension.Fit_Dimsoxd = dimension.Dimsoxd;

            drHmDimension.Fit_Dimtix = dimension.Dimtix;

            drHmDimension.Fit_Dimtmove = dimension.Dimtmove;

            drHmDimension.Fit_Dimtofl = dimension.Dimtofl;

            drHmDimension.Fit_Dimupt = dimension.Dimupt;

            drHmDimension.PrimUnits_Dimadec = dimension.Dimadec;

            drHmDimension.PrimUnits_Dimaunit = dimension.Dimaunit;

            drHmDimension.PrimUnits_Dimazin = dimension.Dimazin;

            drHmDimension.PrimUnits_Dimdec = dimension.Dimdec;

            drHmDimension.PrimUnits_Dimdsep = dimension.Dimdsep;

            drHmDimension.PrimUnits_Dimfrac = dimension.Dimfrac;

            drHmDimension.PrimUnits_Dimlfac = dimension.Dimlfac;

            drHmDimension.PrimUnits_Dimlunit = dimension.Dimlunit;

            drHmDimension.PrimUnits_Dimpost = dimension.Dimpost;

            drHmDimension.PrimUnits_Dimrnd = dimension.Dimrnd;

            drHmDimension.PrimUnits_Dimzin = dimension.Dimzin;

            drHmDimension.PrimUnits_SuppressAngularLeadingZeros = dimension.SuppressAngularLeadingZeros;

            drHmDimension.PrimUnits_SuppressAngularTrailingZeros = dimension.SuppressAngularTrailingZeros;

            drHmDimension.PrimUnits_SuppressLeadingZeros = dimension.SuppressLeadingZeros;

            drHmDimension.PrimUnits_SuppressTrailingZeros = dimension.SuppressTrailingZeros;
            
            drHmDimension.PrimUnits_SuppressZeroFeet = dimension.SuppressZeroFeet;
            
            drHmDimension.PrimUnits_SuppressZeroInches = dimension.SuppressZeroInches;

            drHmDimension.Symbol_Dimarcsym = dimension.Dimarcsym;

            drHmDimension.Symbol_Dimcen = dimension.Dimcen;

            // Angles pass through MathExtension.RadAng before storage; the apply side passes them
            // through AngRad.
            drHmDimension.Symbol_Dimjogang = MathExtension.RadAng(dimension.Dimjogang);
            
            drHmDimension.Text_Dimclrt = dimension.Dimclrt.ColorIndex;

            drHmDimension.Text_Dimgap = dimension.Dimgap;

            drHmDimension.Text_Dimjust = dimension.Dimjust;

            drHmDimension.Text_Dimtad = dimension.Dimtad;

            drHmDimension.Text_Dimtfac = dimension.Dimtfac;

            drHmDimension.Text_Dimtfill = dimension.Dimtfill;

            drHmDimension.Text_Dimtfillclr = dimension.Dimtfillclr.ColorIndex;

            drHmDimension.Text_Dimtih = dimension.Dimtih;

            drHmDimension.Text_Dimtoh = dimension.Dimtoh;

            drHmDimension.Text_Dimtvp = dimension.Dimtvp;

            drHmDimension.Text_Dimtxt = dimension.Dimtxt;

            drHmDimension.Text_TextAttachment = dimension.TextAttachment;

            drHmDimension.Text_TextLineSpacingFactor = dimension.TextLineSpacingFactor;

            drHmDimension.Text_TextLineSpacingStyle = dimension.TextLineSpacingStyle;

            // The text position is stored as an HM point via ToHmPoint3d, which the apply side
            // compares through its NotEquals and turns back into a Point3d.
            drHmDimension.Text_TextPosition = dimension.TextPosition.ToHmPoint3d();

            drHmDimension.Text_TextRotation = MathExtension.RadAng(dimension.TextRotation);

            // The text style is stored as a handle string, and the apply side hands that same
            // string to TextStyleControl.GetTextStyleId.
            drHmDimension.Text_TextStyleId = dimension.TextStyleId.Handle.Value.ToString();

            drHmDimension.Text_UsingDefaultTextPosition = dimension.UsingDefaultTextPosition;

            drHmDimension.Tolerance_AltToleranceSuppressLeadingZeros = dimension.AltToleranceSuppressLeadingZeros;

            drHmDimension.Tolerance_AltToleranceSuppressTrailingZeros = dimension.AltToleranceSuppressTrailingZeros;

            drHmDimension.Tolerance_AltToleranceSuppressZeroFeet = dimension.AltToleranceSuppressZeroFeet;

            drHmDimension.Tolerance_AltToleranceSuppressZeroInches = dimension.AltToleranceSuppressZeroInches;

            drHmDimension.Tolerance_Dimalttd = dimension.Dimalttd;
            
            drHmDimension.Tolerance_Dimalttz = dimension.Dimalttz;

            drHmDimension.Tolerance_Dimlim = dimension.Dimlim;

            drHmDimension.Tolerance_Dimtdec = dimension.Dimtdec;

            drHmDimension.Tolerance_Dimtm = dimension.Dimtm;

            drHmDimension.Tolerance_Dimtol = dimension.Dimtol;

            drHmDimension.Tolerance_Dimtolj = dimension.Dimtolj;

            drHmDimension.Tolerance_Dimtp = dimension.Dimtp;

            drHmDimension.Tolerance_Dimtzin = dimension.Dimtzin;

            drHmDimension.Tolerance_ToleranceSuppressLeadingZeros = dimension.ToleranceSuppressLeadingZeros;

            drHmDimension.Tolerance_ToleranceSuppressTrailingZeros = dimension.ToleranceSuppressTrailingZeros;

            drHmDimension.Tolerance_ToleranceSuppressZeroFeet = dimension.ToleranceSuppressZeroFeet;

            drHmDimension.Tolerance_ToleranceSuppressZeroInches = dimension.ToleranceSuppressZeroInches;

            // The style name read here is the only setting that can make the apply side return
            // early.
            drHmDimension.DimensionStyleName = dimension.DimensionStyleName;

            drHmDimension.DimensionText = dimension.DimensionText;

            drHmDimension.DimBlockId = dimension.DimBlockId.Handle.Value.ToString();

            drHmDimension.DynamicDimension = dimension.DynamicDimension;

            drHmDimension.Elevation = dimension.Elevation;

            drHmDimension.HorizontalRotation = MathExtension.RadAng(dimension.HorizontalRotation);

            // The normal is stored via ToHmVector3d and applied back via ToVector3d.
            drHmDimension.Normal = dimension.Normal.ToHmVector3d();

            drHmDimension.Prefix = dimension.Prefix;

            drHmDimension.Suffix = dimension.Suffix;
        }
        /// <summary>
        /// Fills hmDim from dim with the same assignments as SetIndividualHmProperties and returns
        /// that same hmDim instance, so callers can ignore the return value and read hmDim.
        /// SetIndividualProperties calls it after a style switch so the HM object reflects the
        /// entity as it stands after that switch.
        /// </summary>
        internal Drawing.HmEntity GetDimensionByHandle(DravoTo i_document, Dimension dim, Drawing.HmDimension hmDim)
        {
            hmDim.AltUnit_AlternatePrefix = dim.AlternatePrefix;

            hmDim.AltUnit_AlternateSuffix = dim.AlternateSuffix;

            hmDim.AltUnit_AltSuppressLeadingZeros = dim.AltSuppressLeadingZeros;

            hmDim.AltUnit_AltSuppressTrailingZeros = dim.AltSuppressTrailingZeros;

            hmDim.AltUnit_AltSuppressZeroFeet = dim.AltSuppressZeroFeet;

            hmDim.AltUnit_AltSuppressZeroInches = dim.AltSuppressZeroInches;

            hmDim.AltUnit_Dimalt = dim.Dimalt;

            hmDim.AltUnit_Dimaltd = dim.Dimaltd;

            hmDim.AltUnit_Dimaltf = dim.Dimaltf;

            hmDim.AltUnit_Dimaltrnd = dim.Dimaltrnd;

            hmDim.AltUnit_Dimaltu = dim.Dimaltu;

            hmDim.AltUnit_Dimaltz = dim.Dimaltz;

            hmDim.AltUnit_Dimapost = dim.Dimapost;

            hmDim.Arrow_Dimasz = dim.Dimasz;

            hmDim.Arrow_Dimblks = dim.Dimblks;

            hmDim.Arrow_Dimblk1s = dim.Dimblk1s;

            hmDim.Arrow_Dimblk2s = dim.Dimblk2s;

            hmDim.Arrow_Dimldrblks = dim.Dimldrblks;

            hmDim.Arrow_Dimsah = dim.Dimsah;

            hmDim.Arrow_Dimtsz = dim.Dimtsz;

            hmDim.DimLine_Dimclrd = dim.Dimclrd.ColorIndex;

            hmDim.DimLine_Dimdle = dim.Dimdle;

            hmDim.DimLine_Dimdli = dim.Dimdli;

            // Same linetype rule as the read method: "" for a null id, otherwise the record name.
            hmDim.DimLine_Dimltype = dim.Dimltype.IsNull ? "" : ((LinetypeTableRecord)dim.Dimltype.GetObject(OpenMode.ForRead, false)).Name;

            hmDim.DimLine_Dimlwd = dim.Dimlwd;

            hmDim.DimLine_Dimsd1 = dim.Dimsd1;

            hmDim.DimLine_Dimsd2 = dim.Dimsd2;

            hmDim.ExLine_Dimclre = dim.Dimclre.ColorIndex;

            hmDim.ExLine_Dimexe = dim.Dimexe;

            hmDim.ExLine_Dimexo = dim.Dimexo;

            hmDim.ExLine_Dimfxlen = dim.Dimfxlen;

            hmDim.ExLine_DimfxlenOn = dim.DimfxlenOn;

            // Handles are stored as decimal strings here too, so a zero handle value becomes "0".
            hmDim.ExLine_Dimltex1 = dim.Dimltex1.Handle.Value.ToString();

            hmDim.ExLine_Dimltex2 = dim.Dimltex2.Handle.Value.ToString();

            hmDim.ExLine_Dimlwe = dim.Dimlwe;

            hmDim.ExLine_Dimse1 = dim.Dimse1;

            hmDim.ExLine_Dimse2 = dim.Dimse2;

            hmDim.Fit_Dimatfit = dim.Dimatfit;

            hmDim.Fit_Dimscale = dim.Dimscale;

            hmDim.Fit_Dimsoxd = dim.Dimsoxd;

            hmDim.Fit_Dimtix = dim.Dimtix;

            hmDim.Fit_Dimtmove = dim.Dimtmove;

            hmDim.Fit_Dimtofl = dim.Dimtofl;

            hmDim.Fit_Dimupt = dim.Dimupt;

            hmDim.PrimUnits_Dimadec = dim.Dimadec;

            hmDim.PrimUnits_Dimaunit = dim.Dimaunit;

            hmDim.PrimUnits_Dimazin = dim.Dimazin;

            hmDim.PrimUnits_Dimdec = dim.Dimdec;

            hmDim.PrimUnits_Dimdsep = dim.Dimdsep;

            hmDim.PrimUnits_Dimfrac = dim.Dimfrac;

            hmDim.PrimUnits_Dimlfac = dim.Dimlfac;

            hmDim.PrimUnits_Dimlunit = dim.Dimlunit;

            hmDim.PrimUnits_Dimpost = dim.Dimpost;

            hmDim.PrimUnits_Dimrnd = dim.Dimrnd;

            hmDim.PrimUnits_Dimzin = dim.Dimzin;

            hmDim.PrimUnits_SuppressAngularLeadingZeros = dim.SuppressAngularLeadingZeros;

            hmDim.PrimUnits_SuppressAngularTrailingZeros = dim.SuppressAngularTrailingZeros;

            hmDim.PrimUnits_SuppressLeadingZeros = dim.SuppressLeadingZeros;

            hmDim.PrimUnits_SuppressTrailingZeros = dim.SuppressTrailingZeros;

            hmDim.PrimUnits_SuppressZeroFeet = dim.SuppressZeroFeet;

            hmDim.PrimUnits_SuppressZeroInches = dim.SuppressZeroInches;

            hmDim.Symbol_Dimarcsym = dim.Dimarcsym;

            hmDim.Symbol_Dimcen = dim.Dimcen;

            // Angles are stored through RadAng, matching the read method.
            hmDim.Symbol_Dimjogang = MathExtension.RadAng(dim.Dimjogang);

            hmDim.Text_Dimclrt = dim.Dimclrt.ColorIndex;

            hmDim.Text_Dimgap = dim.Dimgap;

            hmDim.Text_Dimjust = dim.Dimjust;

            hmDim.Text_Dimtad = dim.Dimtad;

            hmDim.Text_Dimtfac = dim.Dimtfac;

            hmDim.Text_Dimtfill = dim.Dimtfill;

            hmDim.Text_Dimtfillclr = dim.Dimtfillclr.ColorIndex;

            hmDim.Text_Dimtih = dim.Dimtih;

            hmDim.Text_Dimtoh = dim.Dimtoh;

            hmDim.Text_Dimtvp = dim.Dimtvp;

            hmDim.Text_Dimtxt = dim.Dimtxt;

            hmDim.Text_TextAttachment = dim.TextAttachment;

            hmDim.Text_TextLineSpacingFactor = dim.TextLineSpacingFactor;

            hmDim.Text_TextLineSpacingStyle = dim.TextLineSpacingStyle;

            // Text position is stored with ToHmPoint3d, as in the read method.
            hmDim.Text_TextPosition = dim.TextPosition.ToHmPoint3d();

            hmDim.Text_TextRotation = MathExtension.RadAng(dim.TextRotation);

            hmDim.Text_TextStyleId = dim.TextStyleId.Handle.Value.ToString();

            hmDim.Text_UsingDefaultTextPosition = dim.UsingDefaultTextPosition;

            hmDim.Tolerance_AltToleranceSuppressLeadingZeros = dim.AltToleranceSuppressLeadingZeros;

            hmDim.Tolerance_AltToleranceSuppressTrailingZeros = dim.AltToleranceSuppressTrailingZeros;

            hmDim.Tolerance_AltToleranceSuppressZeroFeet = dim.AltToleranceSuppressZeroFeet;

            hmDim.Tolerance_AltToleranceSuppressZeroInches = dim.AltToleranceSuppressZeroInches;

            hmDim.Tolerance_Dimalttd = dim.Dimalttd;

            hmDim.Tolerance_Dimalttz = dim.Dimalttz;

            hmDim.Tolerance_Dimlim = dim.Dimlim;

            hmDim.Tolerance_Dimtdec = dim.Dimtdec;

            hmDim.Tolerance_Dimtm = dim.Dimtm;

            hmDim.Tolerance_Dimtol = dim.Dimtol;

            hmDim.Tolerance_Dimtolj = dim.Dimtolj;

            hmDim.Tolerance_Dimtp = dim.Dimtp;

            hmDim.Tolerance_Dimtzin = dim.Dimtzin;

            hmDim.Tolerance_ToleranceSuppressLeadingZeros = dim.ToleranceSuppressLeadingZeros;

            hmDim.Tolerance_ToleranceSuppressTrailingZeros = dim.ToleranceSuppressTrailingZeros;

            hmDim.Tolerance_ToleranceSuppressZeroFeet = dim.ToleranceSuppressZeroFeet;

            hmDim.Tolerance_ToleranceSuppressZeroInches = dim.ToleranceSuppressZeroInches;

            // After the style step in SetIndividualProperties, this reads back either the
            // requested style or the database's current style, if the name was not found.
            hmDim.DimensionStyleName = dim.DimensionStyleName;

            hmDim.DimensionText = dim.DimensionText;

            hmDim.DimBlockId = dim.DimBlockId.Handle.Value.ToString();

            hmDim.DynamicDimension = dim.DynamicDimension;

            hmDim.Elevation = dim.Elevation;

            hmDim.HorizontalRotation = MathExtension.RadAng(dim.HorizontalRotation);

            hmDim.Normal = dim.Normal.ToHmVector3d();

            hmDim.Prefix = dim.Prefix;

            hmDim.Suffix = dim.Suffix;
            // Returns the argument itself, not a copy.
            return hmDim;
        }
    }
}
