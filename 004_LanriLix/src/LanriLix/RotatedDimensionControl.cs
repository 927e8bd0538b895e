/*
 * Converts rotated dimensions between the Hm model and Teigha's RotatedDimension in both
 * directions, and updates existing Teigha entities in place. Unlike the radial converter, creation
 * starts from an empty RotatedDimension. It relies on SetIndividualProperties to fill rotation,
 * dimension-line point and both extension-line points after the shared properties.
 */
using HmGeometry;
using Teigha.DatabaseServices;
namespace LanriLix;
internal class RotatedDimensionControl : DimensionControl
{
    public override Entity CreateTeighaEntity(Entities.HmEntity hmEnt)
    {
        Entities.HmRotatedDimension ent = hmEnt as Entities.HmRotatedDimension;
        if (ent == null) return null;
        // Nothing is set at construction, so every geometric value comes from
        // SetIndividualProperties below.
        var acadDim = new RotatedDimension();
        SetCommonTeighaProperties(acadDim, ent);
        SetIndividualProperties(acadDim, ent);
        return acadDim;
    }

    public override Entities.HmEntity CreateHmEntity(Entity entity)
    {
        var acadDim = entity as RotatedDimension;

        // The Hm constructor takes rotation, then the two extension-line points, then the
        // dimension-line point.
        var hmDim = new Entities.HmRotatedDimension(acadDim.Rotation,
                                                   ConvertGeometry.ToHmPoint3d(acadDim.XLine1Point),
                                                   ConvertGeometry.ToHmPoint3d(acadDim.XLine2Point),
                                                   ConvertGeometry.ToHmPoint3d(acadDim.DimLinePoint));
        hmDim.Layer = acadDim.Layer;

        SetIndividualHmProperties(acadDim, hmDim);

        return hmDim;
    }

    public override bool UpdateTeighaEntity(Entity ent, Entities.HmEntity hmEnt)
    {
        Entities.HmRotatedDimension hmRoDim = hmEnt as Entities.HmRotatedDimension;
        if (hmRoDim == null) return false;
        RotatedDimension acRoDim = ent as RotatedDimension;
        if (acRoDim == null) return false;

        // Returns false, touching nothing, when either argument is not a rotated dimension.
        UpdateCommonTeighaProperties(acRoDim, hmRoDim);
        SetIndividualProperties(acRoDim, hmRoDim);

        return true;
    }

    public override void SetIndividualProperties(Entity ent, Entities.HmEntity hmEnt)
    {
        RotatedDimension acBaseDim = ent as RotatedDimension;
        var hmBaseDim = hmEnt as Entities.HmRotatedDimension;
        // Shared dimension values go through the base class first; rotation and the three points
        // are then written from the Hm entity.
        base.SetIndividualProperties(acBaseDim, hmBaseDim);
        acBaseDim.Rotation = hmBaseDim.Rotation;
        acBaseDim.DimLinePoint = ConvertGeometry.ToPoint3d(hmBaseDim.DimLinePoint);
        acBaseDim.XLine1Point = ConvertGeometry.ToPoint3d(hmBaseDim.XLine1Point);
        acBaseDim.XLine2Point = ConvertGeometry.ToPoint3d(hmBaseDim.XLine2Point);
    }
}
