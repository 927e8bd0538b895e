/*
 * Converts hatches in both directions between the Teigha Hatch entity and the HmHatch model.
 * Creating or updating a Teigha hatch first applies the common entity properties, then
 * SetIndividualProperties copies the background color, the pattern or gradient settings, and
 * finally rebuilds every boundary loop from the HmHatch Geometry group. CreateHmEntity reads the
 * other way: it copies pattern fields for pattern hatches and gradient fields otherwise, then
 * turns each loop into a bulged HmPolyline2D or a nested HmGroup of lines, three-point arcs,
 * circles and ellipses. SetIndividualProperties turns those same shapes back into loops.
 * Boundaries are treated as flat, and imported curves get Z = 0.
 */
using LanriLix.Entities;
using HmGeometry;
using System;
using System.Collections.Generic;
using CVector3d = Teigha.Geometry.Vector3d;
using HVector3d = HmGeometry.HmVector3D;
using CPoint2d = Teigha.Geometry.Point2d;
using CPoint3d = Teigha.Geometry.Point3d;
using HPoint2d = HmGeometry.HmPoint2D;
using HPoint3d = HmGeometry.HmPoint3D;
using Teigha.Geometry;
using HLine3d = HmGeometry.HmLine3D;
using CLine2d = Teigha.Geometry.Line2d;
using CLineSegment2d = Teigha.Geometry.LineSegment2d;
using Teigha.DatabaseServices;
using HArc2D = HmGeometry.HmArc2D;
using HArc3D = HmGeometry.HmArc3D;
using HCircle3D = HmGeometry.HmCircle3D;
using HEllipse3D = HmGeometry.HmEllipse3D;
using HPolyline3D = HmGeometry.HmPolyline3D;
using CPolyline = Teigha.DatabaseServices.Polyline;
using HPolyline2D = HmGeometry.HmPolyline2D;
using HVertex2D = HmGeometry.HmVertex2D;
using CCircularArc2d = Teigha.Geometry.CircularArc2d;
using COrientation = Teigha.Geometry.Orientation;
using CTolerance = Teigha.Geometry.Tolerance;
using CColor = Teigha.Colors.Color;
using CColorMethod = Teigha.Colors.ColorMethod;

namespace LanriLix
{
    /// <summary>
    /// Hatch-specific EntityControl that maps between Hatch and HmHatch, with boundaries stored as
    /// entries of an HmGroup held in the model's Geometry.
    /// </summary>
    class HatchControl : EntityControl
    {
        /// <summary>
        /// Builds a new Teigha Hatch from an HmHatch by applying the common properties first and
        /// the hatch-specific ones second.
        /// </summary>
        public override Entity CreateTeighaEntity(HmEntity hmEnt)
        {
            // Any model entity that is not an HmHatch yields null instead of a hatch.
            if (!(hmEnt is HmHatch hmHatch))
            {
                return null;
            }
            Hatch entity = new Hatch();
           SetCommonTeighaProperties(entity, hmHatch);
            SetIndividualProperties(entity, hmHatch);
            return entity;
        }

