/*
 * Adds edit operations to EntityList as extension methods, and each one hands the list to the
 * list's Document and passes back its result. The methods that produce new entities turn the
 * document's output into a List<HmEntity> through Cast, which throws InvalidCastException if an
 * element is not an HmEntity. TrimRegion is the only one that narrows its input first, by asking
 * the list's quad tree for the objects whose bounds meet a rectangle.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LanriLix.Entities;

namespace LanriLix
{
    public static class EntityListExt
    {
        #region Additional Functions

        public static bool Move(this EntityList i_thisList, HmGeometry.HmVector3D i_direction, string i_hmDocName = "")
        {
            return i_thisList.Document.Move(i_thisList, i_direction);
        }

        public static bool Rotate(this EntityList i_thisList, double i_ang, HmGeometry.HmVector3D i_axis, HmGeometry.HmPoint3D i_center, bool i_useRadian = true, string i_hmDocName = "")
        {
            return i_thisList.Document.Rotate(i_thisList, i_ang, i_axis, i_center, i_useRadian);
        }

        public static bool Scale(this EntityList i_thisList, double i_sclFac, HmGeometry.HmPoint3D i_center, string i_hmDocName = "")
        {
            return i_thisList.Document.Scale(i_thisList, i_sclFac, i_center);
        }

        public static bool Mirror(this EntityList i_thisList, HmGeometry.HmPoint3D i_mirrorPt1, HmGeometry.HmPoint3D i_mirrorPt2, string i_hmDocName = "")
        {
            return i_thisList.Document.Mirror(i_thisList, i_mirrorPt1, i_mirrorPt2);
        }

        public static bool Copy(this EntityList i_thisList, HmGeometry.HmVector3D i_dispVec, out List<HmEntity> o_copiedEnts, string i_hmDocName = "")
        {
            o_copiedEnts = null;

            // Failure is reported when the document call returns false and also when it returns no
            // sequence; in both cases o_copiedEnts stays null.
            if (i_thisList.Document.Copy(i_thisList, i_dispVec, out var copiedEnts) == false || copiedEnts == null)
                return false;
            o_copiedEnts = copiedEnts.Cast<HmEntity>().ToList();
            return true;
        }

        public static bool Explode(this EntityList i_thisList, out List<HmEntity> o_explodedEnts, string i_hmDocName = "")
        {
            o_explodedEnts = null;
            // The document's own return value is not read, so success is judged from the output
            // alone; an empty explosion also returns false.
            i_thisList.Document.Explode(i_thisList, out var subEnts);
            if (subEnts == null)
                return false;
            o_explodedEnts = subEnts.Cast<HmEntity>().ToList();
            return (o_explodedEnts != null && o_explodedEnts.Count > 0);
        }

        public static bool Trim(this EntityList i_thisList, List<HmEntity> i_cutters, List<HmGeometry.HmPoint3D> i_pickPts, out List<HmEntity> o_trimmedEnts)
        {
            o_trimmedEnts = null;

            // An empty list returns false before the document is asked to trim anything.
            if (i_thisList.Count <= 0)
                return false;

            i_thisList.Document.Trim(i_thisList, i_cutters, i_pickPts, out var trimmedEnts);
            if (trimmedEnts == null)
                return false;
            o_trimmedEnts = trimmedEnts.Cast<HmEntity>().ToList();
            return (o_trimmedEnts != null && o_trimmedEnts.Count > 0);
        }
        public static bool TrimRegion(this EntityList entities, RectangleF rect, HmGeometry.HmPolyline2D cutter, bool trimInside, out List<HmEntity> entsToKeep, out List<HmEntity> entsToDel, out List<HmEntity> entsTrimmed)
        {
            //pick box에 따른 선택 Entitest 
            var ents = entities.QTree.GetObjects(rect).Select(x => entities.GetHmEntityById(x.ObjectId)); 
            
            // The selection is a deferred LINQ query, so the quad tree lookup and the id-to-entity
            // mapping run only when Document.TrimRegion enumerates ents, and they run again on
            // each enumeration. Each hit carries an ObjectId, which GetHmEntityById turns back
            // into an entity of this list.
            return entities.Document.TrimRegion(ents, cutter, trimInside, out entsToKeep, out entsToDel, out entsTrimmed, false);
        }
        public static bool Extend(this EntityList i_thisList, List<HmEntity> i_borders, List<HmGeometry.HmPoint3D> i_pickPts)
        {
            return i_thisList.Document.Extend(i_thisList, i_borders, i_pickPts);
        }

        public static bool Fillet(this EntityList i_thisList, List<HmEntity> i_thatEnts, List<HmGeometry.HmPoint3D> i_thisPickPts, List<HmGeometry.HmPoint3D> i_thatPickPts, double i_radius, bool i_adjustLen, out List<HmEntity> o_filletEnts)
        {
            o_filletEnts = null;

            // The single i_adjustLen value is passed in both of the two positions that follow the
            // radius.
            var result = i_thisList.Document.Fillet(i_thisList, i_thatEnts, i_thisPickPts, i_thatPickPts, i_radius, i_adjustLen, i_adjustLen, out var filletEnts);
            // The as cast leaves o_filletEnts null when the document's output is not a
            // List<HmEntity>, but the document's result is still returned.
            o_filletEnts = filletEnts as List<HmEntity>;
            return result;
        }

        #endregion
    }
}
