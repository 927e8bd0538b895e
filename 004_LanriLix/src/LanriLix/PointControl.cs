/*
 * Converts single points between HmPoint and the Teigha DBPoint; apart from the shared properties,
 * only the position is carried.
 */
using Teigha.DatabaseServices;
using LanriLix.Entities;
using Teigha.Geometry;
using HmGeometry;
using Teigha.Colors;

namespace LanriLix
{
    class PointControl : EntityControl
    {
        public override Entity CreateTeighaEntity(HmEntity hmEnt)
        {
            if (hmEnt is not HmPoint hmPoint)
                return null;

            // The constructor receives the position, so creation needs no SetIndividualProperties
            // call.
            var point = new DBPoint(hmPoint.Position.ToPoint3d());

            SetCommonTeighaProperties(point,hmPoint);
            return point;
        }

        public override HmEntity CreateHmEntity(Entity entity)
        {
            var point = entity as DBPoint;
            // Only the position is copied here; the shared properties are not read back.
            return new HmPoint(point.Position.ToHmPoint3d());
        }

        public override bool UpdateTeighaEntity(Entity ent, HmEntity hmEnt)
        {
            // Returns false without changing anything when either argument has the wrong type.
            if(ent is  not DBPoint point)
                return false;
            
            if(hmEnt is not HmPoint hmPoint)
                return false;

            SetIndividualProperties(point, hmPoint);
            SetCommonTeighaProperties(point, hmPoint);

            return true;
        }

        public override void SetIndividualProperties(Entity ent, HmEntity hmEnt)
        {
            var point = ent as DBPoint;
            var hmPoint = hmEnt as HmPoint;

            point.Position = hmPoint.Position.ToPoint3d();

        }
    }
}
