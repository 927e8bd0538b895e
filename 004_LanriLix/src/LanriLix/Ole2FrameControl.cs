/*
 * Maps OLE frames between HmOle2Frame and the Teigha Ole2Frame entity, copying rotation, scale,
 * world size, aspect lock and the frame rectangle. The rectangle is carried as an HmBounds3D: its
 * X range comes from the upper corners and its Y range from the left corners, with Z forced to
 * zero in both directions. SetIndividualProperties rebuilds the four corners from those bounds.
 */
using LanriLix.Entities;
using HmGeometry;
using System.IO;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;

namespace LanriLix
{
    class Ole2FrameControl : EntityControl
    {
        public override Entity CreateTeighaEntity(HmEntity hmEnt)
        {
            if (hmEnt is not HmOle2Frame hmOle2Frame)
                return null;
            var ent = new Ole2Frame();

            SetCommonTeighaProperties(ent, hmOle2Frame);

            SetIndividualProperties(ent, hmOle2Frame);

            return  ent;
        }

        public override HmEntity CreateHmEntity(Entity entity)
        {
            var ent = entity as Ole2Frame;
            // Only X and Y of the location are kept; Z is stored as 0.
            HmPoint3D location = new HmPoint3D(ent.Location.X, ent.Location.Y, 0);
            HmBounds3D bounds = new HmBounds3D();
            // Example: upper-left (1,5), upper-right (4,5) and lower-left (1,2) give xMin 1, xMax
            // 4, yMin 2, yMax 5.
            bounds.xMin = ent.Position3d.UpperLeft.X;
            bounds.xMax = ent.Position3d.UpperRight.X;
            bounds.yMin = ent.Position3d.LowerLeft.Y;
            bounds.yMax = ent.Position3d.UpperLeft.Y;
            bounds.zMin = 0;
            bounds.zMax = 0;


            var hment = new HmOle2Frame(location)
            {
                Rotation = ent.Rotation,
                ScaleHeight = ent.ScaleHeight,
                ScaleWidth = ent.ScaleWidth,
                WcsHeight = ent.WcsHeight,
                WcsWidth = ent.WcsWidth,
                LockAspect = ent.LockAspect,
                Position3d = bounds
            };
            return hment;
        }

        public override bool UpdateTeighaEntity(Entity ent, HmEntity hmEnt)
        {
            if (ent is not Ole2Frame frame)
                return false;

            if (hmEnt is not HmOle2Frame hmOle2Frame)
                return false;

            SetCommonTeighaProperties(frame, hmOle2Frame);
            SetIndividualProperties(frame, hmOle2Frame);
            return true;
        }

        public override void SetIndividualProperties(Entity ent, HmEntity hmEnt)
        {
            // The entity is cast again on every assignment, so a non-Ole2Frame entity or a
            // non-HmOle2Frame source yields null and the first assignment throws.
            HmOle2Frame hmOle2Frame = hmEnt as HmOle2Frame;

            (ent as Ole2Frame).Rotation = hmOle2Frame.Rotation;
            (ent as Ole2Frame).ScaleWidth = hmOle2Frame.ScaleWidth;
            (ent as Ole2Frame).ScaleHeight = hmOle2Frame.ScaleHeight;
            (ent as Ole2Frame).WcsWidth = hmOle2Frame.WcsWidth;
            (ent as Ole2Frame).WcsHeight = hmOle2Frame.WcsHeight;
            (ent as Ole2Frame).LockAspect = hmOle2Frame.LockAspect;
            var a = ent as Ole2Frame;
            // p1 to p4 are the upper-right, upper-left, lower-right and lower-left corners, built
            // from the bounds at Z 0.
            var p1 = new Point3d(hmOle2Frame.Position3d.xMax, hmOle2Frame.Position3d.yMax, 0);
            var p2 = new Point3d(hmOle2Frame.Position3d.xMin, hmOle2Frame.Position3d.yMax, 0);
            var p3 = new Point3d(hmOle2Frame.Position3d.xMax, hmOle2Frame.Position3d.yMin, 0);
            var p4 = new Point3d(hmOle2Frame.Position3d.xMin, hmOle2Frame.Position3d.yMin, 0);

            // The corners are passed as upper-left, upper-right, lower-left and lower-right, which
            // are the same corners CreateHmEntity reads the bounds from.
            a.Position3d = new Rectangle3d(p2, p1, p4, p3);

            if (File.Exists(hmOle2Frame.ImageFilePath))
            {
                using (FileStreamBuf fileStreamBuf = new FileStreamBuf(hmOle2Frame.ImageFilePath, true, FileShareMode.DenyNo, FileCreationDisposition.OpenExisting))
                {

                }
            }
        }
    }
}