        /// <summary>
        /// Reads a Teigha Hatch into a new HmHatch, including its loops as model geometry; the
        /// result is null when any step throws.
        /// </summary>
        public override HmEntity CreateHmEntity(Entity entity)
        {
            HmHatch hmEnt;
            // The whole conversion sits in this try block. A non-Hatch entity makes `hatch` null,
            // so the first property access throws and the method returns null.
            try
            {
                Hatch hatch = entity as Hatch;
                hmEnt = new HmHatch();
                // A background color with no color keeps only its index under the None method. Any
                // other color is stored through its ColorValue rather than its index.
                if (hatch.BackgroundColor.IsNone)
                {
                    hmEnt.BackgroundColor = HmColor.FromColorIndex(CColorMethod.None, hatch.BackgroundColor.ColorIndex);
                }
                else
                {
                    hmEnt.BackgroundColor = HmColor.FromColor(hatch.BackgroundColor.ColorValue);
                }
                
                // Elevation, style, object type, normal and origin are copied for every hatch,
                // whatever its fill kind.
                hmEnt.Elevation = hatch.Elevation;
                hmEnt.HatchStyle = hatch.HatchStyle;
                hmEnt.HatchObjectType = hatch.HatchObjectType;
                hmEnt.Normal = ConvertGeometry.ToHmVector3d(hatch.Normal);
                hmEnt.Origin = ConvertGeometry.ToHmPoint2d(hatch.Origin);
                // Pattern fields are read only for pattern-filled hatches; every other object type
                // takes the gradient branch.
                if (hatch.HatchObjectType == Teigha.DatabaseServices.HatchObjectType.HatchObject)
                {
                    hmEnt.PatternScale = hatch.PatternScale;
                    hmEnt.PatternType = (LanriLix.Entities.HatchPatternType)hatch.PatternType;
                    hmEnt.PatternName = hatch.PatternName;
                    // Angle, double and spacing are read only for user-defined patterns, because
                    // predefined patterns take them from the pattern name.
                    if (hatch.PatternType == Teigha.DatabaseServices.HatchPatternType.UserDefined)
                    {
                        // The angle goes through MathExtension.AngRad, the same call
                        // SetIndividualProperties uses when writing the angle back.
                        hmEnt.PatternAngle = MathExtension.AngRad(hatch.PatternAngle);
                        hmEnt.PatternDouble = hatch.PatternDouble;
                        hmEnt.PatternSpace = hatch.PatternSpace;
                    }
                }
                else
                {
                    hmEnt.GradientName = hatch.GradientName;
                    hmEnt.GradientType = hatch.GradientType;
                    hmEnt.GradientAngle = MathExtension.AngRad(hatch.GradientAngle);
                    hmEnt.GradientOneColorMode = hatch.GradientOneColorMode;
                    // The shade tint value is read only in one-color gradient mode.
                    if (hatch.GradientOneColorMode)
                    {
                        hmEnt.ShadeTintValue = hatch.ShadeTintValue;
                    }
                    // Each gradient stop keeps its value. A by-color entry keeps its ColorValue,
                    // and any other entry keeps its index under the Other method.
                    GradientColor[] gradientColors = hatch.GetGradientColors();
                    HmGradientColor[] hmGradientColors = new HmGradientColor[gradientColors.Length];
                    for (int i = 0; i < gradientColors.Length; i++)
                    {
                        CColor color = gradientColors[i].Color;
                        hmGradientColors[i] = new HmGradientColor(color.IsByColor ? HmColor.FromColor(color.ColorValue) : HmColor.FromColorIndex(CColorMethod.Other, color.ColorIndex), gradientColors[i].Value);
                    }
                    hmEnt.GradientColorArray = hmGradientColors;
                }
                // Associativity is copied before the loops, so the loop pass below knows whether
                // to collect associated boundary objects.
                hmEnt.Associative = hatch.Associative;
                // Loops are visited in index order. Polyline loops add an HmPolyline2D to the
                // Geometry group, and the other loops add one nested HmGroup each.
                for (int i = 0; i < hatch.NumberOfLoops; i++)
                {
                    if (hatch.Associative)
                    {
                        // For an associative hatch, every object id of this loop is looked up by
                        // handle value in the document's entity table. Lookups that do not give an
                        // HmCurve add null entries.
                        ObjectIdCollection loopIds = hatch.GetAssociatedObjectIdsAt(i);
                        List<HmCurve> curveLoopEnt = new List<HmCurve>();
                        foreach (ObjectId id in loopIds)
                        {
                            curveLoopEnt.Add(Document.Entities.GetEntityByHandle(id.Handle.Value) as HmCurve);
                        }
                        hmEnt.CurveLoopEnts.Add(curveLoopEnt);
                    }
                    // The Polyline bit is tested with a mask because the loop type can carry other
                    // flags, such as External, at the same time.
                    if ((hatch.LoopTypeAt(i) & HatchLoopTypes.Polyline) == HatchLoopTypes.Polyline)
                    {
                        var loop = hatch.GetLoopAt(i);

                        // Only loops that really hold bulge vertices are converted here. A loop
                        // flagged as polyline without them adds nothing to Geometry.
                        if (loop.IsPolyline)
                        {
                            BulgeVertexCollection polyline = loop.Polyline;
                            HPolyline2D curve = new HPolyline2D();
                            foreach (BulgeVertex v in polyline)
                            {
                                // Each vertex keeps its bulge, so arc segments in the polyline
                                // survive the round trip and are rebuilt as BulgeVertex entries in
                                // SetIndividualProperties.
                                curve.AddVertex(new HPoint2d(v.Vertex.ToArray()), v.Bulge);
                            }

                            (hmEnt.Geometry as HmGroup).list.Add(curve);
                        }
                    }
                    else
                    {
                        // A curve loop becomes its own HmGroup, so the loop boundary stays intact
                        // inside the outer Geometry group.
                        Curve2dCollection curve2DCollection = hatch.GetLoopAt(i).Curves;
                        HmGroup group = new HmGroup();
                        for (int j = 0; j < curve2DCollection.Count; j++)
                        {
                            Curve2d item = curve2DCollection[j];
                            Teigha.Geometry.Line2d line2d = item as Teigha.Geometry.Line2d;
                            // The Line2d and LineSegment2d checks are separate casts, so the same
                            // HmLine3D shape is used for both kinds of linear curve.
                            if (!(line2d is null))
                            {
                                global::HmGeometry.HmLine3D c = new global::HmGeometry.HmLine3D(line2d.StartPoint.X, line2d.StartPoint.Y, line2d.EndPoint.X, line2d.EndPoint.Y);
                                group.list.Add(c);
                            }

                            Teigha.Geometry.LineSegment2d lineSeg = item as Teigha.Geometry.LineSegment2d;
                            if (!(lineSeg is null))
                            {
                                global::HmGeometry.HmLine3D c = new global::HmGeometry.HmLine3D(lineSeg.StartPoint.X, lineSeg.StartPoint.Y, lineSeg.EndPoint.X, lineSeg.EndPoint.Y);
                                group.list.Add(c);
                            }

                            // The arc is stored as a three-point HmArc2D, so a point in the middle
                            // of its parameter range is needed in addition to the ends.
                            CircularArc2d circularArc2d = item as CircularArc2d;

                            if (circularArc2d != null)
                            {
                                // The start and end parameters are reduced below 2π, then the end
                                // is moved past the start so their average lies on the arc.
                                // Example: start 5.5 and end 0.5 give end 6.783 and mid 6.142,
                                // near the zero angle, instead of 3.0 on the other side of the
                                // circle.
                                double paramStart = circularArc2d.GetParameterOf(circularArc2d.StartPoint);
                                double paramEnd = circularArc2d.GetParameterOf(circularArc2d.EndPoint);
                                while (paramStart >= Math.PI * 2)
                                {
                                    paramStart -= Math.PI * 2;
                                }
                                while (paramEnd >= Math.PI * 2)
                                {
                                    paramEnd -= Math.PI * 2;
                                }
                                if (paramEnd < paramStart)
                                {
                                    paramEnd += Math.PI * 2;
                                }
                                double paramMid = (paramStart + paramEnd) / 2;
                                Teigha.Geometry.Point2d midp = circularArc2d.EvaluatePoint(paramMid);
                                // Ends that match within 0.00001 mean a closed circle. A
                                // three-point arc cannot describe that, so an HCircle3D at the
                                // arc's center and radius is stored and the loop moves to the next
                                // curve.
                                if (circularArc2d.StartPoint.IsEqualTo(circularArc2d.EndPoint, new Teigha.Geometry.Tolerance(0.00001, 0.00001)))
                                {
                                    group.list.Add(new HCircle3D(new HPoint3d(circularArc2d.Center.X, circularArc2d.Center.Y, 0), circularArc2d.Radius));
                                    continue;
                                }
                                HmGeometry.HmArc2D c = new HmGeometry.HmArc2D(ConvertGeometry.ToHmPoint2d(circularArc2d.StartPoint), ConvertGeometry.ToHmPoint2d(midp), ConvertGeometry.ToHmPoint2d(circularArc2d.EndPoint));
                                group.list.Add(c);
                            }
                            Teigha.Geometry.EllipticalArc2d c2 = item as Teigha.Geometry.EllipticalArc2d;

                            if (c2 != null)
                            {
                                // The ellipse keeps its center, its major and minor axis
                                // directions as a plane, its radii and its start and end angles.
                                // SetIndividualProperties reads those same values back through
                                // Plane.AxisX and AxisY.
                                HmPoint3D cCenter = new HmPoint3D(c2.Center.X, c2.Center.Y, 0);
                                HmVector3D hmVector3D = new HmVector3D(c2.MajorAxis.X, c2.MajorAxis.Y, 0);
                                HmVector3D hmVector3D2 = new HmVector3D(c2.MinorAxis.X, c2.MinorAxis.Y, 0);
                                HmEllipse3D hmEllipse = new HmEllipse3D(new HmPlane3D(cCenter, hmVector3D, hmVector3D2), cCenter, c2.MajorRadius, c2.MinorRadius, c2.StartAngle, c2.EndAngle);
                                group.list.Add(hmEllipse);
                            }
                        }

                        (hmEnt.Geometry as HmGroup).list.Add(group);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown during conversion discards the partly filled model, so the
                // caller gets either a complete HmHatch or null.
                hmEnt = null;
            }

            return hmEnt;
        }

        /// <summary>
        /// Updates an existing Teigha hatch from an HmHatch. It returns false, with nothing
        /// changed, when either object has the wrong type.
        /// </summary>
        public override bool UpdateTeighaEntity(Entity ent, HmEntity hmEnt)
        {
            HmHatch hmHatch = hmEnt as HmHatch;
            if (hmHatch == null)
                return false;

            Hatch hatch = ent as Hatch;
            if (hatch == null)
                return false;

            // The common properties go first; the hatch-specific pass then rewrites pattern,
            // gradient and all loops.
            UpdateCommonTeighaProperties(hatch, hmHatch);
            SetIndividualProperties(hatch, hmHatch);
            return true;
        }
        /// <summary>
        /// Writes all hatch-specific fields and the boundary loops into the hatch. The direct casts
        /// throw when the types do not match, and it can also write default pattern values back
        /// into the model.
        /// </summary>
        public override void SetIndividualProperties(Entity ent, HmEntity hmEnt)
        {
            Hatch Hatch = (Hatch)ent;
            HmHatch hmHatch = (HmHatch)hmEnt;

            // Associative and Elevation are read with .Value with no HasValue check, unlike the
            // optional fields below, so both must be set.
            Hatch.Associative = hmHatch.Associative.Value;
            //添加背景色
            if (hmHatch.BackgroundColor is not null)
            {
                // Three background cases: a true color uses its value, None keeps the index under
                // the None method, and every other color is set as an ACI index.
                if (hmHatch.BackgroundColor.IsByColor)
                {
                    Hatch.BackgroundColor = CColor.FromColor(hmHatch.BackgroundColor!.ColorValue);
                }
                else if (hmHatch.BackgroundColor.IsNone)
                {
                    Hatch.BackgroundColor = CColor.FromColorIndex(CColorMethod.None, hmHatch.BackgroundColor.ColorIndex);
                }
                else
                {
                    Hatch.BackgroundColor = CColor.FromColorIndex(CColorMethod.ByAci, hmHatch.BackgroundColor.ColorIndex);
                }
                
            }

            Hatch.Elevation = hmHatch.Elevation.Value;
            Hatch.Normal = ConvertGeometry.ToVector3d(hmHatch.Normal);
            Hatch.Origin = ConvertGeometry.ToPoint2d(hmHatch.Origin);
            if (hmHatch.HatchObjectType!=null)
            {
                Hatch.HatchObjectType = hmHatch.HatchObjectType.Value;
            }
            // The scale is written only when it differs from the hatch's current scale.
            if (hmHatch.PatternScale.HasValue && Hatch.PatternScale != hmHatch.PatternScale.Value)
            {
                Hatch.PatternScale = hmHatch.PatternScale.Value;
            }
            if (hmHatch.PatternAngle.HasValue)
            {
                Hatch.PatternAngle = MathExtension.AngRad(hmHatch.PatternAngle.Value);
            }
            // A missing pattern type defaults to PreDefined and is written back into the model, so
            // the calls below always see a type.
            if (!hmHatch.PatternType.HasValue)
            {
                hmHatch.PatternType = LanriLix.Entities.HatchPatternType.PreDefined;
            }
            // An empty pattern name is filled from the type and stored in the model: "USER" for
            // user-defined, "SOLID" for predefined, and empty for any other type.
            if (string.IsNullOrEmpty(hmHatch.PatternName))
            {
                if (hmHatch.PatternType == LanriLix.Entities.HatchPatternType.UserDefined)
                {
                    hmHatch.PatternName = "USER";
                }
                else if (hmHatch.PatternType == LanriLix.Entities.HatchPatternType.PreDefined)
                {
                    hmHatch.PatternName = "SOLID";
                }
                else
                {
                    hmHatch.PatternName = string.Empty;
                }
            }
            // Double and spacing apply only to user-defined patterns and are set before
            // SetHatchPattern is called with the final type and name.
            if (hmHatch.PatternType == LanriLix.Entities.HatchPatternType.UserDefined)
            {
                if (hmHatch.PatternDouble.HasValue)
                {
                    Hatch.PatternDouble = hmHatch.PatternDouble.Value;
                }
                if (hmHatch.PatternSpace.HasValue)
                {
                    Hatch.PatternSpace = hmHatch.PatternSpace.Value;
                }
            }
            // PatternType was defaulted above, so this runs for every call and always resets the
            // pattern with the type and name worked out above.
            if (hmHatch.PatternType.HasValue)
            {
                Hatch.SetHatchPattern((Teigha.DatabaseServices.HatchPatternType)hmHatch.PatternType.Value, hmHatch.PatternName);
            }
            if (hmHatch.HatchStyle.HasValue)
            {
                Hatch.HatchStyle = hmHatch.HatchStyle.Value;
            }
            // A non-null gradient name installs a predefined gradient. The angle, one-color mode,
            // colors and tint that follow are applied after it.
            if (hmHatch.GradientName != null)
            {
                Hatch.SetGradient(Teigha.DatabaseServices.GradientPatternType.PreDefinedGradient, hmHatch.GradientName);
            }
            if (hmHatch.GradientAngle.HasValue)
            {
                Hatch.GradientAngle = MathExtension.AngRad(hmHatch.GradientAngle.Value);
            }
            if (hmHatch.GradientOneColorMode.HasValue)
            {
                Hatch.GradientOneColorMode = hmHatch.GradientOneColorMode.Value;
            }
            if (hmHatch.GradientColorArray != null)
            {
                GradientColor[] gradientColors = new GradientColor[hmHatch.GradientColorArray.Length];
                for (int i = 0; i < hmHatch.GradientColorArray.Length; i++)
                {
                    var hmColor = hmHatch.GradientColorArray[i].GetColor();
                    // A by-color model color becomes a true color and any other becomes an ACI
                    // index, whereas CreateHmEntity reads non-true colors under the Other method.
                    CColor color = hmColor.IsByColor ? CColor.FromColor(hmColor.ColorValue) : CColor.FromColorIndex(CColorMethod.ByAci, hmColor.ColorIndex);
                    gradientColors[i] = new GradientColor(color, hmHatch.GradientColorArray[i].GetValue());
                }
                Hatch.SetGradientColors(gradientColors);
            }
            if (hmHatch.ShadeTintValue.HasValue)
            {
                Hatch.ShadeTintValue = hmHatch.ShadeTintValue.Value;
            }
            // Every existing loop is removed from the last index down, so the remaining indices
            // stay valid. With 3 loops, the removals happen at 2, 1 and 0.
            for (int i = Hatch.NumberOfLoops; i > 0;)
            {
                Hatch.RemoveLoopAt(--i);
            }
            // Associativity is turned off because the loops are rebuilt from geometry only, not
            // from the associated objects in CurveLoopEnts.
            Hatch.Associative = false;
            // Each entry of the Geometry group becomes one loop inserted at the same index, so
            // loop order follows the list.
            List<HmGEntity> objs = (hmHatch.Geometry as HmGroup)?.list;
            for (int j = 0; j < objs.Count; j++)
            {
                HmGEntity hmGEntity = objs[j];
                // With the Outer hatch style every loop is marked External; otherwise it uses the
                // Default loop type.
                HatchLoopTypes hatchLoopTypes = Hatch.HatchStyle == Teigha.DatabaseServices.HatchStyle.Outer ? HatchLoopTypes.External : HatchLoopTypes.Default;
                HatchLoop hatchLoop = null;
                // A bulged 2D polyline becomes a polyline loop, with each vertex point and bulge
                // copied as a BulgeVertex.
                if (hmGEntity is HPolyline2D hmPolyline)
                {
                    hatchLoop = new HatchLoop(hatchLoopTypes | HatchLoopTypes.Polyline);
                    foreach (HVertex2D vertex2D in hmPolyline.Vertices)
                    {
                        BulgeVertex v = new BulgeVertex(ConvertGeometry.ToPoint2d(vertex2D.Point), vertex2D.Bulge);
                        hatchLoop.Polyline.Add(v);
                    }
                }
                else if (hmGEntity is HmGroup group)
                {
                    if (hatchLoopTypes.HasFlag(HatchLoopTypes.Polyline))
                    {
                        hatchLoopTypes &= ~HatchLoopTypes.Polyline;
                    }
                    else
                    {
                        // A nested group becomes a curve loop, with each supported member added as
                        // one or more 2D curves in list order.
                        hatchLoop = new HatchLoop(hatchLoopTypes);
                        foreach (var ent2 in group.list)
                        {
                            // Line ends go through ConvertGeometry.ToPoint2d, the same 3D-to-2D
                            // conversion used for every other member.
                            if (ent2 is HmLine3D hmLineSegment)
                            {
                                Teigha.Geometry.Point2d startPoint = ConvertGeometry.ToPoint2d(hmLineSegment.StartPoint);
                                Teigha.Geometry.Point2d endPoint = ConvertGeometry.ToPoint2d(hmLineSegment.EndPoint);
                                LineSegment2d curve = new LineSegment2d(startPoint, endPoint);
                                hatchLoop.Curves.Add(curve);
                            }
                            else if (ent2 is HArc2D hArc2D)
                            {
                                Teigha.Geometry.Point2d startPoint = ConvertGeometry.ToPoint2d(hArc2D.StartPoint);
                                Teigha.Geometry.Point2d midPoint = ConvertGeometry.ToPoint2d(hArc2D.MidPoint);
                                Teigha.Geometry.Point2d endPoint = ConvertGeometry.ToPoint2d(hArc2D.EndPoint);
                                Teigha.Geometry.Point2d center = ConvertGeometry.ToPoint2d(hArc2D.Center);
                                // Equal start and end points mean a full circle: it is built from
                                // center and radius, and `continue` moves on to the next member of
                                // the group.
                                if (startPoint == endPoint)
                                {
                                    //整圆
                                    Teigha.Geometry.CircularArc2d hatchArc = new Teigha.Geometry.CircularArc2d(center, hArc2D.Radius);
                                    hatchLoop.Curves.Add(hatchArc);
                                    continue;
                                }
                                // An open arc is rebuilt from its start, middle and end points,
                                // the same three points CreateHmEntity stored.
                                Teigha.Geometry.CircularArc2d hatchArc2 = new Teigha.Geometry.CircularArc2d(startPoint, midPoint, endPoint);
                                hatchLoop.Curves.Add(hatchArc2);
                            }
                            else if (ent2 is HArc3D hArc3D)
                            {
                                // A 3D arc is handled like the 2D arc above, through its points
                                // brought to 2D.
                                Teigha.Geometry.Point2d startPoint = ConvertGeometry.ToPoint2d(hArc3D.StartPoint);
                                Teigha.Geometry.Point2d midPoint = ConvertGeometry.ToPoint2d(hArc3D.MidPoint);
                                Teigha.Geometry.Point2d endPoint = ConvertGeometry.ToPoint2d(hArc3D.EndPoint);
                                Teigha.Geometry.Point2d center = ConvertGeometry.ToPoint2d(hArc3D.Center);
                                if (startPoint == endPoint)
                                {
                                    //整圆
                                    Teigha.Geometry.CircularArc2d hatchArc = new Teigha.Geometry.CircularArc2d(center, hArc3D.Radius);
                                    hatchLoop.Curves.Add(hatchArc);
                                    continue;
                                }
                                Teigha.Geometry.CircularArc2d hatchArc2 = new Teigha.Geometry.CircularArc2d(startPoint, midPoint, endPoint);
                                hatchLoop.Curves.Add(hatchArc2);
                            }
                            else if (ent2 is HCircle3D hCircle3D)
                            {
                                // A circle becomes a full CircularArc2d made from its center and
                                // radius.
                                Teigha.Geometry.Point2d center = ConvertGeometry.ToPoint2d(hCircle3D.Center);
                                Teigha.Geometry.CircularArc2d curve = new Teigha.Geometry.CircularArc2d(center, hCircle3D.Radius);
                                hatchLoop.Curves.Add(curve);
                            }
                            else if (ent2 is HPolyline3D pline3d)
                            {
                                // Each pair of consecutive vertices gives one segment, and a
                                // closed polyline adds one more back to the first vertex. Example:
                                // 4 closed vertices give 3 + 1 = 4 segments.
                                for (int i = 0; i < pline3d.VertexCount-1; i++)
                                {
                                    var p1 = ConvertGeometry.ToPoint2d(pline3d.Vertices[i]);
                                    var p2 = ConvertGeometry.ToPoint2d(pline3d.Vertices[i+1]);
                                    LineSegment2d curve2 = new LineSegment2d(p1, p2);
                                    hatchLoop.Curves.Add(curve2);
                                }
                                if (pline3d.IsClosed)
                                {
                                    var p1 = ConvertGeometry.ToPoint2d(pline3d.Vertices[pline3d.VertexCount - 1]);
                                    var p2 = ConvertGeometry.ToPoint2d(pline3d.Vertices[0]);
                                    LineSegment2d curve2 = new LineSegment2d(p1, p2);
                                    hatchLoop.Curves.Add(curve2);
                                }
                                
                            }
                            else if (ent2 is HEllipse3D hEllipse3D)
                            {
                                // Only X and Y of the center and plane axes are used, giving a 2D
                                // elliptical arc with the same radii and angles.
                                Teigha.Geometry.Point2d ellipseCenter = new Teigha.Geometry.Point2d(hEllipse3D.Center.X, hEllipse3D.Center.Y);
                                Teigha.Geometry.Vector2d majorAxis = new Teigha.Geometry.Vector2d(hEllipse3D.Plane.AxisX.X, hEllipse3D.Plane.AxisX.Y);
                                Teigha.Geometry.Vector2d minorAxis = new Teigha.Geometry.Vector2d(hEllipse3D.Plane.AxisY.X, hEllipse3D.Plane.AxisY.Y);
                                double radiusx = hEllipse3D.RadiusX;
                                double radiusy = hEllipse3D.RadiusY;
                                Teigha.Geometry.EllipticalArc2d curve2 = new Teigha.Geometry.EllipticalArc2d(ellipseCenter, majorAxis, minorAxis, radiusx, radiusy, hEllipse3D.StartAngle, hEllipse3D.EndAngle);
                                hatchLoop.Curves.Add(curve2);
                            }
                        }
                    }
                }
                // The loop goes in at the index of its Geometry entry, with the loop type chosen
                // above.
                Hatch.InsertLoopAt(j, hatchLoop);
            }
            // The hatch is evaluated once, after all loops are in place, so it is computed from
            // the complete boundary set.
            Hatch.EvaluateHatch(false);
        }
    }
}
