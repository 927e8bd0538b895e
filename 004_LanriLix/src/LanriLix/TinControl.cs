/*
 * Converts a triangulated HmTin into Teigha SubDMesh entities in model space. It does not return
 * an entity to the caller. CreateTeighaEntity registers the TIN's material, builds shared vertex,
 * texture and color arrays, then appends one mesh per chunk of up to 30000 triangles in its own
 * committed transaction. The reverse and update methods do nothing.
 */
using System;

using Teigha.DatabaseServices;
using Teigha.Geometry;

using LanriLix.Entities;
using HmGeometry;

namespace LanriLix
{
    internal class TinControl : EntityControl
    {
        public override Teigha.DatabaseServices.Entity CreateTeighaEntity(HmEntity hmEnt)
        {
            HmTin hmTin = hmEnt as HmTin;
            if (null == hmTin)
            {
                return null;
            }

            Database database = Document.GetDatabase();

            // The material is registered under its name before the transaction, so the dictionary
            // lookup below can find it.
            if (null != hmTin.Material)
                Document.Materials.Add(hmTin.Material.Name, hmTin.Material);

            // UV 매핑 원점을 지오메트리의 좌측하단으로 설정 (Texture 좌표지정)
            HmBounds2D bounds = hmTin.Geometry.Get_Bounds2D();

            Point3dCollection vtxArray = new Point3dCollection();
            Point3dCollection Texturearray = new Point3dCollection();
            HmMesh hmMesh = (HmMesh)hmTin.Geometry;
            Teigha.Colors.EntityColor[] ent_Vtx_Color = new Teigha.Colors.EntityColor[hmMesh.Vertices.Count];
            for ( int i = 0; i < hmTin.Geometry.Vertices.Count; i++)
            {
                vtxArray.Add(new Point3d(hmMesh.Vertices[i].X, hmMesh.Vertices[i].Y, hmMesh.Vertices[i].Z));

                if (null != hmTin.Material)
                {
                    // Texture coordinates scale each vertex into the 0 to 1 range of the TIN's 2D
                    // bounds, with the origin at the lower-left corner. For example, x = 15 with
                    // xMin = 10 and LengthX = 20 gives u = 0.25.
                    Texturearray.Add(new Point3d((hmMesh.Vertices[i].X - bounds.xMin) / bounds.LengthX, (hmMesh.Vertices[i].Y - bounds.yMin) / bounds.LengthY, 0));
                }
            }

            // When vertex colors are given, there must be at least one per mesh vertex, because
            // the loop indexes VertexColorList by vertex.
            if (hmTin.VertexColorList.Count > 0)
            {
                for (int i = 0; i < hmMesh.Vertices.Count; i++)
                {
                    ent_Vtx_Color[i] = new Teigha.Colors.EntityColor(hmTin.VertexColorList[i].R, hmTin.VertexColorList[i].G, hmTin.VertexColorList[i].B);

                }

            }

            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                BlockTable acBlkTbl = tr.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                ObjectId acMatId = ObjectId.Null;

                DBDictionary MaterialList = tr.GetObject(Document.GetDatabase().MaterialDictionaryId, OpenMode.ForRead) as DBDictionary;
                if (null != hmTin.Material)
                {
                    if (MaterialList.Contains(hmTin.Material.Name))
                    {
                        // acMatId stays Null when the material dictionary has no entry under that
                        // name.
                        acMatId = MaterialList[hmTin.Material.Name];
                    }
                }
                int TriCount = hmMesh.Triangles.Count ;
                int nSize = 30000;
                // Splitting keeps each mesh at 30000 triangles or fewer. For example, 70000
                // triangles give chunkCount = 3, with the last chunk taking 70000 - 60000 = 10000.
                int chunkCount = TriCount / nSize +1;
                for (int num = 0; num < chunkCount; num++)
                {
                    int chunkStart = num * nSize;
                    int nSubSize = (num == chunkCount - 1 ? TriCount - (num * nSize) : nSize);
                    // Mesh를 생성하기 위한 Point리스트와 Triangle Index를 계산하다.
                    Int32Collection vtxList = new Int32Collection();

                    for (int i = 0; i < nSubSize; i++)
                    {
                        // Each face is written as the vertex count 3 followed by its three vertex
                        // indices, which is the index layout SetSubDMesh expects.
                        vtxList.Add(3);
                        vtxList.Add(hmMesh.Triangles[i+chunkStart].V0);
                        vtxList.Add(hmMesh.Triangles[i+chunkStart].V1);
                        vtxList.Add(hmMesh.Triangles[i+chunkStart].V2);

                    }

                    using (SubDMesh dbMesh = new SubDMesh())
                    {
                        // Every chunk mesh receives the full vertex array, so triangle indices
                        // stay valid without renumbering.
                        dbMesh.SetSubDMesh(vtxArray, vtxList, 0);

                        // A TIN with a material gets the material and texture coordinates. A TIN
                        // without one gets the vertex colors instead.
                        if (null != hmTin.Material)
                        {
                            dbMesh.MaterialId = acMatId;
                            dbMesh.VertexTextureArray = Texturearray;
                        }
                        else
                        {
                            dbMesh.VertexColorArray = ent_Vtx_Color;
                        }

                        acBlkTblRec.AppendEntity(dbMesh);
                        tr.AddNewlyCreatedDBObject(dbMesh, true);
                    }
                }
                tr.Commit();
            }
            Texturearray.Dispose();
            vtxArray.Dispose();
            // The meshes are already committed to model space, so null is returned and the caller
            // has nothing to append.
            return null;
        }

        public override HmEntity CreateHmEntity(Teigha.DatabaseServices.Entity entity)
        {
            return null;
        }
        public override bool UpdateTeighaEntity(Teigha.DatabaseServices.Entity ent, HmEntity hmEnt)
        {
            return false;
        }

        public override void SetIndividualProperties(Teigha.DatabaseServices.Entity ent, HmEntity hmEnt)
        {
        }
    }
}
