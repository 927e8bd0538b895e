/*
 * Converts 2D polylines, whose vertices are separate Vertex2d objects owned by the polyline,
 * between the Hm model and Teigha. Reading back walks those vertices inside a transaction and
 * collects the position and bulge of each vertex. Writing compares the current vertices and bulges
 * with the Hm lists. When they differ, it erases all vertices and appends new ones, then copies
 * polyline-wide values such as widths, elevation and normal. CompareThenCopyHmProps does the same
 * vertex work but writes each polyline-wide value only when it differs, and it reports failure as
 * false.
 */
using System;
using System.Collections.Generic;
using LanriLix.Entities;
using HmGeometry;

using Teigha.DatabaseServices;
using Teigha.Geometry;
namespace LanriLix
{
    internal class Polyline2dControl : CurveControl
    {
        public override Entity CreateTeighaEntity(HmEntity hmEnt)
        {
            Hm2DPolyline hmPolyline = hmEnt as Hm2DPolyline;
            if (hmPolyline == null)
                return null;

            Polyline2d tgPoly = new Polyline2d();

            SetCommonTeighaProperties(tgPoly, hmPolyline);
            // A new polyline has no vertices, so the count check in SetIndividualProperties fails
            // and every Hm vertex is appended, unless the Hm list is empty.
            SetIndividualProperties(tgPoly, hmPolyline);

            return tgPoly;
        }

        public override HmEntity CreateHmEntity(Entity entity)
        {
            Polyline2d tgPoly = entity as Polyline2d;

            Database db = Document.GetDatabase();

            HmPolyline2D hmPolyPts = new HmPolyline2D();
            int i = 0;
            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                foreach (ObjectId vertId in tgPoly)
                {
                    // The counter is compared with EndParam, so with EndParam 3.0 the loop stops
                    // when i reaches 4, after reading four vertices.
                    if (i > tgPoly.EndParam)
                        break;

                    using (Vertex2d v2d = trans.GetObject(vertId, OpenMode.ForRead) as Vertex2d)
                    {
                        // Entries that are not Vertex2d are skipped without advancing the counter.
                        if (v2d == null)
                            continue;

                        // Only X and Y of each position are kept, together with the bulge; the
                        // elevation is stored once for the whole polyline below.
                        hmPolyPts.Vertices.Add(new HmVertex2D(new HmPoint2D(v2d.Position.X, v2d.Position.Y), v2d.Bulge));
                    }

                    i++;
                }
            }

            hmPolyPts.Elevation = tgPoly.Elevation;

            Hm2DPolyline hmPolyline = new Hm2DPolyline(hmPolyPts)
            {
                LinetypeGenerationOn = tgPoly.LinetypeGenerationOn,
                Normal = ConvertGeometry.ToHmVector3d(tgPoly.Normal),
                Thickness = tgPoly.Thickness,
                Closed = tgPoly.Closed,
                PolyType = tgPoly.PolyType,
                DefaultStartWidth = tgPoly.DefaultStartWidth,
                DefaultEndWidth = tgPoly.DefaultEndWidth
            };

            return hmPolyline;
        }

        public override bool UpdateTeighaEntity(Entity ent, HmEntity hmEnt)
        {
            Hm2DPolyline hmPolyline = hmEnt as Hm2DPolyline;
            if (hmPolyline == null)
                return false;

            Polyline2d tgPoly = ent as Polyline2d;
            if (tgPoly == null)
                return false;

            UpdateCommonTeighaProperties(tgPoly, hmPolyline);
            SetIndividualProperties(tgPoly, hmPolyline);
            return true;
        }

