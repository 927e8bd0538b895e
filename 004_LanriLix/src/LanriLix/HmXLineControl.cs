/*
 * Converts construction lines between HmXline and Teigha Xline in the same way as rays. Create and
 * update copy the base point and the normalized direction through SetIndividualProperties, and the
 * reverse direction builds the HmXline from the base point and the second point.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;
using LanriLix.Entities;
using LanriLix.Common.Log;

namespace LanriLix
{
    class XlineControl : CurveControl
    {
        /// <summary>
        /// Returns null for any Hm entity that is not an HmXline; common properties are set before
        /// the line-specific ones.
        /// </summary>
        public override Entity CreateTeighaEntity(HmEntity hmEnt)
        {
            HmXline hmXline = hmEnt as HmXline;
            if (hmXline == null)
            {
                return null;
            }

            Teigha.DatabaseServices.Xline resultXline = new Teigha.DatabaseServices.Xline();
            SetCommonTeighaProperties(resultXline, hmXline);
            SetIndividualProperties(resultXline, hmXline);
            return resultXline;
        }

        /// <summary>
        /// Returns null when the Teigha entity is not an Xline, and otherwise carries two points
        /// rather than a direction vector into the Hm model.
        /// </summary>
        public override HmEntity CreateHmEntity(Entity entity)
        {
            Teigha.DatabaseServices.Xline tgXline = entity as Teigha.DatabaseServices.Xline;
            if (tgXline == null)
            {
                return null;
            }

            return new HmXline(tgXline.BasePoint.ToHmPoint3d(), tgXline.SecondPoint.ToHmPoint3d());
        }

        /// <summary>
        /// Returns false and changes nothing when either argument has the wrong type.
        /// </summary>
        public override bool UpdateTeighaEntity(Entity ent, HmEntity hmEnt)
        {
            Teigha.DatabaseServices.Xline tgXline = ent as Teigha.DatabaseServices.Xline;
            if (tgXline == null)
            {
                return false;
            }

            HmXline hmXline = hmEnt as HmXline;
            if (hmXline == null)
            {
                return false;
            }

            UpdateCommonTeighaProperties(tgXline, hmXline);
            SetIndividualProperties(tgXline, hmXline);
            return true;
        }

        public override void SetIndividualProperties(Entity ent, HmEntity hmEnt)
        {
            Teigha.DatabaseServices.Xline tgXline = ent as Teigha.DatabaseServices.Xline;
            HmXline hmXline = hmEnt as HmXline;

            tgXline.BasePoint = hmXline.BasePoint.ToPoint3d();
            // The direction is written as the unit vector of UnitDir, so its length in the Hm
            // model does not matter.
            tgXline.UnitDir = hmXline.UnitDir.Normal.ToVector3d();
        }
    }
}
