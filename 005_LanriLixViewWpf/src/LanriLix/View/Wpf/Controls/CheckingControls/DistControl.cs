/*
 * Measures the distance between two picked points. While the user moves the cursor it draws a
 * yellow rubber-band line from the first point, and when checking ends it derives the length,
 * deltas and in-plane angle from the first two points. It publishes rounded values to the shared
 * ViewingDataDictionaray.DistDictionary, then runs the base teardown.
 */
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using System;

namespace LanriLix.View.Wpf.Controls.CheckingControls
{
    public class DistControl : BaseCheckingControl
    {
        /// <summary>
        /// Measurement results are filled in by CheckingEnd and stay readable after the control has
        /// ended.
        /// </summary>
        public Point3d StartPoint { get; set; }
        public Point3d EndPoint { get; set; }
        public Double Distance { get; set; }
        public double AngleinPlane { get; set; }
        public double AnglefromPlane { get; set; }
        public double DeltaX { get; set; }
        public double DeltaY { get; set; }
        public double DeltaZ { get; set; }

        public DistControl(Teigha.GraphicsSystem.View view, DravoTo doc) : base(view, doc)
        {

        }

        protected override void SubViewportDraw(ViewportDraw i_viewportDraw)
        {
            // After drawing has ended, or before the first point is picked, there is nothing to
            // preview.
            if (IsDrawingEnd)
            {
                return;
            }

            if (Points.Count == 0)
            {
                return;
            }

            using (i_viewportDraw.Viewport)
            {
                using (ViewportGeometry graphics = i_viewportDraw.Geometry)
                {
                    Point3d startPoint = Points[0];
                    Point3d movePoint = MovePoint;
 
                    i_viewportDraw.SubEntityTraits.Color = Teigha.Colors.Color.FromRgb(255, 255, 0).ColorIndex;

                    graphics.WorldLine(startPoint, movePoint);
                }
            }
        }

        /// <summary>
        /// Needs at least two picked points, because Points[0] and Points[1] are read directly.
        /// </summary>
        public override void CheckingEnd()
        {
            StartPoint = Points[0];
            EndPoint = Points[1];
            Vector3d distVector = EndPoint - StartPoint;
            Distance = distVector.Length;
            DeltaX = distVector.X;
            DeltaY = distVector.Y;
            // The vector is normalized first because CalculateDegree's Acos assumes unit length;
            // for example (3,-3) becomes 315 degrees.
            AngleinPlane = CalculateDegree(distVector.GetNormal());
            // Clearing first drops the previous measurement, so each key is added only once and
            // the dictionary shows only this run.
            ViewingDataDictionaray.DistDictionary.Clear();
            ViewingDataDictionaray.DistDictionary.Add("StartPointX", Math.Round(StartPoint.X, 3));
            ViewingDataDictionaray.DistDictionary.Add("StartPointY", Math.Round(StartPoint.Y, 3));
            ViewingDataDictionaray.DistDictionary.Add("EndPointX", Math.Round(EndPoint.X, 3));
            ViewingDataDictionaray.DistDictionary.Add("EndPointY", Math.Round(EndPoint.Y, 3));
            ViewingDataDictionaray.DistDictionary.Add("Distance", Math.Round(Distance, 3));
            ViewingDataDictionaray.DistDictionary.Add("Angle in XY Plane", AngleinPlane);
            ViewingDataDictionaray.DistDictionary.Add("Angle From XY Plane", AnglefromPlane);
            ViewingDataDictionaray.DistDictionary.Add("Delta X", Math.Round(DeltaX, 3));
            ViewingDataDictionaray.DistDictionary.Add("Delta Y", Math.Round(DeltaY, 3));
            ViewingDataDictionaray.DistDictionary.Add("Delta Z", DeltaZ);
            // The base call clears Points, so it must come after every read of Points above.
            base.CheckingEnd();
        }
    }
}
