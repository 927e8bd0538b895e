/*
 * Works out whether drawing entities, found by their handles, have a coordinate system other than
 * the world axes, and maps polyline vertices from such a system into world coordinates. Each
 * method opens entities read-only inside its own transaction, so nothing is written back to the
 * database. ConvertGcsEntities leans on ConvertUcsToGcsVector for the per-point transform and
 * returns a new list that reuses the input items.
 */
using LanriLix.Entities;
using HmGeometry;

using System.Collections.Generic;
using System.Linq;

using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace LanriLix
{
    public static class ExUtill
    {
        /// <summary>
        /// UCS 변환유무
        /// </summary>
        public static bool IsUseUcs(this HmEntity hmEnt, DravoTo doc)
        {
            Database db = doc.GetDatabase();
            ObjectId eId;
            // A handle with no ObjectId in this database counts as using no custom coordinate
            // system.
            if (!db.TryGetObjectId(new Handle(hmEnt.Handle), out eId))
                return false;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            using (Entity ent = tr.GetObject(eId, OpenMode.ForRead) as Entity)
            {
                CoordinateSystem3d cs = ent.Ecs.CoordinateSystem3d;
                Vector3d x = cs.Xaxis, y = cs.Yaxis, z = cs.Zaxis;

                // Only an entity whose ECS X, Y and Z axes all equal the world axes returns false;
                // any other axis set returns true.
                if (x == Vector3d.XAxis && y == Vector3d.YAxis && z == Vector3d.ZAxis)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// UCS 좌표 -> WCS 좌표로 변환
        /// </summary>
        public static List<HmEntity> ConvertGcsEntities(this List<HmEntity> hmEnts, DravoTo doc)
        {
            Database db = doc.GetDatabase();
            List<HmEntity> ents = new List<HmEntity>();
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                // Items whose handle isn't found are left out, so the result can be shorter than
                // the input; every other item is added once, in input order.
                foreach (HmEntity item in hmEnts)
                {
                    ObjectId eId;
                    if (!db.TryGetObjectId(new Handle(item.Handle), out eId))
                        continue;
                    using (Entity ent = tr.GetObject(eId, OpenMode.ForRead) as Entity)
                    {
                        CoordinateSystem3d cs = ent.Ecs.CoordinateSystem3d;
                        Vector3d x = cs.Xaxis, y = cs.Yaxis, z = cs.Zaxis;

                        if (x == Vector3d.XAxis && y == Vector3d.YAxis && z == Vector3d.ZAxis)
                        {
                            // Entities already on the world axes are passed through unchanged.
                            ents.Add(item);
                            continue;
                        }
                        Polyline2d p2d = ent as Polyline2d;
                        if (p2d != null)
                        {
                            Hm2DPolyline hmPolyline = item as Hm2DPolyline;
                            List<HmPoint3D> points = new List<HmPoint3D>();
                            // The polyline's elevation lies along its own Z axis, so it is added
                            // to the ECS origin before the vertices are transformed.
                            Point3d origin = cs.Origin + new Vector3d(0, 0, p2d.Elevation);
                            foreach (ObjectId vId in p2d)
                            {
                                using (Vertex2d v2d = tr.GetObject(vId, OpenMode.ForRead) as Vertex2d)
                                {
                                    Point3d point=v2d.Position;
                                    Vector3d vector = point.GetAsVector();
                                    Vector3d ps = ExUtill.ConvertUcsToGcsVector(vector, origin, x, y, z);
                                    points.Add(new HmPoint3D(ps.ToArray()));
                                }
                            }
                            // This replaces the geometry on the input item itself, so the caller's
                            // object is changed as well as being placed in the returned list.
                            hmPolyline.Geometry = new HmGeometry.HmPolyline3D(points);
                            ents.Add(hmPolyline);
                            continue;
                        }
                        // Non-world entities that aren't 2D polylines are added without any
                        // conversion.
                        ents.Add(item);
                    }
                }
            }
            return ents;
        }

      

        /// <summary>
        /// UCS좌표의 설정값을 WCS 좌표로 변환하여 반환
        /// </summary>
        public static Vector3d ConvertUcsToGcsVector(Vector3d ucsPoint,Point3d ucsOrigin,Vector3d ucsXAxis,Vector3d ucsYAxis,Vector3d ucsZAxis)
        {
            // The columns are the X, Y and Z axes and the origin, so a point (a, b, c) maps to
            // origin + a·X + b·Y + c·Z; with origin (10,0,0), X axis (0,1,0) and point (1,0,0) the
            // result is (10,1,0).
            Matrix3d UcsMat = new Matrix3d(new double[] { ucsXAxis.X, ucsYAxis.X, ucsZAxis.X, ucsOrigin.X,
                        ucsXAxis.Y, ucsYAxis.Y, ucsZAxis.Y, ucsOrigin.Y,
                        ucsXAxis.Z, ucsYAxis.Z, ucsZAxis.Z, ucsOrigin.Z,
                        0, 0, 0, 1});
            return (Point3d.Origin + ucsPoint).TransformBy(UcsMat).GetAsVector();
        }
    }
}
