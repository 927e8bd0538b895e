/*
 * Converts radius dimensions between the Hm model and Teigha's RadialDimension in both directions,
 * and updates an existing Teigha entity in place. Creation and update both write the shared
 * dimension properties first. This class's SetIndividualProperties then adds center, chord point
 * and leader length on top of the base class's values.
 */
using HmGeometry;
using Teigha.DatabaseServices;
namespace LanriLix;
internal class RadialDimensionControl : DimensionControl
{
    public override Entity CreateTeighaEntity(Entities.HmEntity hmEnt)
    {
        Entities.HmRadiusDimension ent = hmEnt as Entities.HmRadiusDimension;
        if (ent == null) return null;
        // The constructor already receives center, chord point and leader length.
        // SetIndividualProperties writes them again, so creation and update end with the same
        // values.
        var acadDim = new RadialDimension(ConvertGeometry.ToPoint3d(ent.Center), ConvertGeometry.ToPoint3d(ent.ChordPoint), ent.LeaderLength, ent.DimensionText, ObjectId.Null);
        SetCommonTeighaProperties(acadDim, ent);
        SetIndividualProperties(acadDim, ent);
        return acadDim;
    }

    public override Entities.HmEntity CreateHmEntity(Entity entity)
    {
        var acadDim = entity as RadialDimension;

        var hmDim = new Entities.HmRadiusDimension(ConvertGeometry.ToHmPoint3d(acadDim.Center),
                                                  ConvertGeometry.ToHmPoint3d(acadDim.ChordPoint),
                                                  acadDim.LeaderLength, acadDim.DimensionText);
        // Only the layer is copied here directly; the base class's SetIndividualHmProperties
        // handles the rest.
        hmDim.Layer = acadDim.Layer;

        SetIndividualHmProperties(acadDim, hmDim);

        return hmDim;
    }

    public override bool UpdateTeighaEntity(Entity ent, Entities.HmEntity hmEnt)
    {
        Entities.HmRadiusDimension hmRaDim = hmEnt as Entities.HmRadiusDimension;
        if (hmRaDim == null) return false;
        RadialDimension acRaDim = ent as RadialDimension;
        if (acRaDim == null) return false;

        // Update differs from creation only in using UpdateCommonTeighaProperties on the existing
        // entity. It returns false when either argument is not a radius dimension.
        UpdateCommonTeighaProperties(acRaDim, hmRaDim);
        SetIndividualProperties(acRaDim, hmRaDim);

        return true;
    }

    public override void SetIndividualProperties(Entity ent, Entities.HmEntity hmEnt)
    {
        RadialDimension acBaseDim = ent as RadialDimension;
        var hmBaseDim = hmEnt as Entities.HmRadiusDimension;
        base.SetIndividualProperties(acBaseDim, hmBaseDim);
        acBaseDim.Center = ConvertGeometry.ToPoint3d(hmBaseDim.Center);
        acBaseDim.ChordPoint = ConvertGeometry.ToPoint3d(hmBaseDim.ChordPoint);
        acBaseDim.LeaderLength = hmBaseDim.LeaderLength;
    }
}
