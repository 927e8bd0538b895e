/*
 * Maps Teigha ArcDimension entities to and from HmArcDimension. Unlike the other dimension
 * controls, creation passes the center, both extension-line points and the arc point through the
 * ArcDimension constructor. It then calls only the DimensionControl base for individual
 * properties. Reading into the Hm model likewise uses the HmArcDimension constructor and copies
 * Layer, but does not call SetIndividualHmProperties. Update reuses an existing entity and
 * reassigns all four points through this class's override.
 */
using HmGeometry;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace LanriLix;

internal class ArcDimensionControl : DimensionControl
{
    public override Entity CreateTeighaEntity(Entities.HmEntity hmEnt)
    {
        Entities.HmArcDimension ent = hmEnt as Entities.HmArcDimension;
        if (ent == null) return null;
        var center = ConvertGeometry.ToPoint3d(ent.CenterPoint);
        var p1 = ConvertGeometry.ToPoint3d(ent.XLine1Point);
        var p2 = ConvertGeometry.ToPoint3d(ent.XLine2Point);
        var p3 = ConvertGeometry.ToPoint3d(ent.ArcPoint);
        // The dimension is built with an empty text and ObjectId.Null as its style. Those values
        // change only if later calls assign them.
        var acadDim = new ArcDimension(center,p1, p2, p3,"",ObjectId.Null);
        SetCommonTeighaProperties(acadDim, ent);
        // This skips this class's override, because the four points were already set by the
        // constructor.
        base.SetIndividualProperties(acadDim, ent);
        return acadDim;
    }

    public override Entities.HmEntity CreateHmEntity(Entity entity)
    {
        var acadDim = entity as ArcDimension;
        // Dimension text and style name go straight into the HmArcDimension constructor. Layer is
        // the only other value copied.
        var res = new Entities.HmArcDimension(ConvertGeometry.ToHmPoint3d(acadDim.CenterPoint),
                                      ConvertGeometry.ToHmPoint3d(acadDim.XLine1Point),
                                      ConvertGeometry.ToHmPoint3d(acadDim.XLine2Point),
                                      ConvertGeometry.ToHmPoint3d(acadDim.ArcPoint),
                                      acadDim.DimensionText, acadDim.DimensionStyleName);
        res.Layer = acadDim.Layer;
        return res;
    }

    /// <summary>
    /// Returns false if either argument is not an arc dimension of the matching kind.
    /// </summary>
    public override bool UpdateTeighaEntity(Entity ent, Entities.HmEntity hmEnt)
    {
        Entities.HmArcDimension hmArDim = hmEnt as Entities.HmArcDimension;
        if (hmArDim == null) return false;
        ArcDimension acArDim = ent as ArcDimension;
        if (acArDim == null) return false;

        UpdateCommonTeighaProperties(acArDim, hmArDim);
        SetIndividualProperties(acArDim, hmArDim);

        return true;
    }

    public override void SetIndividualProperties(Entity ent, Entities.HmEntity hmEnt)
    {
        ArcDimension acBaseDim = ent as ArcDimension;
        var hmBaseDim = hmEnt as Entities.HmArcDimension;
        // The base values are written first. The four points assigned afterwards take precedence
        // over any of them.
        base.SetIndividualProperties(acBaseDim, hmBaseDim);
        acBaseDim.XLine1Point = ConvertGeometry.ToPoint3d(hmBaseDim.XLine1Point);
        acBaseDim.XLine2Point = ConvertGeometry.ToPoint3d(hmBaseDim.XLine2Point);
        acBaseDim.CenterPoint = ConvertGeometry.ToPoint3d(hmBaseDim.CenterPoint);
        acBaseDim.ArcPoint = ConvertGeometry.ToPoint3d(hmBaseDim.ArcPoint);
    }
}
