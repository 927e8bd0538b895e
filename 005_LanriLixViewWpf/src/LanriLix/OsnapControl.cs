/*
 * Tracks an object-snap point near the mouse cursor and draws a square marker at it in the active
 * Teigha view. The constructor adds the instance to the active view, and Dispose removes it again.
 * UpdateSnapPoint converts the cursor and a square of SnapDistance pixels around it to world
 * coordinates, then finds a snap point through the document's quadtree or, when none exists,
 * through a box selection and Teigha's snap points on curves. SubViewportDraw draws a square of
 * SnapSize pixels around the resulting SnapPoint. Both act only in the Draw, Selecting and
 * GetRotation mouse modes.
 */
using LanriLix.Entities;
using HmGeometry;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.Runtime;
using Teigha.GraphicsSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace LanriLix
{
    public class OsnapControl : DrawableImp
    {
        HmEditor editor;
        /// <summary>
        /// World position of the cursor from the previous UpdateSnapPoint call, passed as the last
        /// point to GetObjectSnapPoints.
        /// </summary>
        Point3d lastPoint;
        /// <summary>
        /// Null means there is nothing to snap to, and then SubViewportDraw draws nothing.
        /// </summary>
        public HmPoint2D SnapPoint { get; set; }
        public OsnapMode SnapMode { get; set; }

        /// <summary>
        /// Half the side of the search square, in screen pixels around the cursor.
        /// </summary>
        public int SnapDistance { get; set; }
        /// <summary>
        /// Marker half-size in screen pixels; SubViewportDraw converts it to a world length on each
        /// draw.
        /// </summary>
        public int SnapSize { get; set; }
        public System.Windows.Media.Color SnapColor { get; set; }

        public OsnapControl(HmEditor editor)
        {
            this.editor = editor;
            // Adding the drawable to the view is what makes the view call SubViewportDraw; the
            // view handle itself is disposed right away.
            using (Teigha.GraphicsSystem.View view = editor.GetViewPanel().Graphics.GetActiveView())
            {
                view.Add(this);
            }
        }

        public void UpdateSnapPoint(Point screenPoint, ObjectId currentSpaceId)
        {
            if (IsDisposed)
            {
                return;
            }

            // In any other mouse mode SnapPoint keeps whatever value it already had.
            if (editor.MouseMode != Modes.Draw && editor.MouseMode != Modes.Selecting && editor.MouseMode != Modes.GetRotation) return;

            var p = EyeToWorld(new Point3d(screenPoint.X, screenPoint.Y, 0));
            // Z is flattened so that all later distances are measured in the XY plane.
            p = new Point3d(p.X, p.Y, 0);
            // Screen corners of the search square, e.g. cursor (100,200) with SnapDistance 10
            // gives (90,190) and (110,210).
            var pts = new Point2dCollection(new Point2d[] { new Point2d(screenPoint.X - SnapDistance, screenPoint.Y - SnapDistance), new Point2d(screenPoint.X + SnapDistance, screenPoint.Y + SnapDistance) });
            // Corners are crossed, min X with max Y and max X with min Y, to pair the screen rows
            // with the opposite world rows.
            var p1 = EyeToWorld(new Point3d(pts[0].X, pts[1].Y, 0));
            var p2 = EyeToWorld(new Point3d(pts[1].X, pts[0].Y, 0));
            var hp = new HmBounds2D(p1.X, p2.X, p1.Y, p2.Y);
            // Half the world width of the box, i.e. SnapDistance converted to world units; it is
            // both the search radius and the starting best distance.
            var distance = hp.Width / 2;
            var doc = editor.GetViewPanel().Document;
            // A dirty quadtree is rebuilt first so the query does not see stale entity positions.
            if (doc.Entities.QTreeDirty)
            {
                doc.Entities.BuildQuadTree(false, true);
            }
            HmQuadTree<HmQuadTreeObject> qtree = doc.Entities.QuadTree;
            if (qtree != null)
            {
                // Returns the candidate snap point and the entities it came from through the out
                // parameters.
                qtree.FindOSnapPoint(hp, (HmObjectSnapModes)SnapMode, distance, distance / 2, out HmPoint2D hsnap, out List<HmEntity> ents);
                if (ents.Any())
                {
                    ents = ents.OrderByDescending(ent => ent.Handle).ToList();
                    // Cleared first, so the point is kept only if one of the entities lies on a
                    // layer that is on and not frozen.
                    SnapPoint = null;
                    using (Transaction tr = doc.GetDatabase().TransactionManager.StartTransaction())
                    {
                        using (LayerTable lt = tr.GetObject(doc.GetDatabase().LayerTableId, OpenMode.ForRead) as LayerTable)
                        {
                            foreach (ObjectId id in lt)
                            {
                                using (LayerTableRecord ltr = tr.GetObject(id, OpenMode.ForRead) as LayerTableRecord)
                                {
                                    foreach (var ent in ents)
                                    {
                                        if (ltr.Name == ent.Layer && !ltr.IsOff && !ltr.IsFrozen)
                                        {
                                            SnapPoint = hsnap;
                                            // This leaves only the entity loop; the layer loop
                                            // goes on, but any later match assigns the same hsnap.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        tr.Commit();
                    }
                }
                else
                {
                    // With no source entities, hsnap is used as it comes back.
                    SnapPoint = hsnap;
                }
            }
            else
            {
                // Without a quadtree, candidates come from a box selection in the active view
                // instead.
                SnapPoint = null;
                ObjectIdCollection ents = new ObjectIdCollection();
                using (Teigha.GraphicsSystem.View view = editor.GetViewPanel().Graphics.GetActiveView())
                {
                    // ents is passed to SR along with currentSpaceId and is read afterwards as the
                    // selection result.
                    view.Select(pts, new SR(ents, currentSpaceId), SelectionMode.Box);
                }
                if (ents.Count > 0)
                {
                    // Only points closer than the search radius can replace SnapPoint, and each
                    // hit lowers the bar for later ones.
                    double dist = distance;

                    using (Transaction tr = doc.GetDatabase().TransactionManager.StartTransaction())
                    {
                        foreach (ObjectId id in ents)
                        {
                            // Scanning stops once a point within half the radius is found, e.g.
                            // with distance 4 a hit at 1.5 ends the loop.
                            if (dist < distance / 2) break;
                            using (Entity ent = tr.GetObject(id, OpenMode.ForRead) as Entity)
                            {
                                Point3dCollection pts1 = new Point3dCollection();
                                IntegerCollection index = new IntegerCollection();
                                // Only curves yield points; any other entity leaves pts1 empty and
                                // is skipped.
                                if (ent is Curve entCrv)
                                {
                                    //endpoint 
                                    ObjectSnapModes mode1 = (ObjectSnapModes)((int)SnapMode & (int)ObjectSnapModes.ModeEnd);
                                    //mid 
                                    ObjectSnapModes mode2 = (ObjectSnapModes)((int)SnapMode & (int)ObjectSnapModes.ModeMid);
                                    // Each enabled mode is queried in its own call, and all
                                    // results are appended to the same pts1.
                                    ObjectSnapModes mode4 = (SnapMode & OsnapMode.Center) != 0 ? ObjectSnapModes.ModeCenter : 0;
                                    if (mode1 == ObjectSnapModes.ModeEnd)
                                    {
                                        entCrv.GetObjectSnapPoints(mode1, 0, p, lastPoint, Matrix3d.Identity, pts1, index);
                                    }

                                    if (mode2 == ObjectSnapModes.ModeMid)
                                    {
                                        entCrv.GetObjectSnapPoints(mode2, 0, p, lastPoint, Matrix3d.Identity, pts1, index);
                                    }
                                    if (mode4 == ObjectSnapModes.ModeCenter)
                                    {
                                        entCrv.GetObjectSnapPoints(mode4, 0, p, lastPoint, Matrix3d.Identity, pts1, index);
                                    }
                                }
                                foreach (Point3d pt in pts1)
                                {
                                    double len;
                                    // The candidate's Z is dropped so it compares with the
                                    // flattened cursor point.
                                    len = (p - new Point3d(pt.X, pt.Y, 0)).Length;
                                    if (len < dist)
                                    {
                                        dist = len;
                                        SnapPoint = new HmPoint2D(pt.X, pt.Y);
                                    }
                                }
                                pts1.Dispose();
                            }
                        }
                        tr.Commit();
                    }
                }
            }
            // Saved even when no snap was found, so the next query sees the latest cursor
            // position.
            lastPoint = p;
        }

        /// <summary>
        /// Scales WPF units to device pixels by the main window's DPI factor (1.5 at 150%), applies
        /// the inverse of the screen and projection matrices, then the eye-to-world transform; any
        /// exception yields the world origin.
        /// </summary>
        Point3d EyeToWorld(Point3d screenPoint)
        {
            try
            {
                using (Teigha.GraphicsSystem.View view = editor.GetViewPanel().Graphics.GetActiveView())
                {
                    double scaling = 1;
                    PresentationSource source = PresentationSource.FromVisual(Application.Current.MainWindow);
                    if (source != null)
                    {
                        scaling = source.CompositionTarget.TransformToDevice.M11;
                    }
                    screenPoint = new Point3d(screenPoint.X * scaling, screenPoint.Y * scaling, 0);
                    screenPoint = screenPoint.TransformBy((view.ScreenMatrix * view.ProjectionMatrix).Inverse());
                    using (AbstractViewPE vectorizer = new AbstractViewPE(view))
                    {
                        screenPoint = screenPoint.TransformBy(vectorizer.EyeToWorld);
                    }
                }
            }
            catch (System.Exception)
            {

                return Point3d.Origin;
            }


            return screenPoint;
        }

        protected override void SubViewportDraw(ViewportDraw viewportDraw)
        {
            if (IsDisposed)
            {
                return;
            }

            if (editor.MouseMode != Modes.Draw && editor.MouseMode != Modes.Selecting && editor.MouseMode != Modes.GetRotation) return;

            if (SnapPoint != null)
            {
                using (Teigha.GraphicsSystem.View view = editor.GetViewPanel().Graphics.GetActiveView())
                {
                    // pt1 comes from the screen matrix axes and pt2 lies SnapSize pixels to its
                    // right; converting both and measuring gives SnapSize as a world length at the
                    // current zoom.
                    var cs = view.ScreenMatrix.CoordinateSystem3d;
                    Point3d pt1 = new Point3d(cs.Xaxis.X / 2, cs.Yaxis.Y / 2, 0);
                    Point3d pt2 = new Point3d(pt1.X + SnapSize, pt1.Y, pt1.Z);
                    pt1 = EyeToWorld(pt1); pt2 = EyeToWorld(pt2);
                    double dist = (pt2 - pt1).Length;
                    // Corners of a square centred on SnapPoint with side 2 × dist, listed around
                    // its edge.
                    Point3d p1 = new Point3d(SnapPoint.X - dist, SnapPoint.Y - dist, 0);
                    Point3d p2 = new Point3d(SnapPoint.X - dist, SnapPoint.Y + dist, 0);
                    Point3d p3 = new Point3d(SnapPoint.X + dist, SnapPoint.Y + dist, 0);
                    Point3d p4 = new Point3d(SnapPoint.X + dist, SnapPoint.Y - dist, 0);
                    viewportDraw.SubEntityTraits.Color = Teigha.Colors.Color.FromRgb(SnapColor.R, SnapColor.G, SnapColor.B).ColorIndex;
                    viewportDraw.SubEntityTraits.LineWeight = LineWeight.LineWeight030;
                    var g = viewportDraw.Geometry;
                    Point3dCollection pts = new Point3dCollection();
                    pts.Add(p1);
                    pts.Add(p2);
                    pts.Add(p3);
                    pts.Add(p4);
                    g.Polygon(pts);
                    // Line weight is reset after the polygon so later geometry in this draw is not
                    // drawn thick.
                    viewportDraw.SubEntityTraits.LineWeight = LineWeight.LineWeight000;
                }
            }
        }
        /// <summary>
        /// Erases the drawable from the view only while the panel's graphics are alive, then calls
        /// the base dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (!editor.GetViewPanel().Graphics.IsDisposed)
            {
                using (Teigha.GraphicsSystem.View view = editor.GetViewPanel().Graphics.GetActiveView())
                {
                    view.Erase(this);
                }
            }
            base.Dispose(disposing);
        }
    }
}
