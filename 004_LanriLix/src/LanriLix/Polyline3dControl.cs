/*
 * Converts 3D polylines, whose vertices are separate PolylineVertex3d objects, between the Hm
 * model and Teigha. Creation and update go through SetIndividualProperties, which rebuilds the
 * vertex list only when the count or any position differs, then copies Closed and PolyType.
 * Reading back, either in CreateHmEntity or by id in GetHmEntityById, collects the vertex
 * positions and the same two values.
 */
using System;
using System.Collections.Generic;
using LanriLix.Entities;
using HmGeometry;

using Teigha.DatabaseServices;
using Teigha.Geometry;
namespace LanriLix
{
    internal class Polyline3dControl : CurveControl
    {
        public override Entity CreateTeighaEntity(HmEntity hmEnt)
        {
            Hm3DPolyline hmPolyline = hmEnt as Hm3DPolyline;
            if (hmPolyline == null)
                return null;

            Polyline3d tgPolyline = new Polyline3d();

            SetCommonTeighaProperties(tgPolyline, hmPolyline);
            // A new polyline has no vertices, so every Hm vertex is appended unless the Hm list is
            // empty.
            SetIndividualProperties(tgPolyline, hmPolyline);

            return tgPolyline;
        }

        public override HmEntity CreateHmEntity(Entity entity)
        {
            Polyline3d tgPolyline = entity as Polyline3d;

            HmPolyline3D hmPolyPts = new HmPolyline3D();

            foreach (ObjectId id in tgPolyline)
            {
                using (PolylineVertex3d v3d = id.GetObject(OpenMode.ForRead) as PolylineVertex3d)
                {
                    // Entries that are not PolylineVertex3d are skipped.
                    if (v3d == null)
                        continue;

                    hmPolyPts.Vertices.Add(ConvertGeometry.ToHmPoint3d(v3d.Position));
                }
            }

            // Only vertices, Closed and PolyType are carried over; no common properties are set on
            // the result.
            Hm3DPolyline hmPolyline = new Hm3DPolyline(hmPolyPts);
            hmPolyline.Closed = tgPolyline.Closed;
            hmPolyline.PolyType = tgPolyline.PolyType;

            return hmPolyline;
        }

        public override bool UpdateTeighaEntity(Entity ent, HmEntity hmEnt)
        {
            Hm3DPolyline hmPolyline = hmEnt as Hm3DPolyline;
            if (hmPolyline == null)
                return false;

            Polyline3d tgPoly = ent as Polyline3d;
            if (tgPoly == null)
                return false;

            UpdateCommonTeighaProperties(tgPoly, hmPolyline);
            SetIndividualProperties(tgPoly, hmPolyline);
            return true;
        }

        public override void SetIndividualProperties(Entity ent, HmEntity hmEnt)
        {
            Polyline3d tgPoly = ent as Polyline3d;
            Hm3DPolyline hmPoly = hmEnt as Hm3DPolyline;

            // A missing or empty Hm vertex list keeps the current vertices, and only Closed and
            // PolyType are written.
            if ((hmPoly.Vertices != null) && (hmPoly.Vertices.Count > 0))
            {
                bool vtxEqueal = true;
                List<double[]> vListTg = new List<double[]>();

                foreach (ObjectId id in tgPoly)
                {
                    using (PolylineVertex3d v3d = id.GetObject(OpenMode.ForRead) as PolylineVertex3d)
                    {
                        vListTg.Add(v3d.Position.ToArray());
                    }
                }

                // vtxEqueal is true when a rebuild is needed. A count mismatch keeps it true, and
                // with equal counts it turns true at the first differing position. Example: two
                // vertices at matching positions leave it false, so nothing is erased.
                if (vListTg.Count == hmPoly.Vertices.Count)
                {
                    vtxEqueal = false;
                    for (int i = 0; i < vListTg.Count; i++)
                    {
                        if (!(hmPoly.Vertices[i].Equals(vListTg[i])))
                        {
                            vtxEqueal = true;
                            break;
                        }
                    }
                }

                if (vtxEqueal)
                {
                    //remove the old vertices
                    List<ObjectId> lstVertIds = new List<ObjectId>();
                    // Ids are collected before erasing, so the erase loop does not run while the
                    // polyline is being enumerated.
                    foreach (ObjectId id in tgPoly)
                    {
                        lstVertIds.Add(id);
                    }

                    foreach (ObjectId vertId in lstVertIds)
                    {
                        using (DBObject vert = vertId.GetObject(OpenMode.ForWrite))
                        {
                            vert.Erase();
                        }
                    }

                    //add the new vertices
                    for (int j = 0; j < hmPoly.Vertices.Count; j++)
                    {
                        HmPoint3D pt = hmPoly.Vertices[j];
                        // Each new vertex takes its X, Y and Z directly from the Hm point.
                        using (PolylineVertex3d vert = new PolylineVertex3d(new Point3d(pt.X, pt.Y, pt.Z)))
                        {
                            tgPoly.AppendVertex(vert);
                        }
                    }
                }
            }

            tgPoly.Closed = hmPoly.Closed;
            tgPoly.PolyType = hmPoly.PolyType;
        }

        /// <summary>
        /// Opens the polyline by id in its own transaction on the document database and copies the
        /// vertex positions plus Closed and PolyType. It returns from inside the using block, so
        /// the transaction is disposed without being committed.
        /// </summary>
        internal override HmEntity GetHmEntityById(ObjectId id)
        {
            HmPolyline3D hmPoly = new HmPolyline3D();
            using (var trans = Document.GetDatabase().TransactionManager.StartTransaction())
            {
                Polyline3d tgPoly = trans.GetObject(id, OpenMode.ForRead) as Polyline3d;

                foreach (ObjectId id3dVert in tgPoly)
                {
                    using (PolylineVertex3d poly3dVert = trans.GetObject(id3dVert, OpenMode.ForRead) as PolylineVertex3d)
                    {
                        if (poly3dVert == null)
                            continue;

                        hmPoly.Vertices.Add(new HmPoint3D(poly3dVert.Position.ToArray()));
                    }
                }

                Hm3DPolyline hmPolylinePts = new Hm3DPolyline(hmPoly);
                hmPolylinePts.Closed = tgPoly.Closed;
                hmPolylinePts.PolyType = tgPoly.PolyType;

                return hmPolylinePts;
            }
        }
    }
}
