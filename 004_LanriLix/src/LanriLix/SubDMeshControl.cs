/*
 * Converts subdivision meshes between the HmSubDMesh model and Teigha SubDMesh entities.
 * CreateTeighaEntity, UpdateTeighaEntity and ModifyProperty all set geometry and vertex colors
 * through SetIndividualProperties. In the Teigha direction, colors are stored as ACI indices in
 * the model and as RGB EntityColor values on the entity. CreateHmEntity performs the reverse
 * conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Teigha.DatabaseServices;
using LanriLix.Entities;
using HmGeometry;
using Teigha.Geometry;
using System.Drawing;
using Teigha.Colors;

namespace LanriLix
{
    /// <summary>
    /// SubD Mesh 객체를 다루는 Control 클래스
    /// </summary>
    internal class SubDMeshControl : EntityControl
    {
        public override Teigha.DatabaseServices.Entity CreateTeighaEntity(HmEntity hmEnt)
        {
            HmSubDMesh hmMesh = hmEnt as HmSubDMesh;
            if (null == hmMesh)
            {
                return null;
            }

            SubDMesh retEnt = new SubDMesh();
            
            SetCommonTeighaProperties(retEnt, hmMesh);
            SetIndividualProperties(retEnt, hmMesh);
            
            return retEnt;
        }
        public override HmEntity CreateHmEntity(Teigha.DatabaseServices.Entity entity)
        {
            SubDMesh ent = entity as SubDMesh;

            HmSubDMesh retEnt = new HmSubDMesh();

            // The face array is copied unchanged, so the model keeps Teigha's layout of a vertex
            // count followed by that many vertex indices for each face.
            retEnt.FaceArray.AddRange(ent.FaceArray.ToArray().AsEnumerable());

            foreach(Teigha.Geometry.Point3d pt in ent.Vertices)
            {
                retEnt.Vertices.Add(ConvertGeometry.ToHmPoint3d(pt));
            }

            ColorConverter cv = new ColorConverter();

            foreach (EntityColor item in ent.VertexColorArray)
            {

                // Each RGB vertex color is reduced to an ACI index through the ColorConverter, so
                // colors without an exact ACI match are stored as that converter's result.
                short aciColor = cv.ColorToACI(System.Drawing.Color.FromArgb(item.Red, item.Green, item.Blue));
                retEnt.VertexColorArray.Add(aciColor);
            }
            return retEnt;
        }

        public override bool UpdateTeighaEntity(Teigha.DatabaseServices.Entity ent, HmEntity hmEnt)
        {
            SubDMesh teEnt = ent as SubDMesh;

            if (teEnt == null)
                return false;

            HmSubDMesh hmMesh = hmEnt as HmSubDMesh;
            if (null == hmMesh)
            {
                return false;
            }

            UpdateCommonTeighaProperties(teEnt, hmMesh);
            SetIndividualProperties(teEnt, hmMesh);
            
            return true;
        }

        /// <summary>
        /// Leaves the entity unchanged when the model has no vertices or no faces, since
        /// SetSubDMesh needs both.
        /// </summary>
        public override void SetIndividualProperties(Teigha.DatabaseServices.Entity ent, HmEntity hmEnt)
        {
            SubDMesh teEnt = ent as SubDMesh;
            HmSubDMesh hmMesh = hmEnt as HmSubDMesh;

            if (hmMesh.Vertices.Count < 1)
                return;

            if (hmMesh.FaceArray.Count < 1)
                return;

            Point3dCollection vtxArray = new Point3dCollection();
            foreach(HmPoint3D vtx in hmMesh.Vertices)
            {
                vtxArray.Add(ConvertGeometry.ToPoint3d(vtx));
            }

            Int32Collection faces = new Int32Collection(hmMesh.FaceArray.ToArray());

            // The final argument is the subdivision smoothing level, set to 0 here.
            teEnt.SetSubDMesh(vtxArray, faces, 0);

            // The color array is sized to the vertex count. When the model has fewer colors than
            // vertices, the remaining slots keep the default EntityColor. Colors are written only
            // when VertexColorArray is non-null.
            EntityColor[] ent_Vtx_Color = new EntityColor[vtxArray.Count];
            ColorConverter objClrConv = new ColorConverter();
            if(hmMesh.VertexColorArray != null)
            {
                for (int i = 0; i < hmMesh.VertexColorArray.Count; i++)
                {
                    short aciColor = hmMesh.VertexColorArray[i];
                    // The ACI index selects an RGB value from the converter's Aci_RGB table.
                    System.Drawing.Color color = objClrConv.Aci_RGB[aciColor];
                    ent_Vtx_Color[i] = new EntityColor(color.R, color.G, color.B);
                }
                teEnt.VertexColorArray = ent_Vtx_Color;
            }
        }
        /// <summary>
        /// Passing true to Obsolete turns any call to this method into a compile error.
        /// </summary>
        [Obsolete("제거 예정", true)]
        public void CreateMaterial(String name)
        {
        }

        ///@brief SubDMesh의 속성을 변경.
        public override bool ModifyProperty(DravoTo i_document, KeyValuePair<HmEntity, Teigha.DatabaseServices.Entity> kvpEntity)
        {
            HmSubDMesh hmSubDMesh = kvpEntity.Key as HmSubDMesh;
            if (null == hmSubDMesh)
            {
                return false;
            }

            SubDMesh teSubDMesh = kvpEntity.Value as SubDMesh;
            if (null == teSubDMesh)
            {
                return false;
            }

            // Geometry and colors are written before the base implementation handles the shared
            // properties.
            SetIndividualProperties(teSubDMesh, hmSubDMesh);

            return base.ModifyProperty(i_document, kvpEntity);
        }
    }
}
