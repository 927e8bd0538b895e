/*
 * Converts diametric dimensions between HmDiametricDimension and Teigha DiametricDimension.
 * Creation builds an empty DiametricDimension, then applies common and individual properties.
 * Update reuses an existing entity via UpdateCommonTeighaProperties. In both cases
 * SetIndividualProperties lets the DimensionControl base write first and then sets the chord point
 * and far chord point.
 */
using HmGeometry;
using Teigha.DatabaseServices;
namespace LanriLix;
internal class DiametricDimensionControl : DimensionControl
{
    public override Entity CreateTeighaEntity(Entities.HmEntity hmEnt)
    {
        Entities.HmDiametricDimension ent = hmEnt as Entities.HmDiametricDimension;
        // Returns null when hmEnt is not an HmDiametricDimension.
        if (ent == null) return null;
        var acadDim = new DiametricDimension();
        SetCommonTeighaProperties(acadDim, ent);
        SetIndividualProperties(acadDim, ent);
        return acadDim;
    }

    public override Entities.HmEntity CreateHmEntity(Entity entity)
    {
        var acadDim = entity as DiametricDimension;

        var hmDim = new Entities.HmDiametricDimension();

        // Only the two chord points are copied directly. Unlike the aligned and arc controls,
        // Layer is not set here.
        hmDim.ChordPoint = ConvertGeometry.ToHmPoint3d(acadDim.ChordPoint);
        hmDim.FarChordPoint = ConvertGeometry.ToHmPoint3d(acadDim.FarChordPoint);

        SetIndividualHmProperties(acadDim, hmDim);

        return hmDim;
    }

    /// <summary>
    /// Both casts must match, or false is returned with nothing changed.
    /// </summary>
    public override bool UpdateTeighaEntity(Entity ent, Entities.HmEntity hmEnt)
    {
        Entities.HmDiametricDimension hmCadDim = hmEnt as Entities.HmDiametricDimension;
        if (hmCadDim == null) return false;
        DiametricDimension acCadDim = ent as DiametricDimension;
        if (acCadDim == null) return false;

        UpdateCommonTeighaProperties(acCadDim, hmCadDim);
        SetIndividualProperties(acCadDim, hmCadDim);

        return true;
    }

    public override void SetIndividualProperties(Entity ent, Entities.HmEntity hmEnt)
    {
        DiametricDimension acBaseDim = ent as DiametricDimension;
        var hmBaseDim = hmEnt as Entities.HmDiametricDimension;

        // The base runs before the chord points, so the two points set below take precedence.
        base.SetIndividualProperties(acBaseDim, hmBaseDim);

        acBaseDim.ChordPoint = ConvertGeometry.ToPoint3d(hmBaseDim.ChordPoint);
        acBaseDim.FarChordPoint = ConvertGeometry.ToPoint3d(hmBaseDim.FarChordPoint);
    }
}
