/*
 * Converts leaders between the Hm model and Teigha. The annotation, text style and arrow block
 * travel in the Hm leader as handle values and are turned back into object ids through
 * AssignOidIfNotEquals. The dimension style travels by name. Creation and update both rebuild the
 * vertex list only when it differs, copy the dimension values, and then re-evaluate the leader
 * when an annotation is attached.
 */
using System;
using DimStyleList = System.Collections.Generic.Dictionary<string, Teigha.DatabaseServices.ObjectId>;
using LanriLix.Entities;
using HmGeometry;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using System.Collections.Generic;

namespace LanriLix
{
    internal class LeaderControl : CurveControl
    {
        public override Teigha.DatabaseServices.Entity CreateTeighaEntity(HmEntity hmEnt)
        {
            HmLeader hmLeader = hmEnt as HmLeader;
            if (hmLeader == null)
                return null;

            Leader tgLeader = new Leader();
            SetCommonTeighaProperties(tgLeader, hmLeader);
            SetIndividualProperties(tgLeader, hmLeader);

            // Annotation holds the handle value copied in CreateHmEntity, so a positive value
            // marks a leader with an attached annotation that needs evaluating.
            if (hmLeader.Annotation > 0)
            {
                tgLeader.EvaluateLeader();
            }

            return tgLeader;
        }

        public override HmEntity CreateHmEntity(Teigha.DatabaseServices.Entity entity)
        {
            Leader leader = entity as Leader;

            List<HmPoint3D> vertices = new List<HmPoint3D>();
            for (int i = 0; i < leader.NumVertices; i++)
            {
                vertices.Add(ConvertGeometry.ToHmPoint3d(leader.VertexAt(i)));
            }
            HmPolyline3D polyline = new HmPolyline3D();

            polyline.Vertices = vertices;

            // The vertices are wrapped in a 3D polyline. The text style and arrow block are stored
            // as handle values, and the dimension line color as its color index.
            HmLeader hmLeader = new HmLeader(polyline)
            {
                DimensionStyleName = leader.DimensionStyleName,
                HasArrowHead = leader.HasArrowHead,
                Dimasz = leader.Dimasz,
                IsSplined = leader.IsSplined,
                Annotation = leader.Annotation.Handle.Value,
                AnnotationOffset = ConvertGeometry.ToHmVector3d(leader.AnnotationOffset),
                Dimtxsty = leader.TextStyleId.Handle.Value,
                Dimgap = leader.Dimgap,
                Dimscale = leader.Dimscale,
                Dimtxt = leader.Dimtxt,
                Dimclrd = leader.Dimclrd.ColorIndex,
                Dimldrblk = leader.Dimldrblk.Handle.Value,
                Dimsah = leader.Dimsah,
                Dimtad = leader.Dimtad
            };

            return hmLeader;
        }

        public override bool UpdateTeighaEntity(Entity ent, HmEntity hmEnt)
        {
            HmLeader hmEntity = hmEnt as HmLeader;
            if (hmEntity == null)
                return false;

            Leader tgEntity = ent as Leader;
            if (tgEntity == null)
                return false;

            UpdateCommonTeighaProperties(tgEntity, hmEntity);
            SetIndividualProperties(tgEntity, hmEntity);

            // Checked after SetIndividualProperties, because that call is what assigns the
            // annotation id from the Hm handle.
            if (!tgEntity.Annotation.IsNull)
            {
                tgEntity.EvaluateLeader();
            }
            return true;
        }

        public override void SetIndividualProperties(Entity ent, HmEntity hmEnt)
        {
            Leader leader = ent as Leader;
            HmLeader hmLeader = hmEnt as HmLeader;

            bool vListSame = false;

            // if vertex counts are the same test vertex coordinates
            if (hmLeader.VertexList != null && leader.NumVertices == hmLeader.NumVertices)
            {
                vListSame = true;    //be optimistic

                for (int i = 0; i < hmLeader.NumVertices; i++)
                {
                    if (!hmLeader.VertexList[i].Equals(leader.VertexAt(i).ToArray()))
                    {
                        vListSame = false;
                        break;
                    }
                }

                //get dist from first vertex to second vertex
                double vDist = hmLeader.VertexList[0].GetDistance(hmLeader.VertexList[1]);
            }

            // A missing VertexList leaves the existing vertices untouched; a different count or
            // any differing coordinate replaces them all. Example: 3 current vertices against 4 Hm
            // vertices skip the comparison, so all 3 are removed and 4 are appended.
            if (!vListSame && hmLeader.VertexList != null)
            {
                // remove all existing vertices
                while (leader.NumVertices > 0)
                {
                    // Vertices are removed from the end one by one until none are left, then every
                    // Hm vertex is appended in order.
                    leader.RemoveLastVertex();
                }

                // add all hm vertices
                foreach (HmPoint3D vert in hmLeader.VertexList)
                {
                    leader.AppendVertex(ConvertGeometry.ToPoint3d(vert));
                }
            }

            leader.Annotation = AssignOidIfNotEquals(leader.Annotation, hmLeader.Annotation);
            leader.AnnotationOffset = ConvertGeometry.ToVector3d(hmLeader.AnnotationOffset);
            leader.HasArrowHead = hmLeader.HasArrowHead;
            leader.IsSplined = hmLeader.IsSplined;
            // The style name is reset to Standard first, so it stays Standard when the Hm leader
            // has no style name or the lookup returns a null id.
            leader.DimensionStyleName = "Standard";

            if (!String.IsNullOrEmpty(hmLeader.DimensionStyleName))
            {
                ObjectId newId = DimStyleControl.GetDimStyleObjectId(leader.Database, hmLeader.DimensionStyleName);
                if (!newId.IsNull)
                {
                    if (!(leader.DimensionStyle.Equals(newId)))
                        leader.DimensionStyle = newId;
                }
            }

            leader.TextStyleId = AssignOidIfNotEquals(leader.TextStyleId, hmLeader.Dimtxsty);
            leader.Dimasz = hmLeader.Dimasz;
            // The stored color index is rebuilt as an ACI color.
            leader.Dimclrd = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, hmLeader.Dimclrd);
            leader.Dimgap = hmLeader.Dimgap;
            leader.Dimldrblk = AssignOidIfNotEquals(leader.Dimldrblk, hmLeader.Dimldrblk);
            // The dimension line weight comes from the common LineWeight property, not from a
            // separate Hm dimension field.
            leader.Dimlwd = hmLeader.LineWeight;
            leader.Dimsah = hmLeader.Dimsah;
            leader.Dimscale = hmLeader.Dimscale;
            leader.Dimtad = hmLeader.Dimtad;
            leader.Dimtxt = hmLeader.Dimtxt;


        }
    }
}
