/*
 * Holds a spline's NURBS data alongside its geometry. The constructor copies degree, closure,
 * control points and knots from a control-point spline, and it uses one tolerance for fit,
 * control-point and knot tolerance. IsPeriodic and FitPoints stay unset. Method, IsRational,
 * Weights and NumFitPoints are computed on each read.
 */
using System.Collections.Generic;
using System.Linq;
using HmGeometry;

namespace LanriLix.Entities
{
    /// <summary>
    /// 스플라인. 형상이 HmGBSpline이면 제어점 방식("CV"), HmGSpline이면 맞춤점 방식("F").
    /// 제어점의 W가 가중치이다.
    /// </summary>
    public class HmSpline : HmCurve
    {
        public HmSpline(HmGBSpline i_spline, double i_tolerance)
        {
            Geometry = i_spline;
            ControlPoints = i_spline.ControlPoints;
            Degree = i_spline.Degree;
            IsClosed = i_spline.Closed;
            FitTolerance = i_tolerance;
            ControlPointTolerance = i_tolerance;
            KnotTolerance = i_tolerance;
            Knots = i_spline.Knots;
        }

        public string Method => Geometry is HmGBSpline ? "CV" : "F";

        public int Degree { get; set; }

        public bool IsClosed { get; set; }

        public bool IsPeriodic { get; set; }

        /// <summary>
        /// Uses exact comparison: weights 1, 1, 0.5 make the spline rational, while all 1.0 or no
        /// control points make it non-rational.
        /// </summary>
        public bool IsRational => ControlPoints != null && ControlPoints.Any(p => p.W != 1.0);

        public List<HmPoint4D> ControlPoints { get; set; }

        public List<HmPoint4D> FitPoints { get; set; }

        public int NumFitPoints => FitPoints?.Count ?? 0;

        public List<double> Knots { get; set; }

        public List<double> Weights => ControlPoints?.Select(p => p.W).ToList();

        public double FitTolerance { get; set; }

        public double ControlPointTolerance { get; set; }

        public double KnotTolerance { get; set; }
    }
}
