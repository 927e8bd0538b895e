/*
 * Converts attribute references between Teigha and the Hm model by building on TextControl. The
 * DBText-level properties go through the TextControl base methods first. The attribute-specific
 * members (tag, flags, field length and an optional multiline text) are handled afterwards. On the
 * way into Teigha, nullable Hm members are applied only when they hold a value. On the way out,
 * the flags are always copied, and the nested multiline text is converted through a new
 * MTextControl that shares this control's Document.
 */
using HmGeometry;
using Teigha.DatabaseServices;

namespace LanriLix;

internal class AttributeReferenceControl : TextControl
{
    /// <summary>
    /// Leaves Document unset. Text style lookup and MText conversion both read Document.
    /// </summary>
    public AttributeReferenceControl() { }

    public AttributeReferenceControl(DravoTo doc)
    {
        this.Document = doc;
    }

    public override Entity CreateTeighaEntity(Entities.HmEntity hmEnt)
    {
        Entities.HmAttributeReference ent = hmEnt as Entities.HmAttributeReference;
        if (ent == null) return null;
        // Despite its name, this variable holds the Teigha AttributeReference being built.
        var hmAttRef = new Teigha.DatabaseServices.AttributeReference();
        SetCommonTeighaProperties(hmAttRef, ent);
        SetIndividualProperties(hmAttRef, ent);

        return hmAttRef;
    }

    public override Entities.HmEntity CreateHmEntity(Entity entity)
    {
        var hmAttRef = entity as Teigha.DatabaseServices.AttributeReference;
        if (hmAttRef == null)
            return null;

        var hmPt = ConvertGeometry.ToHmPoint3d(hmAttRef.Position);

        // The raw Rotation value goes into the constructor. The TextControl base step inside
        // SetIndividualHmProperties then reassigns Rotation through RadAng.
        double h = hmAttRef.Height;
        double r = hmAttRef.Rotation;
        string s = hmAttRef.TextString;

        var res = new Entities.HmAttributeReference(hmPt, h, r, s);
        SetIndividualHmProperties(hmAttRef, res);
        return res;
    }

    /// <summary>
    /// Returns false when either cast fails, leaving the entity unchanged.
    /// </summary>
    public override bool UpdateTeighaEntity(Entity ent, Entities.HmEntity hmEnt)
    {
        AttributeReference acAttRef = ent as AttributeReference;
        if (acAttRef == null)
            return false;
        Entities.HmAttributeReference hmAttRef = hmEnt as Entities.HmAttributeReference;
        if (hmAttRef == null)
            return false;

        UpdateCommonTeighaProperties(acAttRef, hmAttRef);
        SetIndividualProperties(acAttRef, hmAttRef);

        return true;
    }

    public override void SetIndividualProperties(Entity ent, Entities.HmEntity hmEnt)
    {
        var acAttRef = ent as AttributeReference;
        var hmAttRef = hmEnt as Entities.HmAttributeReference;

        base.SetIndividualProperties(acAttRef, hmAttRef);
        // UpgradeOpen puts the attribute in write mode before Tag and the optional members are
        // assigned.
        acAttRef.UpgradeOpen();
        acAttRef.Tag = hmAttRef.Tag;

        // Each nullable member is applied only when set. A null member leaves the Teigha value as
        // it already was.
        if (hmAttRef.MTextAttribute != null)
            acAttRef.MTextAttribute = new MTextControl(this.Document).CreateTeighaEntity(hmAttRef.MTextAttribute) as MText;

        if (hmAttRef.LockPositionInBlock != null)
            acAttRef.LockPositionInBlock = hmAttRef.LockPositionInBlock.Value;

        if (hmAttRef.IsMTextAttribute != null)
            acAttRef.IsMTextAttribute = hmAttRef.IsMTextAttribute.Value;

        if (hmAttRef.Invisible != null)
            acAttRef.Invisible = hmAttRef.Invisible.Value;

        if (hmAttRef.FieldLength != null)
            acAttRef.FieldLength = hmAttRef.FieldLength.Value;
    }

    public override void SetIndividualHmProperties(Entity ent, Entities.HmEntity hmEnt)
    {
        var acAttRef = ent as AttributeReference;
        var hmAttRef = hmEnt as Entities.HmAttributeReference;

        base.SetIndividualHmProperties(acAttRef, hmAttRef);

        // These flags are copied unconditionally, so after a read all four Hm members hold values.
        hmAttRef.FieldLength = acAttRef.FieldLength;
        hmAttRef.Invisible = acAttRef.Invisible;
        hmAttRef.IsMTextAttribute = acAttRef.IsMTextAttribute;
        hmAttRef.LockPositionInBlock = acAttRef.LockPositionInBlock;

        if (acAttRef.MTextAttribute != null)
            hmAttRef.MTextAttribute = new MTextControl(this.Document).CreateHmEntity(acAttRef.MTextAttribute) as Entities.HmMText;

        // An empty or null Tag is not copied, so the Hm object keeps its existing Tag.
        if (!String.IsNullOrEmpty(acAttRef.Tag))
            hmAttRef.Tag = acAttRef.Tag;
    }
}
