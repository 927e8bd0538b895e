/*
 * Converts splines between HmSpline and Teigha Spline. Going out, CreateTeighaEntity gathers fit
 * points or NURBS control data depending on the Hm geometry type and builds a Spline by its Method
 * code. SetIndividualProperties brings an existing spline in line by replacing fit points,
 * rebuilding the NURBS curve from control points inside a transaction, raising the degree, and
 * then adjusting fit tolerance and weights in that order. Coming back, CreateHmEntity reads
 * control points and weights into an HmGBSpline. Several steps catch their exceptions, so a
 * failing step is skipped and the later ones still run.
 */
using System;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using LanriLix.Entities;
using LanriLix.Common.Log;
using HmGeometry;


namespace LanriLix
{
    class SplineControl : CurveControl
    {
        public override Entity CreateTeighaEntity(HmEntity hmEnt)
        {
            HmSpline hmSpline = hmEnt as HmSpline;
            if (hmSpline == null)
            {
                return null;
            }
            Point3dCollection controlPoints = null;
            Point3dCollection fitPoints = null;
            DoubleCollection knots = null;
            DoubleCollection weights = null;

            // The geometry kind is chosen by its full type name: HmGSpline supplies fit points,
            // and HmGBSpline supplies control points, knots and weights. Either one with no points
            // returns null, and any other type leaves all four collections null.
            if (hmSpline.Geometry.GetType().ToString() == "HmGeometry.HmGSpline")
            {
                if (hmSpline.FitPoints == null || hmSpline.FitPoints.Count < 1)
                {
                    return null;
                }
                fitPoints = new Point3dCollection();

                foreach (HmPoint4D pt in hmSpline.FitPoints)
                {
                    // Each HmPoint4D is cast to HmPoint3D, so only X, Y and Z reach the Teigha
                    // point.
                    fitPoints.Add(new Point3d(((HmPoint3D)pt).ToArray()));
                }
            }
            else if (hmSpline.Geometry.GetType().ToString() == "HmGeometry.HmGBSpline")
            {
                if (hmSpline.ControlPoints == null || hmSpline.ControlPoints.Count < 1)
                {
                    return null;
                }
                controlPoints = new Point3dCollection();
                foreach (HmPoint4D pt in hmSpline.ControlPoints)
                {
                    controlPoints.Add(new Point3d(((HmPoint3D)pt).ToArray()));
                }
                knots = new DoubleCollection(hmSpline.Knots.ToArray());
                weights = new DoubleCollection(hmSpline.Weights.ToArray());
            }

            Spline resultSpline = null;
            // "F" builds from the fit points with a fixed 4 as the second argument and the Hm fit
            // tolerance, and "CV" builds from the full NURBS data. Any other code leaves
            // resultSpline null. The Method must agree with the geometry type chosen above, since
            // the other collections are still null.
            switch (hmSpline.Method)
            {
                case "F":

                    resultSpline = new Spline(fitPoints, 4, hmSpline.FitTolerance);
                    break;
                case "CV":
                    // pointer error or invalid input occurs when there are two points in controlPoints Collection and the Degree = 3 
                    resultSpline = new Spline(hmSpline.Degree, hmSpline.IsRational, hmSpline.IsClosed, hmSpline.IsPeriodic, controlPoints, knots, weights,
                                         hmSpline.ControlPointTolerance, hmSpline.KnotTolerance);
                    break;
                default:
                    Console.WriteLine("Default case");
                    break;
            }

            SetCommonTeighaProperties(resultSpline, hmSpline);
            return resultSpline;
        }

        /// <summary>
        /// Any exception while reading the Teigha spline is caught and null is returned. Weights
        /// are read only for rational splines, and every other control point gets weight 1.0. A Ge
        /// curve of type CubicSplineCurve3d marks the spline as fit-point based.
        /// </summary>
        public override HmEntity CreateHmEntity(Entity entity)
        {
            HmSpline hmSpline = null;
            try
            {
                Spline tgSpline = entity as Spline;
                Point3dCollection cps = tgSpline.NurbsData.GetControlPoints();
                DoubleCollection weights = tgSpline.NurbsData.GetWeights();
                bool isFitPointType = tgSpline.GetGeCurve() is CubicSplineCurve3d;

                var cpList = new System.Collections.Generic.List<HmPoint4D>(cps.Count);
                for (int i = 0; i < cps.Count; i++)
                {
                    cpList.Add(new HmPoint4D(cps[i].X, cps[i].Y, cps[i].Z, tgSpline.IsRational ? weights[i] : 1.0));
                }

                hmSpline = new HmSpline(new HmGBSpline(cpList, tgSpline.Degree, isFitPointType, tgSpline.Closed), 0.01);
            }
            catch (System.Exception)
            {

            }
            return hmSpline;
        }

        public override bool UpdateTeighaEntity(Entity ent, HmEntity hmEnt)
        {
            Spline tgSpline = ent as Spline;
            if (tgSpline == null)
            {
                return false;
            }

            HmSpline hmSpline = hmEnt as HmSpline;
            if (hmSpline == null)
            {
                return false;
            }
            UpdateCommonTeighaProperties(tgSpline, hmSpline);
            SetIndividualProperties(tgSpline, hmSpline);
            return true;
        }

