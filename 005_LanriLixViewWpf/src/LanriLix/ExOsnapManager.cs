/*
 * Tracks an object snap for the mouse. Init stores the device and document and adds a marker
 * drawable to the active view. Each OnMouseMove then takes the curves crossing a square of
 * Aperture pixels around the cursor, tests their end, middle and center points, and keeps the
 * nearest one within the aperture as SnapPoint. The nested marker reads SnapPoint and the device
 * on every redraw. Init must run before OnMouseMove, which returns at once while no device is set.
 */
using System;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;

namespace LanriLix
{
    /// <summary>
    /// Object snap of the road curve selection: under the cursor, the nearest end, middle or center point of the curves near it
    /// (<see cref="SnapPoint"/>, marked in the view); <see cref="LastPoint"/> is the point last clicked.
    /// </summary>
    public class ExOsnapManager
    {
        private LayoutHelperDevice device;
        private DravoTo document;
        private SnapMarker marker;

        /// <summary>Search distance in window pixels.</summary>
        public int Aperture { get; set; } = 10;

        public Point3d? SnapPoint { get; private set; }

        public Point3d LastPoint { get; set; }

        public void Init(LayoutHelperDevice i_device, Model i_model, DravoTo i_document)
        {
            device = i_device;
            document = i_document;
            SnapPoint = null;
            marker = new SnapMarker(this);
            // The view wrapper is released by the using block once the marker has been added to
            // it.
            using (Teigha.GraphicsSystem.View view = device.ActiveView)
            {
                view.Add(marker);
            }
        }

        public void OnMouseMove(int i_x, int i_y)
        {
            if (device == null || device.IsDisposed)
            {
                return;
            }

            Database db = document.GetDatabase();
            // The pixel aperture becomes a world distance: the world length of Aperture pixels to
            // the right of the cursor, e.g. 10 pixels at 0.5 world units per pixel gives 5.
            Point3d cursor = Aux.EyeToWorld(device, i_x, i_y, true);
            double aperture = Aux.EyeToWorld(device, i_x + Aperture, i_y, true).DistanceTo(cursor);
            ObjectIdCollection ids = new ObjectIdCollection();
            using (Teigha.GraphicsSystem.View view = device.ActiveView)
            {
                // A crossing selection over the pixel square from (x−Aperture, y−Aperture) to
                // (x+Aperture, y+Aperture), with ids passed in and read below.
                view.Select(new Point2dCollection(new[] { new Point2d(i_x - Aperture, i_y - Aperture), new Point2d(i_x + Aperture, i_y + Aperture) }),
                    new SR(ids, db.CurrentSpaceId), SelectionMode.Crossing);
            }

            Point3d? best = null;
            // Starting at the aperture, points farther away never win; with <= a later point at
            // equal distance replaces an earlier one; if nothing qualifies, best stays null and
            // SnapPoint is cleared.
            double bestDistance = aperture;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in ids)
                {
                    // Selected objects that are not curves give no snap points.
                    if (!(tr.GetObject(id, OpenMode.ForRead) is Curve curve))
                    {
                        continue;
                    }

                    foreach (Point3d candidate in SnapPoints(curve))
                    {
                        // Distance is measured with the candidate's Z dropped, but the stored
                        // point keeps its Z, e.g. candidate (3,4,7) against cursor (0,0,0)
                        // measures 5.
                        double distance = new Point3d(candidate.X, candidate.Y, 0).DistanceTo(cursor);
                        if (distance <= bestDistance)
                        {
                            bestDistance = distance;
                            best = candidate;
                        }
                    }
                }

                tr.Commit();
            }

            SnapPoint = best;
            // Invalidating redraws the marker at the new point, or removes it when SnapPoint is
            // null.
            device.Invalidate();
        }

        private static Point3d[] SnapPoints(Curve i_curve)
        {
            // The middle is taken halfway in parameter, not necessarily halfway in length: a line
            // with parameters 0..10 is evaluated at 5.
            Point3d middle = i_curve.GetGeCurve().EvaluatePoint((i_curve.StartParam + i_curve.EndParam) / 2);
            // Circle is tested before Arc and yields only its center; any other curve falls to
            // default, which gives its ends and middle.
            switch (i_curve)
            {
                case Circle circle:
                    return new[] { circle.Center };
                case Arc arc:
                    return new[] { arc.StartPoint, arc.EndPoint, middle, arc.Center };
                default:
                    return new[] { i_curve.StartPoint, i_curve.EndPoint, middle };
            }
        }

        /// <summary>Marks the snap point with a box.</summary>
        private class SnapMarker : DrawableImp
        {
            private readonly ExOsnapManager manager;

            internal SnapMarker(ExOsnapManager i_manager)
            {
                manager = i_manager;
            }

            /// <summary>
            /// The box is built in eye coordinates and converted back to world, so it keeps the
            /// same screen size at any zoom: Aperture 10 gives a half side of 5 pixels.
            /// </summary>
            protected override void SubViewportDraw(ViewportDraw vd)
            {
                if (manager.SnapPoint == null || manager.device.IsDisposed)
                {
                    return;
                }

                Point3d eye = Aux.WorldToEye(manager.device, manager.SnapPoint.Value.X, manager.SnapPoint.Value.Y);
                int size = manager.Aperture / 2;
                vd.SubEntityTraits.Color = 2;
                vd.Geometry.Polygon(new Point3dCollection(new[]
                {
                    Aux.EyeToWorld(manager.device, eye.X - size, eye.Y - size, true), Aux.EyeToWorld(manager.device, eye.X + size, eye.Y - size, true),
                    Aux.EyeToWorld(manager.device, eye.X + size, eye.Y + size, true), Aux.EyeToWorld(manager.device, eye.X - size, eye.Y + size, true),
                }));
            }
        }
    }
}
