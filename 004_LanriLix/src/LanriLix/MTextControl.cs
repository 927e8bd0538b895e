/*
 * Converts multiline text between HmMText and the Teigha MText entity in both directions.
 * CreateTeighaEntity and UpdateTeighaEntity first apply the shared properties and then call
 * SetIndividualProperties for the text-specific values, while CreateHmEntity reads those values
 * back. SetIndividualProperties resolves the text style through the database's top transaction.
 * Document must therefore be set, and a transaction must be open, before either Teigha-side method
 * runs.
 */
using LanriLix.Entities;
using HmGeometry;
using System.ComponentModel.Design;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace LanriLix
{
    class MTextControl : EntityControl
    {
        public MTextControl() { }
        /// <summary>
        /// SetIndividualProperties needs Document to reach the database; the parameterless
        /// constructor leaves Document for the caller to set.
        /// </summary>
        public MTextControl(DravoTo doc) { Document = doc; }

        public override Entity CreateTeighaEntity(HmEntity hmEnt)
        {
            if (hmEnt is not HmMText mText)
                return null;

            var ent = new MText();

            SetCommonTeighaProperties(ent, mText);

            SetIndividualProperties(ent, mText);

            return ent;
        }

        public override HmEntity CreateHmEntity(Entity entity)
        {
            var mt = entity as MText;

            var ent = new HmMText(mt.Location.ToHmPoint3d(), mt.TextHeight, mt.Contents) ;
            ent.Text = mt.Text;
            SetCommonHmProperties(ent, mt);
            ent.Attachment = mt.Attachment;


            // Rotation goes through RadAng here and through AngRad in SetIndividualProperties, so
            // a round trip restores the stored value.
            ent.Rotation = mt.Rotation.RadAng();

            ent.TextStyleName = mt.TextStyleName;
            ent.TextWidth = mt.Width;


            return ent;
        }

        public override bool UpdateTeighaEntity(Entity ent, HmEntity hmEnt)
        {
            if (hmEnt is not HmMText hmMText)
                return false;

            if (ent is not MText mText)
                return false;

            SetCommonTeighaProperties(mText, hmMText);
            SetIndividualProperties(mText, hmMText);
            return true;
        }

        public override void SetIndividualProperties(Entity ent, HmEntity hmEnt)
        {
            var tText = ent as MText;
            var hmMText = hmEnt as HmMText;
            var db = this.Document.GetDatabase();

            var trans = db.TransactionManager.TopTransaction;
            // If the style name is empty or is not in the style table, the entity keeps its
            // current TextStyleId.
            if (string.IsNullOrEmpty(hmMText.TextStyleName) == false)
            {
                if (trans.GetObject(db.TextStyleTableId, OpenMode.ForRead) is TextStyleTable styleTable)
                {
                    if (styleTable.Has(hmMText.TextStyleName))
                        tText.TextStyleId = styleTable[hmMText.TextStyleName];

                }

            }

            tText.Contents = hmMText.Contents;

            tText.Rotation = hmMText.Rotation.AngRad();

            tText.Location = hmMText.Location.ToPoint3d();

            tText.TextHeight = hmMText.TextHeight;

            tText.Width = hmMText.TextWidth;

            // The nullable spacing and attachment values overwrite the entity only when they hold
            // a value, so a null keeps whatever the entity already has.
            if (hmMText.LineSpacingFactor.HasValue)
                tText.LineSpacingFactor = hmMText.LineSpacingFactor.Value;

            if (hmMText.LineSpacingStyle.HasValue)
                tText.LineSpacingStyle = hmMText.LineSpacingStyle.Value;

            if (hmMText.Attachment.HasValue)
                tText.Attachment = hmMText.Attachment.Value;


            
            tText.BackgroundFill = hmMText.BackgroundFill;

            if (hmMText.BackgroundFill)
            {
                
                // When fill is enabled, BackgroundFillColor must hold a value; it is cast to short
                // and used as an ACI colour index.
                tText.BackgroundFillColor = Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, (short)hmMText.BackgroundFillColor.Value);
            }
            tText.UseBackgroundColor = hmMText.UseBackgroundColor;

            if (hmMText.UseBackgroundColor)
            {
                // The scale factor is read only when UseBackgroundColor is true, and in that case
                // it must not be null.
                tText.BackgroundScaleFactor = hmMText.BackgroundScaleFactor.Value;
            }
        }
    }

}
