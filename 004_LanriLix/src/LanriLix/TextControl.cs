/*
 * Converts single-line text between Teigha DBText and HmText. It also serves as the base for
 * attribute references. Writing to Teigha copies the geometry, angles, justification and string,
 * then resolves a style name to a TextStyleId in the document's text style table. Reading back
 * builds an HmText from both points, then SetIndividualHmProperties overwrites angles and only one
 * of the points, chosen by justification. Angles pass through AngRad toward Teigha and RadAng
 * toward the Hm model.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;
using HmGeometry;
namespace LanriLix;
internal class TextControl : EntityControl
{
    public override Entity CreateTeighaEntity(Entities.HmEntity hmEnt)
    {
        Entities.HmText ent = hmEnt as Entities.HmText;
        // Returns null when hmEnt is not an HmText. Common properties are set before the
        // text-specific ones.
        if (ent == null) return null;
        var hmText = new DBText();
        SetCommonTeighaProperties(hmText, ent);
        SetIndividualProperties(hmText, ent);
        return hmText;
    }

    public override Entities.HmEntity CreateHmEntity(Entity entity)
    {
        DBText text = entity as DBText;
        var pointInsert = ConvertGeometry.ToHmPoint3d(text.Position);

        var pointAlign = ConvertGeometry.ToHmPoint3d(text.AlignmentPoint);
        double height = text.Height;
        double rotation = text.Rotation;
        string textString = text.TextString;
        var ap = text.Justify;
        // The constructor receives the raw Rotation. SetIndividualHmProperties then replaces it
        // with the RadAng value and overwrites one of the two points.
        var res = new Entities.HmText(pointInsert, pointAlign, ap, height, rotation, textString);
        SetIndividualHmProperties(text, res);
        return res;
    }

    /// <summary>
    /// Returns false if either argument is of the wrong type.
    /// </summary>
    public override bool UpdateTeighaEntity(Entity ent, Entities.HmEntity hmEnt)
    {
        var hmText = hmEnt as Entities.HmText;
        if (hmText == null) return false;

        var acText = ent as DBText;
        if (acText == null) return false;

        UpdateCommonTeighaProperties(acText, hmText);
        SetIndividualProperties(acText, hmText);

        return true;
    }
    
    public override void SetIndividualProperties(Entity ent, Entities.HmEntity hmEnt)
    {
        var acText = ent as DBText;
        var hmText = hmEnt as Entities.HmText;
        
        // Annotative, Oblique and Justify are read through .Value, so they must be non-null on
        // entry. WidthFactor is the only optional value here.
        acText.Annotative = hmText.Annotative.Value;

        if (hmText.WidthFactor != null)
            acText.WidthFactor = hmText.WidthFactor.Value;

        // Rotation and Oblique go through AngRad here. SetIndividualHmProperties applies RadAng in
        // the other direction.
        acText.Rotation = hmText.Rotation.AngRad();

        acText.Position = ConvertGeometry.ToPoint3d(hmText.Position);
        acText.Oblique = hmText.Oblique.Value.AngRad();
        acText.Normal = ConvertGeometry.ToVector3d(hmText.Normal);
        
        // Justify is set before AlignmentPoint, and Position is set earlier still.
        acText.Justify = hmText.Justify.Value;
        acText.AlignmentPoint = ConvertGeometry.ToPoint3d(hmText.AlignmentPoint);
        acText.Height = hmText.Height;
        acText.TextString = hmText.TextString;

        // The lookup runs only for a non-empty name and requires Document to be set. An unknown
        // name leaves TextStyleId unchanged. The transaction is only read from and is disposed
        // without a commit.
        if (!String.IsNullOrEmpty(hmText.TextStyleName))
        {
            using (Transaction tr = this.Document.GetDatabase().TransactionManager.StartTransaction())
            using (var ts = tr.GetObject(this.Document.GetDatabase().TextStyleTableId, OpenMode.ForRead) as TextStyleTable)
            {
                if (ts.Has(hmText.TextStyleName))
                {
                    acText.TextStyleId = ts[hmText.TextStyleName];
                }
            }
        }
    }

    public virtual void SetIndividualHmProperties(Entity ent, Entities.HmEntity hmEnt)
    {
        var acText = ent as DBText;
        var hmText = hmEnt as Entities.HmText;

        hmText.WidthFactor = acText.WidthFactor;

        hmText.Rotation = acText.Rotation.RadAng();
        hmText.Oblique = acText.Oblique.RadAng();

        hmText.Normal = ConvertGeometry.ToHmVector3d(acText.Normal);

        hmText.Justify = acText.Justify;

        // For BaseLeft only Position is refreshed. Any other justification refreshes only
        // AlignmentPoint. For example, with MiddleCenter, Position keeps the value given to the
        // HmText constructor.
        if (hmText.Justify == AttachmentPoint.BaseLeft)
            hmText.Position = ConvertGeometry.ToHmPoint3d(acText.Position);
        else
            hmText.AlignmentPoint = ConvertGeometry.ToHmPoint3d(acText.AlignmentPoint);

        hmText.Height = acText.Height;
        // The style is stored by name. SetIndividualProperties turns it back into an id through
        // the text style table.
        hmText.TextStyleName = acText.TextStyleName;
    }
}
