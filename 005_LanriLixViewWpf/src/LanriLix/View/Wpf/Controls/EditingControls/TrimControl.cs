/*
 * Trims curves against a set of boundary entities held in SelectedEntities. SelectCurve gathers
 * the curves to cut, either from a small pick box around a click or from a two-click crossing
 * window, and records the pick area in world coordinates in RangePoints. SetDatabase rebuilds that
 * area as a closed polyline and intersects each gathered curve with it. It then asks each hit
 * curve to Trim itself at those points against the boundaries, removing the original when Trim
 * succeeds. SelectingMode, SelectedPointX/Y and RangePoints carry state between SelectCurve calls
 * and the final SetDatabase, which resets them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using Teigha.Geometry;
using HmGeometry;
using LanriLix.Extensions;
using LanriLix.Entities;
using LanriLix.View.Wpf;

namespace LanriLix.View.Wpf.Controls.EditingControls {
    public class TrimControl : BaseEditingControl {
        /// <summary>
        /// 0 means single-point picking; 1 means the first window corner is set and the next click
        /// closes a crossing window.
        /// </summary>
        public int SelectingMode { get; set; }
        /// <summary>
        /// Screen position of the first window corner, set when a mode-0 click hits nothing.
        /// </summary>
        private int SelectedPointX { get; set; }
        private int SelectedPointY { get; set; }
        /// <summary>
        /// Curves chosen for trimming. Only Line, Polyline, Arc and Circle entities are added.
        /// </summary>
        public ObjectIdCollection SelectingCurveIds { get; set; } = new ObjectIdCollection();
        /// <summary>
        /// In mode 0, four world corners of the pick box per picked curve. In mode 1, the first
        /// window corner followed by the cursor position.
        /// </summary>
        private List<Point3d> RangePoints { get; set; } = new List<Point3d>();

        public TrimControl(Teigha.GraphicsSystem.View view, DravoTo doc) : base(view, doc) {
        }

        protected override void SubViewportDraw(ViewportDraw i_viewportDraw) {
            if (IsDrawingEnd) {
                return;
            }
            // The preview needs a first corner; until then nothing is drawn.
            if (!RangePoints.Any()) {
                return;
            }

            using (i_viewportDraw.Viewport) {
                using (ViewportGeometry geom = i_viewportDraw.Geometry) {
                    // The preview is an axis-aligned rectangle from the first range point to the
                    // cursor, drawn as four edges through the two mixed corners.
                    Point3d refPnt = RangePoints[0];
                    if (refPnt == MovePoint) {
                        return;
                    }

                    i_viewportDraw.SubEntityTraits.Color = Color.FromRgb(255, 255, 0).ColorIndex;

                    Point3d p1 = new Point3d(MovePoint.X, refPnt.Y, 0);
                    Point3d p2 = new Point3d(refPnt.X, MovePoint.Y, 0);

                    geom.WorldLine(refPnt, p1);
                    geom.WorldLine(p1, MovePoint);
                    geom.WorldLine(MovePoint, p2);
                    geom.WorldLine(p2, refPnt);
                }
            }
        }

        public bool SelectCurve(int pointX, int pointY, HmGraphics graphics, int pixelRange) {
            // The box half-size is set to 3 pixels here, so a click at (100,50) searches from
            // (97,47) to (103,53).
            pixelRange = 3;
            ObjectIdCollection selecting = new ObjectIdCollection();

            // Mode 0 picks by point inside the small box around the click; mode 1 uses a crossing
            // window from the stored corner to this click.
            if (SelectingMode == 0) {
                View.Select(new Point2dCollection() {
                    new Point2d(pointX-pixelRange, pointY-pixelRange),
                    new Point2d(pointX+pixelRange, pointY+pixelRange)
                }, new SR(selecting, dravoTo.GetDatabase().CurrentSpaceId), SelectionMode.Point);
            }
            else if (SelectingMode == 1) {
                // A crossing window selects anything the rectangle touches, not only what lies
                // fully inside it.
                View.Select(new Point2dCollection() {
                    new Point2d(SelectedPointX, SelectedPointY),
                    new Point2d(pointX, pointY)
                }, new SR(selecting, dravoTo.GetDatabase().CurrentSpaceId), SelectionMode.Crossing);
            }

            // Returns true whenever the selection found something, even if no curve was added.
            if (selecting.Count > 0) {
                if (SelectingMode == 0) {
                    // The pick returns false without adding anything if the first hit is a
                    // boundary entity, because a boundary is not trimmed against itself.
                    foreach (ObjectId id in SelectedEntities) {
                        if (selecting[0] == id) {
                            return false;
                        }
                    }

                    // Only the first hit is checked in point mode.
                    using (Transaction trans = dravoTo.GetDatabase().TransactionManager.StartTransaction()) {
                        using (Entity entity = trans.GetObject(selecting[0], OpenMode.ForRead) as Entity) {
                            if (entity is Line || entity is Polyline || entity is Arc || entity is Circle) {
                                SelectingCurveIds.Add(selecting[0]);
                                // The four screen corners are turned into world points in order
                                // around the box. The closed polyline built in SetDatabase depends
                                // on that order.
                                Point3d p1 = Aux.EyeToWorld(graphics.HelperDevice, pointX - pixelRange, pointY + pixelRange, false);
                                Point3d p2 = Aux.EyeToWorld(graphics.HelperDevice, pointX + pixelRange, pointY + pixelRange, false);
                                Point3d p3 = Aux.EyeToWorld(graphics.HelperDevice, pointX + pixelRange, pointY - pixelRange, false);
                                Point3d p4 = Aux.EyeToWorld(graphics.HelperDevice, pointX - pixelRange, pointY - pixelRange, false);

                                RangePoints.Add(p1);
                                RangePoints.Add(p2);
                                RangePoints.Add(p3);
                                RangePoints.Add(p4);
                            }
                        }

                        trans.Commit();
                    }
                }
                else if (SelectingMode == 1) {
                    using (Transaction trans = dravoTo.GetDatabase().TransactionManager.StartTransaction()) {
                        foreach (ObjectId id in selecting) {
                            // Boundary entities found by the window are skipped.
                            if (!SelectedEntities.Contains(id)) {
                                using (Entity entity = trans.GetObject(id, OpenMode.ForRead) as Entity) {
                                    if (entity is Line || entity is Polyline || entity is Arc || entity is Circle) {
                                        SelectingCurveIds.Add(id);
                                        // Adds the cursor once per accepted curve; SetDatabase
                                        // reads only RangePoints[1] as the window's second corner.
                                        RangePoints.Add(MovePoint);
                                    }
                                }
                            }
                        }

                        trans.Commit();
                    }
                }

                return true;
            }
            else {
                // A point click on empty space starts a window and saves its first corner in
                // screen and world coordinates.
                if (SelectingMode == 0) {
                    SelectingMode = 1;
                    SelectedPointX = pointX;
                    SelectedPointY = pointY;
                    Point3d worldPoint = Aux.EyeToWorld(graphics.HelperDevice, pointX, pointY, false);
                    RangePoints.Add(worldPoint);
                }
                else {
                    // A window that catches nothing cancels it: the mode returns to 0 and the
                    // range is cleared.
                    SelectingMode = 0;
                    RangePoints.Clear();
                }

                return false;
            }
        }

        /// <summary>
        /// Reads the state SelectCurve collected, so it expects at least one pick with RangePoints
        /// filled for the current mode.
        /// </summary>
        protected override void SetDatabase() {
            var db = dravoTo.GetDatabase();

            List<HmEntity> tempEntities = new List<HmEntity>();
            List<HmEntity> tempCurves = new List<HmEntity>();
            List<List<HmPoint3D>> tempIntersectList = new List<List<HmPoint3D>>();

            using (var trans = db.TransactionManager.StartTransaction()) {
                // Boundary ids are mapped to the document's own entities by database handle.
                foreach (ObjectId id in SelectedEntities) {
                    using (var o = trans.GetObject(id, OpenMode.ForRead)) {
                        var entity = dravoTo.Entities.GetEntityByHandle(o.Handle.Value);
                        tempEntities.Add(entity);
                    }
                }
                // Each gathered curve is intersected with the pick area. Only curves that actually
                // cross it are kept, along with their crossing points.
                foreach (ObjectId id in SelectingCurveIds) {
                    using (var curve = trans.GetObject(id, OpenMode.ForRead) as Curve) {
                        var entity = dravoTo.Entities.GetEntityByHandle(curve.Handle.Value);
                        HmGeometry.HmGEntity entityG = entity.Geometry;

                        List<HmVertex2D> v = new List<HmVertex2D>();
                        // Only RangePoints[0..3] are read here, so every curve is tested against
                        // the first pick's box.
                        if (SelectingMode == 0) {
                            v.Add(new HmVertex2D(RangePoints[0].X, RangePoints[0].Y));
                            v.Add(new HmVertex2D(RangePoints[1].X, RangePoints[1].Y));
                            v.Add(new HmVertex2D(RangePoints[2].X, RangePoints[2].Y));
                            v.Add(new HmVertex2D(RangePoints[3].X, RangePoints[3].Y));
                        }
                        else if(SelectingMode == 1) {
                            v.Add(new HmVertex2D(RangePoints[0].X, RangePoints[0].Y));
                            v.Add(new HmVertex2D(RangePoints[1].X, RangePoints[0].Y));
                            v.Add(new HmVertex2D(RangePoints[1].X, RangePoints[1].Y));
                            v.Add(new HmVertex2D(RangePoints[0].X, RangePoints[1].Y));
                        }
                        // The final true closes the polyline, so the edge back to the first vertex
                        // also counts for intersections.
                        var p = new HmPolyline(Poly3dType.SequenceOfVertices, v, true);

                        List<HmPoint2D> interPoints = new List<HmPoint2D>();

                        // A positive return counts as a hit. The 2D points found fill interPoints
                        // and are lifted to 3D, so tempIntersectList stays index-aligned with
                        // tempCurves.
                        if (entityG.Intersect(p.Geometry, ref interPoints, true) > 0) {
                            var tempInterList = new List<HmPoint3D>();
                            foreach (HmPoint2D t in interPoints) {
                                tempInterList.Add(t.ToPoint3D);
                            }
                            tempCurves.Add(entity);
                            tempIntersectList.Add(tempInterList);
                        }
                    }
                }
                trans.Commit();
            }

            // StartUndo is called before any entity is removed.
            dravoTo.StartUndo();
            for (int i = 0; i < tempCurves.Count; i++) {
                // Each curve is trimmed at its own crossing points against all boundaries. Only a
                // successful trim removes the original from the document.
                if (tempCurves[i].Trim(tempEntities, tempIntersectList[i], out List<HmEntity> breaks)) {
                    dravoTo.Entities.Remove(tempCurves[i]);
                }
            }

            // The selection state is cleared so the next trim starts in point mode with no curves
            // or range.
            dravoTo.IsGroupMode = false;

            SelectingCurveIds.Clear();
            RangePoints.Clear();

            SelectingMode = 0;
        }
    }
}
