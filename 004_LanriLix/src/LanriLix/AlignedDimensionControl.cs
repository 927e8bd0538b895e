/*
 * Converts aligned dimensions in both directions between the Hm entity model and Teigha
 * AlignedDimension objects. Creation builds a fresh AlignedDimension and applies common properties
 * before the type-specific ones. Update instead runs on an existing entity through
 * UpdateCommonTeighaProperties. Both paths finish in SetIndividualProperties, which lets the
 * DimensionControl base write first and then sets the three points and the oblique angle.
 */
using HmGeometry;
using Teigha.DatabaseServices;
namespace LanriLix;
internal class AlignedDimensionControl : DimensionControl
{
    /// <summary>
    /// Returns null when hmEnt is not an HmAlignedDimension. Otherwise it applies common properties
    /// before individual ones, so the individual values win if both touch the same property.
    /// </summary>
    public override Entity CreateTeighaEntity(Entities.HmEntity hmEnt)
    {
        Entities.HmAlignedDimension ent = hmEnt as Entities.HmAlignedDimension;
        if (ent == null) return null;
        var acadDim = new AlignedDimension();
        SetCommonTeighaProperties(acadDim, ent);
        SetIndividualProperties(acadDim, ent);
        return acadDim;
    }

    public override Entities.HmEntity CreateHmEntity(Entity entity)
    {
        var hmDim = new Entities.HmAlignedDimension();

        var acadDim = entity as AlignedDimension;

        // Oblique is copied without conversion here, while SetIndividualProperties passes it
        // through AngRad on the way back to Teigha.
        hmDim.Oblique = acadDim.Oblique;

        hmDim.XLine1Point = ConvertGeometry.ToHmPoint3d(acadDim.XLine1Point);
        hmDim.XLine2Point = ConvertGeometry.ToHmPoint3d(acadDim.XLine2Point);
        hmDim.DimLinePoint = ConvertGeometry.ToHmPoint3d(acadDim.DimLinePoint);

        // Layer is copied explicitly here, before the inherited SetIndividualHmProperties runs.
        hmDim.Layer = acadDim.Layer;

        SetIndividualHmProperties(acadDim, hmDim);

        return hmDim;
    }

    /// <summary>
    /// Both casts must succeed. On a type mismatch it returns false without changing the entity.
    /// </summary>
    public override bool UpdateTeighaEntity(Entity ent, Entities.HmEntity hmEnt)
    {
        Entities.HmAlignedDimension hmAlDim = hmEnt as Entities.HmAlignedDimension;
        if (hmAlDim == null) return false;
        AlignedDimension acAlDim = ent as AlignedDimension;
        if (acAlDim == null) return false;

        UpdateCommonTeighaProperties(acAlDim, hmAlDim);
        SetIndividualProperties(acAlDim, hmAlDim);

        return true;
    }
    public override void SetIndividualProperties(Entity ent, Entities.HmEntity hmEnt)
    {
        AlignedDimension acBaseDim = ent as AlignedDimension;
        var hmBaseDim = hmEnt as Entities.HmAlignedDimension;
        // The base runs first, so the points and oblique assigned below override anything it sets.
        base.SetIndividualProperties(acBaseDim, hmBaseDim);
        acBaseDim.DimLinePoint = ConvertGeometry.ToPoint3d(hmBaseDim.DimLinePoint);
        acBaseDim.XLine1Point = ConvertGeometry.ToPoint3d(hmBaseDim.XLine1Point);
        acBaseDim.XLine2Point = ConvertGeometry.ToPoint3d(hmBaseDim.XLine2Point);

        acBaseDim.Oblique = hmBaseDim.Oblique.AngRad();
    }
}
