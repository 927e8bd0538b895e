/*
 * Builds and edits curve-like drawing entities for DravoTo: it offsets database curves, lays a
 * string out as one text entity per character along a curve, turns geometry objects back into
 * entities, trims entities, and finds intersections. Database work goes through Teigha
 * transactions on the service's database, while the other methods work on HmGeometry objects and
 * the Entities collection. AddCurveAlignedText uses OffsetCurveEntities to get a temporary offset
 * curve and GetPositionAndDirectionAtLength to place each character. The trimming methods pass
 * their pieces through CreateHmEntitiesFromGeom so the pieces take on the host entity's
 * properties, and HmGetIntersectionPoints hands unbounded polylines to IntersectUnboundedPoly.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

using Teigha.Geometry;
using Teigha.DatabaseServices;
using Teigha.GraphicsInterface;

using LanriLix;
using LanriLix.Entities;
using LanriLix.IService;

using HmGeometry;
using TeighaVector3d = Teigha.Geometry.Vector3d;
using System.Xml.Serialization;


namespace LanriLix
{
    public partial class DravoTo : LanriLix.IService.IEditableService, IGBlockList, IDisposable
    {
        #region Public Methods

        /// <summary>
        /// Offsets each curve in i_crvOids by i_offset inside one transaction and appends the
        /// results to the current space, collecting their new ids in o_resObjs. It returns false
        /// without a transaction when there is no database or the id list is null or empty. It also
        /// returns false, after aborting, if the current space record cannot be opened. Otherwise
        /// it returns true, even when no offset curve was produced, and in that case o_resObjs
        /// stays null.
        /// </summary>
        private bool OffsetCurveEntities(ObjectIdCollection i_crvOids, double i_offset, out ObjectIdCollection o_resObjs)
        {
            // o_resObjs stays null until the first entity is appended, so callers must test it for
            // null and not only for its count.
            o_resObjs = null;
            if (database == null || i_crvOids == null || i_crvOids.Count <= 0)
                return false;
            using (Teigha.DatabaseServices.Transaction trans = database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId oid in i_crvOids)
                {

                    using (Teigha.DatabaseServices.Curve crv = trans.GetObject(oid, OpenMode.ForRead, false) as Teigha.DatabaseServices.Curve)
                    {
                        DBObjectCollection resObject = null;
                        // Polylines go through GetOffsetPolyline, whose single result is wrapped
                        // in a collection so both branches feed the same append loop. Other curve
                        // types use GetOffsetCurves, which can return several pieces.
                        if (crv is Polyline)
                        {
                            resObject = new DBObjectCollection() { GetOffsetPolyline((Polyline)crv, i_offset) };
                        }
                        else
                        {
                            resObject = crv.GetOffsetCurves(i_offset);
                        }

                        if (resObject != null && resObject.Count > 0)
                        {
                            // The current space is opened for write once for each source curve
                            // that produced results.
                            using (Teigha.DatabaseServices.BlockTableRecord btr = trans.GetObject(database.CurrentSpaceId, OpenMode.ForWrite, false) as BlockTableRecord)
                            {
                                if (btr == null)
                                {
                                    // Aborting rolls back the offsets already appended for earlier
                                    // curves in this same call, not just the current one.
                                    trans.Abort();
                                    return false;
                                }

                                foreach (Entity newEntity in resObject)
                                {
                                    if (newEntity == null)
                                        continue;
                                    btr.AppendEntity(newEntity);
                                    // Registering the entity with the transaction makes it part of
                                    // the commit. Its Id is read only after this point, and before
                                    // Dispose.
                                    trans.AddNewlyCreatedDBObject(newEntity, true);
                                    if (o_resObjs == null)
                                    {
                                        o_resObjs = new ObjectIdCollection();
                                    }
                                    o_resObjs.Add(newEntity.Id);
                                    // The wrapper is disposed once its Id has been recorded; the
                                    // entity itself is kept by the database when the transaction
                                    // commits.
                                    newEntity.Dispose();
                                }
                            }
                            resObject.Dispose();
                        }
                    }
                }

                // Nothing is written until this commit, so an exception earlier in the loop leaves
                // the database unchanged.
                trans.Commit();
            }
            return true;
        }

        /// <summary>
        /// 길이 곡선 상의 좌표와 해당 좌표에서의 tangent vector 그하기.
        /// </summary>
        /// <param name="geCurv"></param>
        /// <param name="i_initParam"></param>
        /// <param name="i_lengthAt"></param>
        /// <param name="o_pos"></param>
        /// <param name="o_dir"></param>
        private static void GetPositionAndDirectionAtLength(Teigha.Geometry.Curve3d geCurv, double i_initParam, double i_lengthAt, ref Point3d o_pos, ref Vector3d o_dir)
        {
            // Finds the parameter that lies i_lengthAt along the curve from i_initParam, then
            // samples a second point a fixed 1e-5 parameter step away and uses the chord between
            // the two points as the direction. The step goes backwards when it can, so the
            // returned position sits exactly at the requested length.
            double tol = Tolerance.Global.EqualPoint;
            double min = 1e-5;
            double originPara, newPara;
            newPara = geCurv.GetParameterAtLength(i_initParam, i_lengthAt, true, tol);
            // Example: newPara 0.5 gives originPara 0.49999, and the position is taken at 0.5.
            // newPara 0 gives the pair 0 and 0.00001, and the position is taken at 0.
            if (newPara > min)
            {
                originPara = newPara - min;
            }
            else
            {
                originPara = newPara;
                newPara += min;
            }
            Point3d pt1 = new PointOnCurve3d(geCurv, originPara).Point;
            Point3d pt2 = new PointOnCurve3d(geCurv, newPara).Point;
            // When the step was taken forward, pt1 is the point at the requested parameter;
            // otherwise pt2 is.
            o_pos = newPara > min ? pt2 : pt1;
            // The direction always runs from the lower to the higher parameter, so it follows the
            // curve's direction of travel whichever way the step went.
            o_dir = (pt2 - pt1).GetNormal();
        }

        /// <summary>
        /// 곡선을 따르는 text를 생성한다.
        /// </summary>
        /// <param name="i_str">text 문자열. 각 캐랙터가 개별 text entity 생성됨.</param>
        /// <param name="i_curv">문자열 중심 곡선. (circle, arc, ellipse, polyline)</param>
        /// <param name="i_startLen">i_curv 시작점으로부터 문자열 시작점까지 길이(mm)</param>
        /// <param name="i_goForward">true: curve 진행방향과 동일, false: curve 역방향</param>
        /// <param name="i_offset">i_curv로부터 text 떨어진(mm)</param>
        /// <param name="i_txtStyName">서체명</param>
        /// <param name="i_txtHgt">i_str 서체 크기 (height)</param>
        /// <param name="i_spacing">캐랙터간 간격(mm)</param>
        /// <param name="o_resList">생성된 text list</param>
        /// <returns>성공 여부</returns>
        public bool AddCurveAlignedText(string i_str, HmEntity i_curv, double i_startLen, bool i_goForward, double i_offset,
            string i_txtStyName, double i_txtHgt, double i_spacing, out List<HmText> o_resList)
        {
            // Returns false with a null list when i_curv is null. Otherwise each character of
            // i_str becomes its own HmText, placed along the offset curve and spaced by its
            // measured width plus i_spacing, and all of them are added to Entities.
            o_resList = null;
            if (i_curv == null)
                return false;

            // An entity without a positive Handle is added to Entities first, because the
            // non-circle branch below looks the curve up in the database by that Handle.
            if (i_curv.Handle <= 0)
            {
                this.Entities.Add(i_curv);
            }

            Curve3d geCrv = null;
            // initPara stays 0 for circles; for other curves it is set below to the parameter of
            // the curve's start point.
            double initPara = 0.0;

            // Circles need no database round trip: the offset is applied by growing the radius
            // about the Z axis, so a negative i_offset puts the text inside the circle. Reversing
            // the parameterisation runs the text the other way round the circle when i_goForward
            // is false.
            if (i_curv is HmCircle)
            {
                HmCircle hmCirc = i_curv as HmCircle;
                Point3d cen = new Point3d(hmCirc.Center.ToArray());
                CircularArc3d circ3d = new CircularArc3d(cen, TeighaVector3d.ZAxis, hmCirc.Radius + i_offset);
                geCrv = i_goForward ? circ3d : circ3d.GetReverseParameterCurve();
            }
            else
            {
                Database db = GetDatabase();
                ObjectId oid;
                db.TryGetObjectId(new Handle(i_curv.Handle), out oid);
                if (oid.IsNull)
                    return false;
                ObjectIdCollection oids = new ObjectIdCollection();
                oids.Add(oid);
                ObjectIdCollection oresIds;
                // The offset copy is written to the database only so its geometric curve can be
                // read. It is erased again in the transaction below, leaving only the Curve3d in
                // memory.
                this.OffsetCurveEntities(oids, i_offset, out oresIds);
                // If no offset curve results, the method fails and o_resList stays null.
                if (oresIds == null || oresIds.Count == 0)
                    return false;
                using (Teigha.DatabaseServices.Transaction trans = db.TransactionManager.StartTransaction())
                {
                    Teigha.DatabaseServices.Curve crv = trans.GetObject(oresIds[0], OpenMode.ForRead) as Teigha.DatabaseServices.Curve;
                    if (crv != null)
                    {
                        Curve3d tdCrv = crv.GetGeCurve();
                        // Only the first offset piece is used to place the text, even if the
                        // offset split into several pieces; every piece is erased.
                        geCrv = i_goForward ? tdCrv : tdCrv.GetReverseParameterCurve();
                    }
                    foreach (ObjectId resId in oresIds)
                    {
                        DBObject resObj = trans.GetObject(resId, OpenMode.ForWrite);
                        if (resObj != null)
                            resObj.Erase();
                    }
                    trans.Commit();
                }
                // Lengths are measured from the parameter of the start point, so they stay
                // relative to the curve's own start, also after GetReverseParameterCurve.
                initPara = geCrv.GetParameterOf(geCrv.StartPoint);
            }
            // i_startLen is the distance to the first character, and each later character moves on
            // by the previous character's width plus i_spacing. Example: a start of 10, a
            // character 3 wide and a spacing of 1 put the next character at length 14.
            var nextLength = i_startLen;
            o_resList = new List<HmText>();
            for (int ih = 0; ih < i_str.Length; ++ih)
            {
                Point3d lstPos = new Point3d();
                Vector3d lstDir = new Vector3d();
                GetPositionAndDirectionAtLength(geCrv, initPara, nextLength, ref lstPos, ref lstDir);
                HmPoint3D hmPt = new HmPoint3D(lstPos.ToArray());

                // The rotation is the angle from the X axis to the local direction, measured about
                // Z, so each character turns to follow the curve at its own position.
                double rotation = Vector3d.XAxis.GetAngleTo(lstDir, Vector3d.ZAxis);
                HmSymbolTableRecord stRec = null;
                // The style is looked up again for each character. If i_txtStyName is not found,
                // "Standard" is used instead, and its font typeface is needed to measure the
                // character's width.
                TextStyles.GetItembyName(i_txtStyName, ref stRec);
                HmTextStyle txtStyle = stRec as HmTextStyle;
                if (txtStyle == null)
                {
                    TextStyles.GetItembyName("Standard", ref stRec);
                    txtStyle = stRec as HmTextStyle;
                }
                string str = new string(i_str[ih], 1);
                var bnds = TextUtil.GetBounds(str, txtStyle.Font.TypeFace, hmPt, i_txtHgt);
                HmText txtEnt = new HmText(hmPt, i_txtHgt, rotation, str);
                // Code points from U+AC00 up to, but not including, U+D800 (a range that begins
                // with the Hangul syllables block) are anchored at bottom centre. Every other
                // character is anchored middle left.
                if (((int)str[0]) >= 0x00AC00 && ((int)str[0]) < 0x00D800)
                    txtEnt.Justify = Teigha.DatabaseServices.AttachmentPoint.BottomCenter;
                else
                    txtEnt.Justify = Teigha.DatabaseServices.AttachmentPoint.MiddleLeft;
                o_resList.Add(txtEnt);
                nextLength += bnds.Width + i_spacing;
            }
            // The characters are added to Entities only after the whole string has been laid out.
            Entities.AddRange(o_resList.Cast<HmEntity>().ToList());
            return true;
        }

        /// <summary>
        /// Returns the end parameter of a geometry's own parameterisation. Lines, text and unlisted
        /// types keep the default of 1.0. Arcs give their sweep angle, a circle gives 2π,
        /// rectangles and sub-D meshes give 4.0, and polylines give their segment count.
        /// </summary>
        private static double GetEndParameter(HmGeometry.HmGEntity i_geom)
        {
            double endParam = 1.0;
            HmPolyline2D poly2d = null;
            switch (i_geom.Get_Type())
            {
                case HmGEntityType.Arc2D:
                    endParam = (i_geom as HmArc2D).SweepAngle;
                    break;
                case HmGEntityType.Arc3D:
                    endParam = (i_geom as HmArc3D).SweepAngle;
                    break;
                case HmGEntityType.Circle:
                    endParam = 2.0 * Math.PI;
                    break;
                case HmGEntityType.Line2D:
                    break;
                case HmGEntityType.Line3D:
                    break;
                case HmGEntityType.Polyline2D:
                    poly2d = i_geom as HmPolyline2D;
                    break;
                case HmGEntityType.Polyline3D:
                    poly2d = (i_geom as HmPolyline3D).ToPolyline2D;
                    break;
                case HmGEntityType.Polygon3D:
                    poly2d = (i_geom as HmPolygon3D).ToPolyline2D;
                    break;
                case HmGEntityType.Rectanlge3D:
                case HmGEntityType.SubDMesh:
                    endParam = 4.0;
                    break;
                case HmGEntityType.Text:
                    break;
                default:
                    break;
            }
            if (poly2d != null)
            {
                // A polyline's parameter advances one unit per segment. An open polyline with 5
                // vertices ends at 4; a closed one with 5 vertices ends at 5 because of its
                // closing segment.
                endParam = poly2d.VertexCount - (!poly2d.IsClosed ? 1 : 0);
            }
            return endParam;
        }

        /// <summary>
        /// 도형을 생성한다 (HmArc, HmCircle, HmLine, HmMesh, HmPoint, HmPolyline, HmRect, HmText, HmTin)
        /// 생성된 도형은 설정된 속성을 가진다.
        /// </summary>
        /// <param name="i_geoms">Geometry types: Arc3D, Circle3D, Line3D, Point 3D, PolyLine3D, Rectangle 3D, TIN, Text IEnumerable</param>
        /// <param name="i_origEnt">HmEntity 원본. 새로 만드는 HmEntity에 일부 속성 설정(null: 무시).</param>
        /// <returns>도형 list</returns>
        public static List<HmEntity> CreateHmEntitiesFromGeom(System.Collections.IEnumerable i_geoms, HmEntity i_origEnt = null, string i_hint = "")
        {
            // Each geometry becomes the matching entity type, in the order of i_geoms; any object
            // whose type is not matched is skipped silently.
            var resEnts = new List<HmEntity>();

            foreach (var geom in i_geoms)
            {
                HmEntity newEnt = null;
                if (geom is HmArc2D)
                {
                    newEnt = new HmArc(geom as HmArc2D);
                }
                else if (geom is HmArc3D)
                {
                    newEnt = new HmArc(geom as HmArc3D);

                }
                else if (geom is HmCircle3D)
                {
                    newEnt = new HmCircle(geom as HmCircle3D);
                }
                else if (geom is HmEllipse3D)
                {
                    newEnt = new HmEllipse(false) { Geometry = geom as HmGEntity };
                }
                else if (geom is HmLine2D)
                {
                    newEnt = new HmLine(geom as HmLine2D);
                }
                else if (geom is HmLine3D)
                {
                    newEnt = new HmLine(geom as HmLine3D);
                }
                else if (geom is HmMesh)
                {
                    // i_hint is matched as an upper-cased substring, so case does not matter. A
                    // mesh becomes an HmTin only when the hint contains "HMTIN"; otherwise it
                    // becomes a sub-D mesh.
                    if (i_hint.ToUpper().Contains("HMTIN"))
                    {
                        newEnt = new HmTin(geom as HmMesh);
                    }
                    else
                    {
                        newEnt = new HmSubDMesh(geom as HmMesh);
                    }
                }
                else if (geom is HmPoint2D)
                {
                    newEnt = new HmPoint((geom as HmPoint2D).ToPoint3D);
                }
                else if (geom is HmPoint3D)
                {
                    newEnt = new HmPoint(geom as HmPoint3D);
                }
                else if (geom is HmPolyline2D)
                {
                    // 2D polylines follow the same rule: "HM2DPOLYLINE" in the hint selects
                    // Hm2DPolyline, and anything else gives an HmPolyline.
                    if (i_hint.ToUpper().Contains("HM2DPOLYLINE"))
                    {
                        newEnt = new Hm2DPolyline(geom as HmPolyline2D);
                    }
                    else
                    {
                        newEnt = new HmPolyline(geom as HmPolyline2D);
                    }
                }
                else if (geom is HmPolyline3D)
                {
                    newEnt = new Hm3DPolyline(geom as HmPolyline3D);
                }
                else if (geom is HmRectangle2D)
                {
                    // A 2D rectangle is lifted to 3D through its vertex points first, because
                    // HmRect is built here only from an HmRectangle3D.
                    newEnt = new HmRect(new HmRectangle3D((geom as HmRectangle2D).GetRectVertex().Select(x => new HmPoint3D(x.ToPoint3D)).ToArray()));
                }
                else if (geom is HmRectangle3D)
                {
                    newEnt = new HmRect(geom as HmRectangle3D);
                }
                else if (geom is HmGText)
                {
                    newEnt = new HmText(geom as HmGText);
                }

                if (newEnt != null)
                {
                    if (i_origEnt != null)
                    {
                        newEnt.Label = i_origEnt.Label;
                        // The explicit colour is copied only when the source's colour is set by
                        // colour. A colour index is copied only when it is zero or more, so a
                        // negative index leaves the new entity's own value in place.
                        if (i_origEnt.HmColor.IsByColor)
                        {
                            newEnt.Color = i_origEnt.Color;
                        }
                        if (i_origEnt.ColorIndex >= 0)
                        {
                            newEnt.ColorIndex = i_origEnt.ColorIndex;
                        }
                        newEnt.Layer = i_origEnt.Layer;
                        newEnt.LineType = i_origEnt.LineType;
                        newEnt.LineTypeScale = i_origEnt.LineTypeScale;
                        newEnt.LineWeight = i_origEnt.LineWeight;
                        newEnt.Visible = i_origEnt.Visible;
                        // Constant width is copied only when both the new entity and the source
                        // are HmPolyline.
                        var polyEnt = newEnt as HmPolyline;
                        if (polyEnt != null)
                        {
                            var srcPolyEnt = i_origEnt as HmPolyline;
                            if (srcPolyEnt != null)
                            {
                                polyEnt.ConstantWidth = srcPolyEnt.ConstantWidth;
                            }
                        }

                    }
                    resEnts.Add(newEnt);
                }
            }
            return resEnts;
        }

        public static List<HmEntity> CreateHmEntitiesFromGeom(System.Collections.IEnumerable i_geoms, string layerName, string i_hint = "")
        {
            // A blank HmPolyline that carries only layerName serves as the property source. The
            // results therefore get that layer, plus whatever label, line style and visibility a
            // new HmPolyline holds.
            var srcEnt = new HmPolyline() { Layer = layerName };

            return CreateHmEntitiesFromGeom(i_geoms, srcEnt, i_hint);
        }

        /// <summary>
        /// 형상객체의 시작점 또는 끝점을 구하여 반환한다.
        /// </summary>
        /// <param name="i_geomEnt">대상 객체</param>
        /// <param name="i_isStartPt">시작점 구하기(끝점 구하기)</param>
        /// <returns></returns>
        private HmPoint3D GetPoint(HmGeometry.HmGEntity i_geomEnt, bool i_isStartPt)
        {
            // Closed geometry has no distinct start or end point, so null is returned for it. Null
            // is also returned for any type other than 2D or 3D lines, arcs and polylines; 2D
            // results are lifted to 3D points.
            if (i_geomEnt.IsClose())
                return null;
            HmPoint3D pt = null;
            if (i_geomEnt is HmLine2D)
            {
                HmLine2D line2d = i_geomEnt as HmLine2D;
                pt = i_isStartPt ? line2d.StartPoint.ToPoint3D : line2d.EndPoint.ToPoint3D;
            }
            else if (i_geomEnt is HmLine3D)
            {
                HmLine3D line3d = i_geomEnt as HmLine3D;
                pt = i_isStartPt ? line3d.StartPoint : line3d.EndPoint;
            }
            else if (i_geomEnt is HmArc2D)
            {
                HmArc2D arc2d = i_geomEnt as HmArc2D;
                pt = i_isStartPt ? arc2d.StartPoint.ToPoint3D : arc2d.EndPoint.ToPoint3D;
            }
            else if (i_geomEnt is HmArc3D)
            {
                HmArc3D arc3d = i_geomEnt as HmArc3D;
                pt = i_isStartPt ? arc3d.StartPoint : arc3d.EndPoint;
            }
            else if (i_geomEnt is HmPolyline2D)
            {
                HmPolyline2D poly2d = i_geomEnt as HmPolyline2D;
                pt = i_isStartPt ? poly2d.StartPoint.ToPoint3D : poly2d.EndPoint.ToPoint3D;
            }
            else if (i_geomEnt is HmPolyline3D)
            {
                HmPolyline3D poly3d = i_geomEnt as HmPolyline3D;
                pt = i_isStartPt ? poly3d.StartPoint : poly3d.EndPoint;
            }
            return pt;
        }

        private bool HmTrimEntity(HmEntity i_host, HmEntity i_cutter, HmPoint3D i_pickPt, out List<HmEntity> o_resEnts)
        {
            o_resEnts = null;

            // Trims the host geometry with the cutter at the pick point, which is flattened to 2D
            // for the geometry engine. The resulting pieces inherit the host's properties and are
            // added to Entities, while i_host itself is not removed here. On failure or an empty
            // result, o_resEnts stays null and false is returned.
            var hostGeom = i_host.Geometry;
            var cutterGeom = i_cutter.Geometry;

            List<HmGEntity> trimGeoms = new List<HmGEntity>();

            if (HmGeometry.GeometryEngine.TrimEntity(cutterGeom, hostGeom, i_pickPt.ToPoint2D, ref trimGeoms) && trimGeoms.Count > 0)
            {
                o_resEnts = CreateHmEntitiesFromGeom(trimGeoms, i_host);
                Entities.AddRange(o_resEnts);
                return true;
            }
            return false;
        }

        private bool HmTrimEntityByMultiCutter(HmEntity i_host, System.Collections.IEnumerable i_cutters, HmPoint3D i_pickPt, out List<HmEntity> o_resEnts)
        {
            o_resEnts = null;

            var hostGeom = i_host.Geometry;
            // Every cutter must be an HmEntity, because Cast throws on any other item.
            var cutterGeoms = i_cutters.Cast<HmEntity>().Select(x => x.Geometry).ToList();
            List<HmGEntity> trimGeoms = new List<HmGEntity>();
            var pick = new List<HmPoint2D>();
            if (HmGeometry.GeometryEngine.TrimEntity(cutterGeoms, hostGeom, i_pickPt.ToPoint2D, ref trimGeoms, pick) && trimGeoms.Count > 0)
            {
                o_resEnts = CreateHmEntitiesFromGeom(trimGeoms, i_host);
                Entities.AddRange(o_resEnts);
                return true;
            }
            return false;
        }

        private List<HmEntity> HmTrimEntityByMultiCutter(HmEntity i_host, System.Collections.IEnumerable i_cutters, IEnumerable<HmPoint3D> i_pickPts)
        {
            // This variant takes several pick points and returns the new entities directly. It
            // returns an empty list rather than null when trimming yields nothing.
            var hostGeom = i_host.Geometry;
            var cutterGeoms = i_cutters.Cast<HmEntity>().Select(x => x.Geometry).ToList();
            List<HmPoint2D> pick = new List<HmPoint2D>();
            foreach (var ptItem in i_pickPts)
            {
                pick.Add(ptItem.ToPoint2D);
            }

            var trimGeoms = HmGeometry.GeometryEngine.TrimEntity(cutterGeoms, hostGeom, pick);
            if (trimGeoms.Any())
            {
                var resHmEnts = CreateHmEntitiesFromGeom(trimGeoms, i_host);
                Entities.AddRange(resHmEnts);

                return resHmEnts;
            }
            return new List<HmEntity>();
        }

        /// <summary>
        /// i_guest(HmGEntity)가 i_geHost(HmGEntity)를 교차하는 좌표 list를 반환한다.
        /// </summary>
        /// <param name="i_hostPoly">HmPolyline_2d</param>
        /// <param name="i_guest">HmGEntiy</param>
        /// <returns></returns>
        private static List<HmPoint3D> IntersectUnboundedPoly(HmPolyline2D i_hostPoly, HmGEntity i_guest)
        {
            // Finds where i_guest crosses the host polyline. A closed polyline is passed whole to
            // IntersectPolyine with its last flag set. An open polyline has only its first and
            // last segments extended, so crossings with its middle segments are not collected
            // here. Returns null when no point is found.
            List<HmPoint3D> res = null;
            var xPts = new List<HmPoint2D>();
            if (i_hostPoly.IsClosed)
            {
                HmGeometry.GeometryEngine.IntersectPolyine(i_hostPoly, i_guest, ref xPts, true);
            }
            else
            {
                //생각 - 아크세그먼트의 시작점에서의 탄젠트와 마지막 점에서의 탄젠트가 시작점과 끝점의 선분의
                //        연장선에 대한 내각 절반(90도도)의 각을 형성하지 않는 경우는 교차점을 찾지 못함.
                //        예, 끝점과 마지막 직선 세그먼트와 탄젠탄트가 이루는 내각이 60도인 경우.
                int ih = i_hostPoly.VertexCount - 1;
                // The loop runs at most twice: once for segment 0, then once for segment ih-1, the
                // last segment. With two vertices ih-1 is 0, so it stops after one pass.
                int i = 0;
                while (true)
                {
                    bool isLineSeg;
                    if (Constants.EqualsZero(i_hostPoly.Vertices[i].Bulge))
                    {
                        isLineSeg = true;
                    }
                    else
                    {
                        isLineSeg = false;
                    }
                    // The bulge of the segment's start vertex decides whether the segment is read
                    // as a line or an arc. GetLine and GetArc take the segment number as i+1.
                    HmGEntity segment = isLineSeg ? i_hostPoly.GetLine(i + 1) : i_hostPoly.GetArc(i + 1);
                    // Only the first segment is reversed, so the first and last segments are
                    // extended from opposite ends of the polyline.
                    if (i == 0)
                    {
                        if (isLineSeg)
                        {
                            (segment as HmLine2D).Reverse();
                        }
                        else
                        {
                            ReverseArc2D(segment as HmArc2D);
                        }
                    }
                    List<HmPoint2D> iPts = new List<HmPoint2D>();
                    if (isLineSeg)
                    {
                        HmGeometry.GeometryEngine.IntersectLine(segment as HmLine2D, i_guest, ref iPts, 0); //ray
                    }
                    else
                    {
                        var arc = segment as HmArc2D;
                        // An arc end segment is replaced by its full circle, so a crossing
                        // anywhere on that circle counts.
                        HmGeometry.GeometryEngine.IntersectCircle(new HmCircle3D(arc.Center.ToPoint3D, arc.Radius), i_guest, ref iPts);
                    }
                    xPts.AddRange(iPts);
                    if (i == ih - 1)
                        break;
                    i = ih - 1;
                }
            }
            if (xPts != null && xPts.Count > 0)
            {
                res = xPts.Select(x => x.ToPoint3D).ToList();
            }
            return res;
        }

        /// <summary>
        /// Reverses the arc in place by starting it at its old end angle and negating its sweep.
        /// Example: a start of 0 with a sweep of π/2 becomes a start of π/2 with a sweep of −π/2,
        /// which traces the same arc back to 0.
        /// </summary>
        private static void ReverseArc2D(HmArc2D i_arc)
        {
            var tmpSa = i_arc.EndAngle;
            var tmpSwAg = -i_arc.SweepAngle;
            i_arc.StartAngle = tmpSa;
            i_arc.SweepAngle = tmpSwAg;
        }

        private static List<HmPoint3D> HmGetIntersectionPoints(HmGEntity i_geHost, HmGEntity i_geGuest, bool i_hostIsUnbounded)
        {
            // Intersection points are gathered according to the host's type. With
            // i_hostIsUnbounded set, arcs become full circles, lines become rays, and polylines go
            // through IntersectUnboundedPoly. Circles and rectangles ignore the flag, and unlisted
            // host types give no points.
            var pts = new List<HmPoint3D>();
            var xPts = new List<HmPoint2D>();
            HmGEntityType type = i_geHost.Get_Type();
            switch (type)
            {
                case HmGEntityType.Arc2D:
                    if (i_hostIsUnbounded)
                    {
                        var arc2d = i_geHost as HmArc2D;
                        HmGeometry.GeometryEngine.IntersectCircle(new HmCircle3D(arc2d.Center.ToPoint3D, arc2d.Radius), i_geGuest, ref xPts);
                    }
                    else
                    {
                        HmGeometry.GeometryEngine.IntersectArc(i_geHost as HmArc2D, i_geGuest, ref xPts);
                    }
                    break;

                case HmGEntityType.Arc3D:
                    if (i_hostIsUnbounded)
                    {
                        var arc3d = i_geHost as HmArc3D;
                        HmGeometry.GeometryEngine.IntersectCircle(new HmCircle3D(arc3d.Center, arc3d.Radius), i_geGuest, ref xPts);
                    }
                    else
                    {
                        HmGeometry.GeometryEngine.IntersectArc(i_geHost as HmArc3D, i_geGuest, ref xPts);
                    }
                    break;
                case HmGEntityType.Circle:
                    HmGeometry.GeometryEngine.IntersectCircle(i_geHost as HmCircle3D, i_geGuest, ref xPts);
                    break;
                case HmGEntityType.Line2D:
                    HmGeometry.GeometryEngine.IntersectLine(i_geHost as HmLine2D, i_geGuest, ref xPts, i_hostIsUnbounded ? 0 : 2); //0 : ray, 2 : linear
                    break;
                case HmGEntityType.Line3D:
                    var ln3d = i_geHost as HmLine3D;
                    //instancing 최소화 위해 IntersectLine(HmLine_2d...) 함수 인수로 HmPoint_2d 기반 HmLine_2d 인스턴스를 생성하지 않음.
                    HmGeometry.GeometryEngine.IntersectLine(new HmLine2D(ln3d.StartPoint.X, ln3d.StartPoint.Y, ln3d.EndPoint.X, ln3d.EndPoint.Y), i_geGuest, ref xPts, i_hostIsUnbounded ? 0 : 2); //0 : ray, 2 : linear
                    break;
                case HmGEntityType.Polyline2D:
                    if (i_hostIsUnbounded)
                    {
                        // pts is replaced by the helper's result, which may be null. xPts stays
                        // empty on this path, so the merge below is skipped.
                        pts = IntersectUnboundedPoly(i_geHost as HmPolyline2D, i_geGuest);
                    }
                    else
                    {
                        HmGeometry.GeometryEngine.IntersectPolyine(i_geHost as HmPolyline2D, i_geGuest, ref xPts);
                    }
                    break;
                case HmGEntityType.Polyline3D:
                    if (i_hostIsUnbounded)
                    {
                        pts = IntersectUnboundedPoly((i_geHost as HmPolyline3D).ToPolyline2D, i_geGuest);
                    }
                    else
                    {
                        HmGeometry.GeometryEngine.IntersectPolyine((i_geHost as HmPolyline3D).ToPolyline2D, i_geGuest, ref xPts);
                    }
                    break;
                case HmGEntityType.Rectanlge3D:
                    HmGeometry.GeometryEngine.IntersectPolyine((i_geHost as HmRectangle3D).ToPolyline2D, i_geGuest, ref xPts);
                    break;
                default:
                    break;
            }
            if (xPts != null && xPts.Count > 0)
            {
                pts.AddRange(xPts.Select(x => x.ToPoint3D));
            }
            // Both a null list and an empty list become null, so callers only need to test for
            // null.
            if (pts == null || pts.Count < 1)
                return null;
            return pts;
        }

        #endregion Public Methods
    }

}
