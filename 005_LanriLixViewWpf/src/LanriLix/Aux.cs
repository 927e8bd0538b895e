using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;

namespace LanriLix
{
    /// <summary>Screen/world conversions and view helpers over the active view of a layout helper device.</summary>
    public static class Aux
    {
        /// <summary>Converts a device (window pixel) point to world coordinates; with <paramref name="i_isPlanar"/> the result lies in the XY plane.</summary>
        public static Point3d EyeToWorld(LayoutHelperDevice i_device, double i_x, double i_y, bool i_isPlanar = false)
        {
            using (Teigha.GraphicsSystem.View view = i_device.ActiveView)
            {
                // Device z is taken as 0, so in a non-top view the world point can leave the XY
                // plane. i_isPlanar flattens it.
                Point3d point = new Point3d(i_x, i_y, 0).TransformBy(view.WorldToDeviceMatrix.Inverse());
                return i_isPlanar ? new Point3d(point.X, point.Y, 0) : point;
            }
        }

        /// <summary>Converts a world point to device (window pixel) coordinates; with <paramref name="i_isPlanar"/> the depth is dropped.</summary>
        public static Point3d WorldToEye(LayoutHelperDevice i_device, double i_x, double i_y, bool i_isPlanar = false)
        {
            using (Teigha.GraphicsSystem.View view = i_device.ActiveView)
            {
                Point3d point = new Point3d(i_x, i_y, 0).TransformBy(view.WorldToDeviceMatrix);
                return i_isPlanar ? new Point3d(point.X, point.Y, 0) : point;
            }
        }

        /// <summary>Turns the active view to look down the Z axis at its current target and stores it as the current viewport's view.</summary>
        public static void ActiveTopView(Database i_database, LayoutHelperDevice i_device)
        {
            using (Teigha.GraphicsSystem.View view = i_device.ActiveView)
            {
                Point3d target = view.Target;
                double distance = (view.Position - target).Length;
                // A zero eye distance would put the position on the target, so 1 is used instead.
                // Field width and height are kept, so the zoom does not change.
                view.SetView(target + Vector3d.ZAxis * (distance > 0 ? distance : 1), target, Vector3d.YAxis, view.FieldWidth, view.FieldHeight);
                // Storing the view keeps the viewport record in step with what the device shows.
                StoreView(i_database, view);
            }

            // The device is redrawn only after the view is changed and stored.
            i_device.Invalidate();
        }

        /// <summary>Stores <paramref name="i_view"/> as the current viewport's view.</summary>
        internal static void StoreView(Database i_database, Teigha.GraphicsSystem.View i_view)
        {
            using (Transaction tr = i_database.TransactionManager.StartTransaction())
            {
                // If the record is not a view record, nothing is set, but the transaction still
                // commits.
                if (tr.GetObject(i_database.CurrentViewportTableRecordId, OpenMode.ForWrite) is AbstractViewTableRecord record)
                {
                    new AbstractViewportData(record).SetView(i_view);
                }

                tr.Commit();
            }
        }

        /// <summary>Prepares the context's plot styles for display: the view shows the drawing as on screen, not as plotted.</summary>
        public static void PreparePlotstyles(Database i_database, ContextForDbDatabase i_context)
        {
            i_context.SetPlotGeneration(false);
        }
    }
}