        public override void SetIndividualProperties(Entity ent, HmEntity hmEnt)
        {
            Polyline2d tgPoly = ent as Polyline2d;
            Hm2DPolyline hmPoly = hmEnt as Hm2DPolyline;

            // A missing or empty Hm vertex list leaves the existing vertices as they are, and only
            // the polyline-wide values below are written.
            if ((hmPoly.Vertices != null) && (hmPoly.Vertices.Count > 0))
            {
                bool vtxEqueal = true;
                List<double[]> vListTg = new List<double[]>();
                List<double> bulgeList = new List<double>();

                foreach (ObjectId id in tgPoly)
                {
                    using (Vertex2d v2d = id.GetObject(OpenMode.ForRead) as Vertex2d)
                    {
                        // Any entry that is not a Vertex2d ends the method here, so none of the
                        // polyline-wide values are written either.
                        if (v2d == null)
                            return;

                        vListTg.Add(tgPoly.VertexPosition(v2d).ToArray());
                        bulgeList.Add(v2d.Bulge);
                    }
                }

                // vtxEqueal is true when the vertices must be rebuilt. It stays true when the
                // counts differ, and with equal counts it is set to false and turns true again at
                // the first point or bulge mismatch. Example: 3 current vertices against 4 Hm
                // vertices skip this loop and cause a rebuild.
                if (vListTg.Count == hmPoly.Vertices.Count)
                {
                    vtxEqueal = false;
                    for (int i = 0; i < vListTg.Count; i++)
                    {
                        // Bulges are read at the same index as the vertices, so here the Hm bulge
                        // list must be at least as long as the vertex list.
                        if (!(hmPoly.Vertices[i].Equals(vListTg[i])) ||
                            (bulgeList[i].NotEquals(hmPoly.Bulges[i])))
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
                    // The ids are gathered first, so vertices are erased only after enumeration of
                    // the polyline has finished.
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
                    HmPoint3DCollection vertices = hmPoly.Vertices;
                    for (int j = 0; j < vertices.Count; j++)
                    {
                        // A missing or empty bulge list gives every new vertex a bulge of 0, a
                        // straight segment; otherwise the list is read at the same index as the
                        // vertex.
                        double bulge = (hmPoly.Bulges != null && hmPoly.Bulges.Count > 0) ? hmPoly.Bulges[j] : 0.0;
                        Point3d conv = new Point3d(vertices[j].ToArray());
                        // Each vertex is created with zero start width, end width and tangent.
                        using (Vertex2d vert = new Vertex2d(conv, bulge, 0.0, 0.0, 0.0))
                        {
                            tgPoly.AppendVertex(vert);
                        }
                    }
                }
            }

            // These values are written on every call, whether or not the vertices were rebuilt.
            tgPoly.Thickness = hmPoly.Thickness;
            tgPoly.Closed = hmPoly.Closed;
            tgPoly.PolyType = hmPoly.PolyType;
            tgPoly.DefaultStartWidth = hmPoly.DefaultStartWidth;
            tgPoly.DefaultEndWidth = hmPoly.DefaultEndWidth;
            tgPoly.Elevation = hmPoly.Elevation;
            tgPoly.LinetypeGenerationOn = hmPoly.LinetypeGenerationOn;
            tgPoly.Normal = ConvertGeometry.ToVector3d(hmPoly.Normal);
        }

        /// <summary>
        /// Repeats the vertex logic of SetIndividualProperties but checks both arguments for null.
        /// It returns false on null input or a non-Vertex2d entry, and otherwise returns true after
        /// writing only the values that differ.
        /// </summary>
        private bool CompareThenCopyHmProps(Polyline2d i_tgPoly, Hm2DPolyline i_hmPoly)
        {
            if (i_tgPoly == null || i_hmPoly == null)
                return false;

            if ((i_hmPoly.Vertices != null) && (i_hmPoly.Vertices.Count > 0))
            {
                bool vtxEqueal = true;
                List<double[]> vListTg = new List<double[]>();
                List<double> bulgeList = new List<double>();

                foreach (ObjectId id in i_tgPoly)
                {
                    using (Vertex2d v2d = id.GetObject(OpenMode.ForRead) as Vertex2d)
                    {
                        if (v2d == null)
                            return false;

                        vListTg.Add(i_tgPoly.VertexPosition(v2d).ToArray());
                        bulgeList.Add(v2d.Bulge);
                    }
                }

                if (vListTg.Count == i_hmPoly.Vertices.Count)
                {
                    vtxEqueal = false;
                    for (int i = 0; i < vListTg.Count; i++)
                    {
                        if (!(i_hmPoly.Vertices[i].Equals(vListTg[i])) ||
                            (bulgeList[i].NotEquals(i_hmPoly.Bulges[i])))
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
                    foreach (ObjectId id in i_tgPoly)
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
                    HmPoint3DCollection vertices = i_hmPoly.Vertices;
                    for (int j = 0; j < vertices.Count; j++)
                    {
                        double bulge = (i_hmPoly.Bulges != null && i_hmPoly.Bulges.Count > 0) ? i_hmPoly.Bulges[j] : 0.0;
                        Point3d conv = new Point3d(vertices[j].ToArray());
                        using (Vertex2d vert = new Vertex2d(conv, bulge, 0.0, 0.0, 0.0))
                        {
                            i_tgPoly.AppendVertex(vert);
                        }
                    }
                }
            }

            // Each polyline-wide value is assigned only when it differs, so an unchanged value
            // causes no assignment.
            if (i_tgPoly.Thickness.NotEquals(i_hmPoly.Thickness))
                i_tgPoly.Thickness = i_hmPoly.Thickness;
            if (i_tgPoly.Closed != i_hmPoly.Closed)
                i_tgPoly.Closed = i_hmPoly.Closed;
            // PolyType is compared through its integer value on both sides.
            if ((int)i_tgPoly.PolyType != (int)i_hmPoly.PolyType)
                i_tgPoly.PolyType = i_hmPoly.PolyType;
            if (i_tgPoly.DefaultStartWidth.NotEquals(i_hmPoly.DefaultStartWidth))
                i_tgPoly.DefaultStartWidth = i_hmPoly.DefaultStartWidth;
            if (i_tgPoly.DefaultEndWidth.NotEquals(i_hmPoly.DefaultEndWidth))
                i_tgPoly.DefaultEndWidth = i_hmPoly.DefaultEndWidth;
            if (i_tgPoly.Elevation.NotEquals(i_hmPoly.Elevation))
                i_tgPoly.Elevation = i_hmPoly.Elevation;
            if (i_tgPoly.LinetypeGenerationOn != i_hmPoly.LinetypeGenerationOn)
                i_tgPoly.LinetypeGenerationOn = i_hmPoly.LinetypeGenerationOn;
            // The normal is compared through its component array and rebuilt from the Hm values as
            // a Vector3d.
            if (i_hmPoly.Normal.NotEquals(i_tgPoly.Normal.ToArray()))
                i_tgPoly.Normal = new Vector3d(i_hmPoly.Normal.ToArray());

            return true;
        }
    }
}
