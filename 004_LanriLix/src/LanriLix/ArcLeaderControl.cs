/*
 * Builds drawing output for an arc leader: it places a scaled arrow block at the arc's start or
 * end and turns it to follow the arc. It then groups the arc, arrow and text into a newly named
 * block and returns a reference to that block. Reading an entity back and updating one are not
 * done here.
 */
using System;
using Teigha.DatabaseServices;
using LanriLix.IService;
using LanriLix.Entities;
using HmGeometry;

namespace LanriLix
{
    /// <summary>
    /// 弧线引线
    /// </summary>
    class ArcLeaderControl : CurveControl
    {
        /// <summary>
        /// Shared across all instances and increased before each use, so generated block names
        /// start at ArcLeader1.
        /// </summary>
        static int count = 0;

        public override Teigha.DatabaseServices.Entity CreateTeighaEntity(HmEntity hmEnt)
        {
            var hmArcLeader = hmEnt as HmArcLeader;
            var hmArc = hmArcLeader.Arc;
            var hmMText = hmArcLeader.Text;
            var htb = new HmBlockReference("", null, "");
            var arrowBlkName = "_Arrow1";
            var hTb = new HmBlockReference(arrowBlkName, null, "");
            hTb.ScaleX = hmArcLeader.Dimasz;
            hTb.ScaleY = hmArcLeader.Dimasz;
            if (hmArcLeader.Direction == 0)
            {
                hTb.Position = hmArc.StartPoint;
                hTb.Rotation = -(Math.PI / 2 - hmArc.StartAngle);
            }
            else
            {
                hTb.Position = hmArc.EndPoint;
                hTb.Rotation = -(Math.PI / 2 - hmArc.EndAngle);
            }
            var wx = hTb.ScaleX;

            // Arrow tip position relative to the arc centre; the arrow is aimed from the point
            // where a circle of radius 0.7 times the scale, drawn around the tip, cuts the arc's
            // circle.
            double dyp = hTb.Position.Y - hmArc.Center.Y, dxp = hTb.Position.X - hmArc.Center.X;
            double k, m;
            // Subtracting the two circle equations gives the line y = kx + m through both crossing
            // points; a dyp of zero is handled further down.
            k = -dxp / dyp;
            m = (Math.Pow(hmArc.Radius, 2) - Math.Pow(wx * 0.7, 2) + Math.Pow(dxp, 2) + Math.Pow(dyp, 2)) / (2 * dyp);
            // These are the roots of (k²+1)x² + 2kmx + m² − R² = 0; for R 10, tip (0,10) and scale
            // 1, m ≈ 9.9755, x1 ≈ 0.70 and x2 ≈ −0.70.
            double x1 = (-k * m + Math.Sqrt((Math.Pow(k * m, 2)) - (k * k + 1) * (m * m - Math.Pow(hmArc.Radius, 2)))) / (k * k + 1);
            double x2 = (-k * m - Math.Sqrt((Math.Pow(k * m, 2)) - (k * k + 1) * (m * m - Math.Pow(hmArc.Radius, 2)))) / (k * k + 1);
            double x3, y3;
            // Keeps the crossing that lies back along the arc from the tip; above the centre with
            // Direction 0, the example above takes x2.
            if (hTb.Position.Y >= hmArc.Center.Y)
            {
                x3 = hmArcLeader.Direction == 0 ? (x1 < dxp ? x1 : x2) : (x1 > dxp ? x1 : x2);
            }
            else
            {
                x3 = hmArcLeader.Direction == 0 ? (x1 > dxp ? x1 : x2) : (x1 < dxp ? x1 : x2);
            }
            y3 = k * x3 + m;
            hTb.Rotation = (hmArc.StartPoint.Y < hmArc.Center.Y) ? (Math.PI - Math.Atan((y3 - dyp) / (hmArc.StartPoint.X - hmArc.Center.X - x3))) : -Math.Atan((y3 - dyp) / (hmArc.StartPoint.X - hmArc.Center.X - x3));
            // Angle from the chosen crossing to the tip; the π term makes up for Atan covering
            // only half a circle.
            if (hmArcLeader.Direction == 0)
            {
                hTb.Rotation = (hTb.Position.Y < hmArc.Center.Y) ? (Math.PI - Math.Atan((y3 - dyp) / (hTb.Position.X - hmArc.Center.X - x3))) : -Math.Atan((y3 - dyp) / (hTb.Position.X - hmArc.Center.X - x3));
            }
            else
            {
                hTb.Rotation = (hTb.Position.Y < hmArc.Center.Y) ? -Math.Atan((y3 - dyp) / (hTb.Position.X - hmArc.Center.X - x3)) : (Math.PI - Math.Atan((y3 - dyp) / (hTb.Position.X - hmArc.Center.X - x3)));
            }
            // A tip level with the centre makes k and m divide by zero, so the crossing line is
            // instead x = x3 and Atan2 gives the angle directly.
            if (Constants.EqualsZero(dyp))
            {
                x3 = (Math.Pow(hmArc.Radius, 2) - Math.Pow(wx * 0.7, 2) + Math.Pow(dxp, 2)) / (2 * dxp);
                y3 = (hmArcLeader.Direction == 0 ? Math.Sign(dxp) : -Math.Sign(dxp)) * Math.Sqrt(Math.Pow(hmArc.Radius, 2) - x3 * x3);
                hTb.Rotation = Math.Atan2(dyp - y3, dxp - x3);
            }
            var newBkName = string.Format("ArcLeader{0}", ++ArcLeaderControl.count);
            var hbk = new HmBlock(newBkName);
            hbk.Entities.Add(hmArc);
            hbk.Entities.Add(hTb);
            hmMText.Location = hmArc.Center;
            hbk.Entities.Add(hmMText);
            // The block origin and the reference are both placed at the arrow tip.
            hbk.Origin = hTb.Position;
            base.Document.Blocks.Add(hbk);
            htb.Name = newBkName;
            htb.Position = hTb.Position;
            var brCtrl = new BlockreferenceControl { Document = base.Document };
            return brCtrl.CreateTeighaEntity(htb);
        }

        public override HmEntity CreateHmEntity(Teigha.DatabaseServices.Entity entity)
        {
            // Returns null for every entity.
            return null;
        }

        public override bool UpdateTeighaEntity(Teigha.DatabaseServices.Entity ent, HmEntity hmEnt)
        {
            return false;
        }
    }
}