        public override void SetIndividualProperties(Entity ent, HmEntity hmEnt)
        {
            Spline tgSpline = ent as Spline;
            HmSpline hmSpline = hmEnt as HmSpline;

            // 設定FitPoints
            try
            {
                if (hmSpline.FitPoints != null && ((hmSpline.FitPoints?.Count ?? 0) > 0))
                {
                    // Fit points are removed from the last index down, so each removal leaves the
                    // remaining indices valid, and then the Hm fit points are inserted in order.
                    for (int i = 0, count = tgSpline.NumFitPoints; i < count; i++)
                    {
                        tgSpline.RemoveFitPointAt(count - 1 - i);
                    }
                    for (int i = 0; i < hmSpline.NumFitPoints; i++)
                    {
                        tgSpline.InsertFitPointAt(i, new Point3d(((HmPoint3D)hmSpline.FitPoints[i]).ToArray()));
                    }
                }
            }
            catch (Teigha.Runtime.Exception ex)
            {
            }

            // 設定ControlPoint
            if (hmSpline.ControlPoints != null && hmSpline.ControlPoints.Count > 0)
            {
                // The spline is opened for write in a transaction on the document's database, with
                // the third argument allowing an erased object. Only a spline whose Ge curve is a
                // NurbCurve3d is rebuilt.
                using (Transaction tx = Document.GetDatabase().TransactionManager.StartTransaction())
                {
                    using (var obj = tx.GetObject(tgSpline.Id, OpenMode.ForWrite, true) as Teigha.DatabaseServices.Spline)
                    {
                        if (tgSpline.GetGeCurve() is NurbCurve3d)
                        {
                            // 以新的控制點重建 NurbCurve3d
                            // 已知 SetFromGeCurve 不會改變 Entity 的 Type
                            // https://knowledge.autodesk.com/search-result/caas/CloudHelp/cloudhelp/2015/ENU/Teigha-CPP/files/GUID-81ABA981-C255-4A2F-B06A-5F29C779943A-htm.html

                            int degree = tgSpline.Degree;
                            bool isPeriodic = tgSpline.IsPeriodic;

                            Point3dCollection cpList = new Point3dCollection();
                            DoubleCollection weightList = new DoubleCollection();

                            for (int i = 0; i < hmSpline.ControlPoints.Count; i++)
                            {
                                // Every rebuilt control point gets weight 1.0, and the weights
                                // step further down sets the Hm weights where they differ.
                                weightList.Add(1.0);
                                cpList.Add(new Point3d(((HmPoint3D)hmSpline.ControlPoints[i]).X,
                                                       ((HmPoint3D)hmSpline.ControlPoints[i]).Y,
                                                       ((HmPoint3D)hmSpline.ControlPoints[i]).Z));
                            }
                            // Knots use the spline's current degree and periodic flag, not the Hm
                            // degree, which is raised afterwards if needed.
                            var knots = GenerateKnotsUnuniform(degree, cpList.Count, isPeriodic);
                            var crv = new NurbCurve3d(degree, knots, cpList, weightList, isPeriodic);
                            tgSpline.SetFromGeCurve(crv);
                        }
                    }
                    tx.Commit();
                }
            }

            // ElevateDegree 要在點的數量設定完後
            if (tgSpline.Degree < hmSpline.Degree)
            {
                tgSpline.ElevateDegree(hmSpline.Degree);
            }

            // Fit Point Tolerance
            try
            {
                if (tgSpline.HasFitData)
                {
                    // The tolerance is written only when it differs by more than DoubleUtil's zero
                    // test allows.
                    if (!DoubleUtil.IsZero(tgSpline.FitTolerance - hmSpline.FitTolerance))
                    {
                        tgSpline.FitTolerance = hmSpline.FitTolerance;
                    }
                }
            }
            catch (Teigha.Runtime.Exception ex)
            {
            }

            // Set weignt
            if (hmSpline.Weights != null && hmSpline.Weights.Count > 0)
            {
                // R2021 的 SetWeights 會有問題，所以用 NurbsData 做
                try
                {
                    var now = tgSpline.NurbsData.GetWeights().ToArray();
                    var expect = hmSpline.Weights.ToArray();
                    // Only indices present in both arrays are compared, and only weights that
                    // differ are set, one by one.
                    for (int i = 0; i < now.Length && i < expect.Length; i++)
                    {
                        if (!DoubleUtil.IsZero(now[i] - expect[i]))
                        {
                            tgSpline.SetWeightAt(i, expect[i]);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Builds a clamped knot vector of controlPointCount + degree + 1 values: degree + 1 zeros,
        /// degree + 1 ones, and interior knots spaced 1/half apart. Example: degree 3 with 5
        /// control points gives knotCount 9, half 2, and the knots 0,0,0,0,0.5,1,1,1,1.
        /// </summary>
        private KnotCollection GenerateKnotsUnuniform(int degree, int controlPointCount, bool isPeriodic)
        {
            var result = new System.Collections.Generic.List<double>();
            int knotCount = controlPointCount + degree + 1;
            result.Add(0.0);
            int half = knotCount - 1 - (degree * 2);
            for (double i = 1; i < knotCount; i++)
            {
                if (i <= degree)
                {
                    result.Add(0.0);
                }
                else if (i >= knotCount - degree - 1)
                {
                    result.Add(1.0);
                }
                else
                {
                    double d = i - (double)degree;
                    result.Add(d / half);
                }
            }

            var kntCol = new KnotCollection();
            result.ForEach((x) => kntCol.Add(x));

            return kntCol;
        }     
    }
}
