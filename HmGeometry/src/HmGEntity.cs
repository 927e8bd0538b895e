using System.Collections.Generic;

namespace HmGeometry
{
    /// <summary>
    /// 기하 객체의 종류 (이름은 호출하는 코드가 쓰는 그대로; Rectanlge3D 철자 포함)
    /// </summary>
    public enum HmGEntityType
    {
        Point2D, Point3D, Line2D, Line3D, Arc2D, Arc3D, Circle, Ellipse, Polyline2D, Polyline3D, Polygon3D,
        Rectangle2D, Rectanlge3D, SubDMesh, Text, Group, Block, BlockRef, Spline, BSpline,
    }

    /// <summary>
    /// 모든 기하 객체의 기반
    /// </summary>
    public abstract class HmGEntity
    {
        public abstract HmGEntityType Get_Type();

        /// <summary>XY 평면에 투영한 경계상자</summary>
        public abstract HmBounds2D Get_Bounds2D();

        /// <summary>같은 값을 가진 새 객체</summary>
        public abstract HmGEntity BaseClone();

        /// <summary>닫힌 도형 여부 (시작점/끝점이 없음)</summary>
        public virtual bool IsClose() => false;

        /// <summary>
        /// 매개변수 위치의 점(XY). 매개변수: 선분 0~1, 호 시작점에서 진행방향으로 잰 각(라디안), 폴리라인 구간번호+구간 안 비율.
        /// i_offset만큼 진행방향 왼쪽으로 옮긴 점을 반환한다.
        /// </summary>
        public virtual HmPoint2D Point2DByParameter(double i_param, double i_offset) => null;

        /// <summary>
        /// i_other와의 교점(XY)을 io_pts에 더하고 더한 개수를 반환. i_onBothOperands가 아니면 이 도형을 양끝으로 늘려 계산.
        /// </summary>
        public int Intersect(HmGEntity i_other, ref List<HmPoint2D> io_pts, bool i_onBothOperands)
            => GeometryEngine.Intersect(this, i_other, io_pts, i_onBothOperands);
    }
}
