/*
 * Converts attribute definitions between HmAttributeDefinition and the Teigha AttributeDefinition,
 * building on the text conversion inherited from TextControl. Create and update both set the
 * common properties first and then call SetIndividualProperties, which lets the base class copy
 * the text data before the attribute-only fields are written. The reverse direction builds the Hm
 * object from position, height, rotation and text, then fills the rest through
 * SetIndividualHmProperties. A multiline attribute carries its own MText, which goes out through
 * MTextControl and is copied back field by field.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;
using LanriLix.Entities;
using LanriLix.Common.Log;

namespace LanriLix
{
    class AttributeDefinitionControl : TextControl
    {
        /// <summary>
        /// Returns null when the Hm entity is not an attribute definition, so a caller can tell an
        /// unsupported type from a created entity.
        /// </summary>
        public override Entity CreateTeighaEntity(HmEntity hmEnt)
        {
            HmAttributeDefinition hmAttDef = hmEnt as HmAttributeDefinition;
            if (hmAttDef == null)
            {
                return null;
            }
            Teigha.DatabaseServices.AttributeDefinition resultAttDef = new Teigha.DatabaseServices.AttributeDefinition();

            SetCommonTeighaProperties(resultAttDef, hmAttDef);
            SetIndividualProperties(resultAttDef, hmAttDef);
            return resultAttDef;
        }

        /// <summary>
        /// The cast result is used without a check, so callers must pass a Teigha
        /// AttributeDefinition.
        /// </summary>
        public override HmEntity CreateHmEntity(Entity entity)
        {
            Teigha.DatabaseServices.AttributeDefinition attDef = entity as Teigha.DatabaseServices.AttributeDefinition;
            HmAttributeDefinition hmEnt = new HmAttributeDefinition(attDef.Position.ToHmPoint3d(), attDef.Height, attDef.Rotation, attDef.TextString);
            SetIndividualHmProperties(attDef, hmEnt);
            return hmEnt;
        }

        /// <summary>
        /// Returns false and changes nothing unless both arguments are attribute definitions.
        /// Shared fields go through UpdateCommonTeighaProperties here, since the entity already
        /// exists.
        /// </summary>
        public override bool UpdateTeighaEntity(Entity ent, HmEntity hmEnt)
        {
            Teigha.DatabaseServices.AttributeDefinition attDef = ent as Teigha.DatabaseServices.AttributeDefinition;
            if (attDef == null)
            {
                return false;
            }

            HmAttributeDefinition hmAttDef = hmEnt as HmAttributeDefinition;
            if (hmAttDef == null)
            {
                return false;
            }

            UpdateCommonTeighaProperties(attDef, hmAttDef);
            SetIndividualProperties(attDef, hmAttDef);
            return true;
        }

        /// <summary>
        /// This also runs on update, so the nullable Hm fields (Preset, IsMTextAttributeDefinition,
        /// FieldLength, Constant) are written only when they have a value; a null leaves the
        /// entity's current setting as it is.
        /// </summary>
        public override void SetIndividualProperties(Entity ent, HmEntity hmEnt)
        {
            Teigha.DatabaseServices.AttributeDefinition tgAttDef = ent as Teigha.DatabaseServices.AttributeDefinition;
            HmAttributeDefinition hmAttDef = hmEnt as HmAttributeDefinition;


            // The TextControl step copies the plain text properties first, and the attribute
            // fields below are set afterwards on the same entity.
            base.SetIndividualProperties(tgAttDef, hmAttDef);
            
            tgAttDef.Verifiable = hmAttDef.Verifiable;
            tgAttDef.Tag = hmAttDef.Tag;
            tgAttDef.Prompt = hmAttDef.Prompt;
            if (hmAttDef.Preset.HasValue)
            {
                tgAttDef.Preset = hmAttDef.Preset.Value;
            }
            tgAttDef.LockPositionInBlock = hmAttDef.LockPositionInBlock;

            if (hmAttDef.IsMTextAttributeDefinition.HasValue)
            {
                tgAttDef.IsMTextAttributeDefinition = hmAttDef.IsMTextAttributeDefinition.Value;
                // The embedded MText is built by a new MTextControl bound to the same Document, so
                // it goes through the normal MText conversion; when the flag is false no MText is
                // assigned.
                if (hmAttDef.IsMTextAttributeDefinition.Value)
                {
                    tgAttDef.MTextAttributeDefinition = new MTextControl(this.Document).CreateTeighaEntity(hmAttDef.MTextAttributeDefinition) as Teigha.DatabaseServices.MText;
                }
            }
            tgAttDef.Invisible = hmAttDef.Invisible;
            if (hmAttDef.FieldLength.HasValue)
            {
                tgAttDef.FieldLength = hmAttDef.FieldLength.Value;
            }
            if (hmAttDef.Constant.HasValue)
            {
                tgAttDef.Constant = hmAttDef.Constant.Value;
            }

        }

        /// <summary>
        /// Every attribute field is read from the Teigha entity, so the nullable Hm fields always
        /// come back holding a value.
        /// </summary>
        public override void SetIndividualHmProperties(Entity ent, HmEntity hmEnt)
        {
            AttributeDefinition tgAttDef = ent as Teigha.DatabaseServices.AttributeDefinition;
            HmAttributeDefinition hmAttDef = hmEnt as HmAttributeDefinition;

            base.SetIndividualHmProperties(tgAttDef, hmAttDef);

            hmAttDef.Constant = tgAttDef.Constant;
            hmAttDef.FieldLength = tgAttDef.FieldLength;
            hmAttDef.Invisible = tgAttDef.Invisible;
            hmAttDef.IsMTextAttributeDefinition = tgAttDef.IsMTextAttributeDefinition;

            hmAttDef.LockPositionInBlock = tgAttDef.LockPositionInBlock;
            if (tgAttDef.IsMTextAttributeDefinition)
            {
                var tgMText = tgAttDef.MTextAttributeDefinition;
                // Location, height and contents go into the constructor, Contents is also copied
                // to Text, and then the common properties and the width are added.
                HmMText hmMText = new HmMText(tgMText.Location.ToHmPoint3d(), tgMText.TextHeight, tgMText.Contents) { Text = tgMText.Contents };
                SetCommonHmProperties(hmMText, tgMText);
                hmMText.TextWidth = tgMText.Width;
                hmAttDef.MTextAttributeDefinition = hmMText;
            }
            hmAttDef.Preset = tgAttDef.Preset;
            hmAttDef.Prompt = tgAttDef.Prompt;
            hmAttDef.Tag = tgAttDef.Tag;
            hmAttDef.Verifiable = tgAttDef.Verifiable;
        }
    }
}
