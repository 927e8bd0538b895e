/*
 * Draws a polyline interactively, mixing straight and tangent-arc segments. AddPoint commits the
 * segment shown in the last preview, including its bulge, onto the previous vertex.
 * SubViewportDraw redraws the committed segments, then previews the next line or arc from the last
 * vertex toward the cursor, caching the arc geometry and bulge it computed. So the preview must
 * have run for the current cursor before AddPoint is called. OverlayEnd writes the finished
 * vertices to the document as an HmPolyline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using Vector3d = Teigha.Geometry.Vector3d;
using Point3d = Teigha.Geometry.Point3d;
using Color = Teigha.Colors.Color;
using HmGeometry;
using LanriLix.Entities;

namespace LanriLix.View.Wpf.Controls.DrawingControls
{
    public class DrawingPolylineControl : BaseDrawingCurveControl
    {
        public List<Vertex2d> Vertices { get; set; }
        /// <summary>
        /// Committed segments for redrawing. A 2-item entry is a line (start, end). A 6-item entry
        /// is an arc (center, radius, normal, start vector, sweep angle, isPositive flag), and that
        /// flag later picks the tangent direction.
        /// </summary>
        private readonly List<List<object>> PolylineVeriables = new List<List<object>>();

        private Boolean IsArcPolyline;
        /// <summary>
        /// Bulge of the segment currently previewed; AddPoint writes it onto the vertex where that
        /// segment starts.
        /// </summary>
        private double Bulge;
        private Boolean IsClosed;
        /// <summary>
        /// Cached geometry of the last previewed arc, copied into PolylineVeriables when AddPoint
        /// commits an arc.
        /// </summary>
        private Teigha.Geometry.Point3d tmpCenterPoint;
        private double tmpRadius;
        private Vector3d tmpNVec, tmpStartVec;
        private double tmpAngle;
        private Boolean tmpIsPositive = true;

        public DrawingPolylineControl(Teigha.GraphicsSystem.View view, DravoTo doc) : base(view, doc)
        {
        }

        protected override void SubViewportDraw(ViewportDraw i_viewportDraw)
        {
            if (IsDrawingEnd)
            {
                return;
            }

            if (Vertices == null)
            {
                return;
            }
            if (!Vertices.Any())
            {
                return;
            }

            using (i_viewportDraw.Viewport)
            {
                using (ViewportGeometry graphics = i_viewportDraw.Geometry)
                {
                    i_viewportDraw.SubEntityTraits.Color = Color.FromRgb(255, 255, 0).ColorIndex;
                    // Each entry's item count tells its kind: 2 items are a line and 6 items are
                    // an arc.
                    foreach (var item in PolylineVeriables)
                    {
                        if (item.Count == 2)
                        {
                            graphics.WorldLine((Point3d)item[0], (Point3d)item[1]);
                        }
                        else if (item.Count == 6)
                        {
                            graphics.CircularArc((Point3d)item[0], (double)item[1], (Vector3d)item[2], (Vector3d)item[3], (double)item[4]);
                        }
                    }

                    if (IsArcPolyline)
                    {
                        Vector3d lastVec = default;
                        var lastPt = Vertices[Vertices.Count - 1].Position;

                        // With the cursor on the last vertex there is no chord, so no arc can be
                        // built.
                        if (lastPt == MovePoint)
                        {
                            return;
                        }

                        // The first segment has no incoming direction, so +X is used as the
                        // tangent.
                        if (Vertices.Count == 1)
                        {
                            lastVec = new Vector3d(1, 0, 0);
                        }
                        else if (Vertices.Count > 1)
                        {
                            if (PolylineVeriables[PolylineVeriables.Count - 1].Count == 2)
                            {
                                // After a line, the tangent continues the line's own direction.
                                lastVec = lastPt - Vertices[Vertices.Count - 2].Position;
                            }
                            else if (PolylineVeriables[PolylineVeriables.Count - 1].Count == 6)
                            {
                                // After an arc, the tangent is the radius at the end point crossed
                                // with ±Z. The stored isPositive flag picks the sign, which keeps
                                // the new arc turning smoothly from the previous one.
                                Vector3d vec1 = (Point3d)PolylineVeriables[PolylineVeriables.Count - 1][0] - lastPt;
                                Vector3d vec2 = (bool)PolylineVeriables[PolylineVeriables.Count - 1][5] ? new Vector3d(0, 0, -1) : new Vector3d(0, 0, 1);
                                lastVec = vec1.CrossProduct(vec2);
                            }
                            lastVec = lastVec.GetNormal();
                        }

                        // A dot product of exactly ±1 means the cursor lies on the tangent line,
                        // where no tangent arc exists (GetCenterPoint's denominator would be
                        // zero).
                        var angle = lastVec.DotProduct((lastPt - MovePoint).GetNormal());
                        if (angle == 1 || angle == -1)
                        {
                            return;
                        }

                        bool isPositive = true;
                        var centerPoint = GetCenterPoint(lastPt, MovePoint, lastVec, ref isPositive);
                        var radius = GetLength(lastPt, centerPoint);
                        var arcAngle = GetAngle(lastPt, MovePoint, centerPoint, radius);
                        // Floating-point rounding can push the cosine in GetAngle just outside
                        // [-1,1], which makes Acos return NaN; that frame is skipped.
                        if (double.IsNaN(arcAngle))
                        {
                            return;
                        }

                        Vector3d sv = lastVec.CrossProduct(new Vector3d(0, 0, 1));
                        Vector3d nvec = (lastPt - MovePoint).GetNormal();

                        // GetAngle gives only the smaller angle between the two radii (0 to π).
                        // The sign of this 2D cross product shows when the tangent arc must sweep
                        // the larger way round, so the angle is replaced by 2π minus itself.
                        double cross = sv.X * nvec.Y - sv.Y * nvec.X;
                        Vector3d crossVec = new Vector3d(0, 0, 1);
                        
                        if (cross > 0)
                        {
                            arcAngle = Math.PI * 2 - arcAngle;
                        }

                        // Bulge is tan(sweep/4), so a semicircle (sweep π) gives 1. It is negated
                        // when the center lies on the positive side, together with the start
                        // vector and normal, which flips the arc's direction.
                        Bulge = Math.Tan(arcAngle / 4);
                        if (isPositive)
                        {
                            sv = sv.Negate();
                            crossVec = crossVec.Negate();
                            Bulge = -Bulge;
                        }
                        
                        // Draws from the start vector about the normal through the sweep angle,
                        // with radius equal to the center's distance from the last vertex.
                        graphics.CircularArc(centerPoint, radius, crossVec, sv, arcAngle);
                        tmpCenterPoint = centerPoint;
                        tmpRadius = radius;
                        tmpNVec = crossVec;
                        tmpStartVec = sv;
                        tmpAngle = arcAngle;
                        tmpIsPositive = isPositive;
                    }
                    else
                    {
                        // Line mode sets bulge 0 so the next AddPoint records a straight segment.
                        Bulge = 0;
                        graphics.WorldLine(Vertices[Vertices.Count - 1].Position, MovePoint);
                    }
                }
            }
        }

        public override void AddPoint(Point3d point)
        {
            var entry = new Vertex2d();
            entry.Position = point;
            // The first point also moves MovePoint onto itself, so no stray preview is drawn from
            // the origin.
            if (Vertices == null)
            {
                Vertices = new List<Vertex2d>();
                MovePoint = new Point3d(point.X, point.Y, point.Z);
            }
            else if (!Vertices.Any())
            {
                MovePoint = new Point3d(point.X, point.Y, point.Z);
            }    

            if (Vertices.Count > 0)
            {
                // The bulge belongs to the vertex where the segment starts, so it is written to
                // the previous vertex, not the new one.
                Vertices[Vertices.Count - 1].Bulge = Bulge;
                
                if (Bulge == 0)
                {
                    // A line segment is recorded as ending at MovePoint, the cursor position from
                    // the last preview.
                    PolylineVeriables.Add(new List<object>() { Vertices[Vertices.Count - 1].Position, MovePoint });
                }
                else
                {
                    PolylineVeriables.Add(new List<object>() { tmpCenterPoint, tmpRadius, tmpNVec, tmpStartVec, tmpAngle, tmpIsPositive });
                }    
            }

            Vertices.Add(entry);
        }

        public override void OverlayEnd()
        {
            this.View.Invalidate();
            // The polyline must be stored before ViewEnd and Dispose tear the control down.
            SetDatabase();
            ViewEnd();
            base.Dispose();
        }

        public void ConvertDrawingLine()
        {
            IsArcPolyline = false;
        }

        public void ConvertDrawingArc()
        {
            IsArcPolyline = true;
        }

        public void Closed()
        {
            IsClosed = true;
        }

        /// <summary>
        /// Removes the last vertex and the last committed segment together; with no vertices list
        /// yet, it only creates an empty one.
        /// </summary>
        public void OverlayUndo()
        {
            if (Vertices == null)
            {
                Vertices = new List<Vertex2d>();
            }
            else if (Vertices.Any())
            {
                Vertices.RemoveAt(Vertices.Count - 1);
            }

            if (PolylineVeriables.Any())
            {
                PolylineVeriables.RemoveAt(PolylineVeriables.Count - 1);
            }
        }

        protected override void SetDatabase()
        {
            // Update AutoCad drawing Database

            if (Vertices == null || Vertices.Count < 2)
            {
                return;
            }

            List<HmVertex2D> hmVertices = new List<HmVertex2D>();
            foreach (var vertex in Vertices)
            {
                hmVertices.Add(new HmVertex2D(new HmPoint2D(vertex.Position.X, vertex.Position.Y), vertex.Bulge));
                // Each Teigha vertex is disposed once its data is copied, and the list is cleared
                // below, so the control cannot reuse them.
                vertex.Dispose();
            }


            var hmPolyline = new HmPolyline(new HmPolyline2D { Vertices = hmVertices });
            hmPolyline.Closed = IsClosed;

            using (Transaction transaction = this.dravoTo.GetDatabase().TransactionManager.StartTransaction())
            {
                string layer = (transaction.GetObject(this.dravoTo.GetDatabase().Clayer, OpenMode.ForRead) as LayerTableRecord).Name;
                transaction.Commit();
                hmPolyline.Layer = layer;
            }
            this.dravoTo.Entities.Add(hmPolyline);
            Vertices.Clear();
        }

        /// <summary>
        /// Finds the center of the tangent arc. The center lies on the line through p1
        /// perpendicular to the tangent (outVec) and also on the perpendicular bisector of p1→p2,
        /// and s solves where they cross using a 2D cross product. Example: p1 (0,0), tangent +X,
        /// p2 (2,2). Then outVec is (0,-1), s is -2 and the center is (0,2), which is 2 away from
        /// both points, and isPositive is false.
        /// </summary>
        private Point3d GetCenterPoint(Point3d p1, Point3d p2, Vector3d vec1, ref Boolean isPositive)
        {
            Vector3d outVec = vec1.CrossProduct(new Vector3d(0, 0, 1));
            Vector3d p1p2Vec = p2 - p1;
            Point3d p12MiddlePoint = p1 + p1p2Vec / 2;
            Vector3d absVec = p1p2Vec.CrossProduct(new Vector3d(0, 0, 1));
            absVec = absVec.GetNormal();

            double s = (absVec.Y * (p12MiddlePoint.X - p1.X) - absVec.X * (p12MiddlePoint.Y - p1.Y)) / (outVec.X * absVec.Y - absVec.X * outVec.Y);
            var centerPoint = p1 + s * outVec;
            // isPositive records which side of the tangent the center falls on; the drawing code
            // uses it to flip the arc direction and the sign of the bulge.
            isPositive = s >= 0;
            return centerPoint;
        }

        private double GetLength(Point3d p1, Point3d p2)
        {
            return (p2 - p1).Length;
        }

        private double GetAngle(Point3d startPoint, Point3d movePoint, Point3d centerPoint, double radius)
        {
            Vector3d v1 = (startPoint - centerPoint);
            Vector3d v2 = (movePoint - centerPoint);

            // Both radii have length radius, so dividing by radius² gives the cosine of the angle
            // between them; in the example above, (0,-2) and (2,0) give π/2.
            return Math.Acos(v1.DotProduct(v2) / (radius * radius));
        }
    }
}
