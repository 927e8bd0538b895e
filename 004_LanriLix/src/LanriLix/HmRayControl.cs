/*
 * Converts rays between HmRay and Teigha Ray. Create and update both go through
 * SetIndividualProperties, which writes the base point and a normalized direction, and the reverse
 * direction builds the HmRay from the base point and the second point.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;
using LanriLix.Entities;
using LanriLix.Common.Log;

namespace LanriLix
{
    class RayControl : CurveControl
    {
        /// <summary>
        /// Returns null for any Hm entity that is not an HmRay; common properties are set before
        /// the ray-specific ones.
        /// </summary>
        public override Entity CreateTeighaEntity(HmEntity hmEnt)
        {
            HmRay hmRay = hmEnt as HmRay;
            if (hmRay == null)
            {
                return null;
            }

            Teigha.DatabaseServices.Ray resultRay = new Teigha.DatabaseServices.Ray();
            SetCommonTeighaProperties(resultRay, hmRay);
            SetIndividualProperties(resultRay, hmRay);
            return resultRay;
        }

        public override HmEntity CreateHmEntity(Entity entity)
        {
            Teigha.DatabaseServices.Ray tgRay = entity as Teigha.DatabaseServices.Ray;
            if (tgRay == null)
            {
                return null;
            }

            return new HmRay(tgRay.BasePoint.ToHmPoint3d(), tgRay.SecondPoint.ToHmPoint3d());
        }

        /// <summary>
        /// Returns false and changes nothing when either argument has the wrong type.
        /// </summary>
        public override bool UpdateTeighaEntity(Entity ent, HmEntity hmEnt)
        {
            Teigha.DatabaseServices.Ray tgRay = ent as Teigha.DatabaseServices.Ray;
            if (tgRay == null)
            {
                return false;
            }

            HmRay hmRay = hmEnt as HmRay;
            if (hmRay == null)
            {
                return false;
            }

            UpdateCommonTeighaProperties(tgRay, hmRay);
            SetIndividualProperties(tgRay, hmRay);
            return true;
        }

        public override void SetIndividualProperties(Entity ent, HmEntity hmEnt)
        {
            Teigha.DatabaseServices.Ray tgRay = ent as Teigha.DatabaseServices.Ray;
            HmRay hmRay = hmEnt as HmRay;

            tgRay.BasePoint = hmRay.BasePoint.ToPoint3d();
            // The direction is written as the unit vector of UnitDir, so its length in the Hm
            // model does not matter.
            tgRay.UnitDir = hmRay.UnitDir.Normal.ToVector3d();
        }
    }
}
