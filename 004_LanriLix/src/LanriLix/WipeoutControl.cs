/*
 * Handles wipeouts; the class derives from RasterImageControl but overrides every conversion. On
 * the Hm side a wipeout is a list of 2D vertices with width, height, rotation and position, and in
 * Teigha it is rebuilt from the vertices alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using LanriLix.Entities;

namespace LanriLix
{
    class WipeoutControl : RasterImageControl
    {
        public override Entity CreateTeighaEntity(HmEntity hmEnt)
        {
            if (hmEnt is not HmWipeout wipeout)
                return null;

            var ent = new Wipeout();

            SetCommonTeighaProperties(ent, wipeout);
            SetIndividualProperties(ent, wipeout);

            return ent;

        }

        public override HmEntity CreateHmEntity(Entity entity)
        {
            var wipeout = entity as Wipeout;
            Point3dCollection points = wipeout.GetVertices();
            
            List<HmGeometry.HmPoint2D> hmPs = new List<HmGeometry.HmPoint2D>();
            // If GetVertices returns null, comparing with the null Count is false, so the list
            // stays empty.
            for(int i =0;i< points?.Count; i++)
            {
                hmPs.Add(new HmGeometry.HmPoint2D(points[i].X, points[i].Y));
            }
            var hmWipeout = new HmWipeout(hmPs, wipeout.Width, wipeout.Height) ;

            hmWipeout.Rotation = wipeout.Rotation;
            hmWipeout.Position = wipeout.Position.ToHmPoint3d(); 
            // Position is flattened onto Z 0.
            hmWipeout.Position.Z = 0;

            return hmWipeout;
        }

        public override bool UpdateTeighaEntity(Entity ent, HmEntity hmEnt)
        {
            if (ent is not Wipeout rect)
                return false;

            if(hmEnt is not HmWipeout hmWipeout)
                return false;

            // The vertices are applied before the shared properties, which go through
            // UpdateCommonTeighaProperties as in the base image control.
            SetIndividualProperties(rect, hmWipeout);
            UpdateCommonTeighaProperties(rect, hmWipeout);


            return true;

        }

        public override void SetIndividualProperties(Entity ent, HmEntity hmEnt)
        {
            var wipeout = ent as Wipeout;
            var hmWipeout = hmEnt as HmWipeout;
            Point2dCollection points = new Point2dCollection(hmWipeout.Points.Count);
            foreach(var p in hmWipeout.Points)
            {
                points.Add(new Point2d(p.X, p.Y));
            }
            // SetFrom rebuilds the boundary from the vertices, using the world Z axis as the
            // normal; the width, height, rotation and position read in CreateHmEntity are not
            // written back here.
            wipeout.SetFrom(points, Vector3d.ZAxis);
        }


        
    }
}
