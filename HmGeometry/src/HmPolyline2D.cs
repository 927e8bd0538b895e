using System;
using System.Collections.Generic;

namespace HmGeometry
{
    /// <summary>
    /// 2차원 폴리라인: 정점과 각 정점에서 다음 정점까지의 볼록도(bulge; 0이면 선분, 아니면 호)
    /// </summary>
    public class HmPolyline2D : HmGEntity
    {
        public List<HmVertex2D> Vertices { get; set; } = new List<HmVertex2D>();
        public bool Closed { get; set; }
        public double Elevation { get; set; }

        public HmPolyline2D() { }

        public bool IsClosed => Closed;
        public int VertexCount => Vertices.Count;
        /// <summary>구간 수 (닫혔으면 마지막 정점에서 첫 정점으로 가는 구간 포함)</summary>
        public int SegmentCount => Vertices.Count < 2 ? 0 : (Closed ? Vertices.Count : Vertices.Count - 1);
        public HmPoint2D StartPoint => Vertices[0].Point;
        public HmPoint2D EndPoint => Closed ? Vertices[0].Point : Vertices[Vertices.Count - 1].Point;

        public void AddVertex(HmVertex2D i_vertex) => Vertices.Add(i_vertex);
        public void AddVertex(HmPoint2D i_pt) => Vertices.Add(new HmVertex2D(i_pt));
        public void AddVertex(HmPoint2D i_pt, double i_bulge) => Vertices.Add(new HmVertex2D(i_pt, i_bulge));
        public HmVertex2D GetVertex(int i_index) => Vertices[i_index];
        public double GetBulge(int i_index) => Vertices[i_index].Bulge;
        public void SetBulge(int i_index, double i_bulge) => Vertices[i_index].Bulge = i_bulge;
        public void SetPoint(int i_index, HmPoint2D i_pt) => Vertices[i_index].Point = i_pt;

        /// <summary>i_index(0부터)번째 구간: 볼록도가 0이면 HmLine2D, 아니면 HmArc2D</summary>
        public HmGEntity GetEntity(int i_index)
        {
            var v0 = Vertices[i_index];
            var p1 = Vertices[(i_index + 1) % Vertices.Count].Point;
            if (Constants.EqualsZero(v0.Bulge))
                return new HmLine2D(v0.Point.Clone(), p1.Clone());
            return new HmArc2D(v0.Point.Clone(), p1.Clone(), v0.Bulge);
        }

        /// <summary>정점 i_index에서 끝나는 구간(정점 i_index-1 → i_index)의 선분. 0이면 마지막 정점 → 첫 정점.</summary>
        public HmLine2D GetLine(int i_index)
        {
            int n = Vertices.Count;
            return new HmLine2D(Vertices[(i_index - 1 + n) % n].Point.Clone(), Vertices[i_index % n].Point.Clone());
        }

        /// <summary>정점 i_index에서 끝나는 구간(정점 i_index-1 → i_index)의 호. 0이면 마지막 정점 → 첫 정점.</summary>
        public HmArc2D GetArc(int i_index)
        {
            int n = Vertices.Count;
            var v0 = Vertices[(i_index - 1 + n) % n];
            return new HmArc2D(v0.Point.Clone(), Vertices[i_index % n].Point.Clone(), v0.Bulge);
        }

        /// <summary>
        /// 정점 정리: i_removeDuplicates면 이웃한 같은 점을 하나로, i_closeIfEndsMeet면 첫 점과 끝 점이 같을 때 끝 점을 지우고 닫음
        /// </summary>
        public void Weld(bool i_removeDuplicates, bool i_closeIfEndsMeet)
        {
            if (i_removeDuplicates)
            {
                for (int i = Vertices.Count - 1; i > 0; i--)
                {
                    if (Vertices[i].Point.Equals(Vertices[i - 1].Point))
                        Vertices.RemoveAt(i);
                }
            }
            if (i_closeIfEndsMeet)
                SetClose();
        }

        /// <summary>첫 점과 끝 점이 같으면 끝 점을 지우고 닫힌 폴리라인으로 함</summary>
        public void SetClose()
        {
            if (Vertices.Count > 2 && Vertices[0].Point.Equals(Vertices[Vertices.Count - 1].Point))
            {
                Vertices.RemoveAt(Vertices.Count - 1);
                Closed = true;
            }
        }

        /// <summary>정점을 평면 좌표로 보고 전역 3차원 점으로 바꾼 모음</summary>
        public HmPoint3DCollection GetPoint3DCollection(HmPlane3D i_plane)
        {
            var res = new HmPoint3DCollection();
            foreach (var v in Vertices)
                res.Add(i_plane.ToGlobal(v.Point.X, v.Point.Y));
            return res;
        }

        /// <summary>경계상자를 사각형으로</summary>
        public HmRectangle2D GetBoundRect
        {
            get
            {
                var b = Get_Bounds2D();
                return new HmRectangle2D(b.Min, b.Max);
            }
        }

        /// <summary>점의 위치: 1 안, 0 경계 위, -1 밖 (닫히지 않았으면 -1)</summary>
        public int IsInsidePolyline(HmPoint2D i_pt)
        {
            if (!Closed || SegmentCount < 2) return -1;
            // 경계 위
            for (int i = 0; i < SegmentCount; i++)
            {
                if (GeometryEngine.IsOnEntity(GetEntity(i), i_pt))
                    return 0;
            }
            // 오른쪽 수평 반직선과의 교차 수(와인딩 수)로 판정: 구간마다 잘게 나눈 꼭짓점 목록으로 계산
            int winding = 0;
            var pts = Tessellate();
            for (int i = 0; i < pts.Count; i++)
            {
                var a = pts[i];
                var b = pts[(i + 1) % pts.Count];
                if (a.Y <= i_pt.Y)
                {
                    if (b.Y > i_pt.Y && (b - a).Cross(i_pt - a) > 0) winding++;
                }
                else if (b.Y <= i_pt.Y && (b - a).Cross(i_pt - a) < 0) winding--;
            }
            return winding != 0 ? 1 : -1;
        }

        /// <summary>호 구간을 잘게 나눈 꼭짓점 목록</summary>
        internal List<HmPoint2D> Tessellate()
        {
            var pts = new List<HmPoint2D>();
            for (int i = 0; i < SegmentCount; i++)
            {
                var seg = GetEntity(i);
                if (seg is HmArc2D arc)
                {
                    int n = Math.Max(2, (int)Math.Ceiling(Math.Abs(arc.SweepAngle) / (Math.PI / 64)));
                    for (int k = 0; k < n; k++)
                        pts.Add(arc.PointAtAngle(arc.StartAngle + arc.SweepAngle * k / n));
                }
                else
                {
                    pts.Add(((HmLine2D)seg).StartPoint);
                }
            }
            return pts;
        }

        public override HmGEntityType Get_Type() => HmGEntityType.Polyline2D;

        public override HmBounds2D Get_Bounds2D()
        {
            var b = new HmBounds2D(StartPoint, StartPoint);
            for (int i = 0; i < SegmentCount; i++)
                b.Add(GetEntity(i).Get_Bounds2D());
            return b;
        }

        public override HmGEntity BaseClone()
        {
            var res = new HmPolyline2D { Closed = Closed, Elevation = Elevation };
            foreach (var v in Vertices)
                res.Vertices.Add(v.Clone());
            return res;
        }

        public override bool IsClose() => Closed;

        /// <summary>매개변수: 구간번호 + 구간 안 비율</summary>
        public override HmPoint2D Point2DByParameter(double i_param, double i_offset)
        {
            int seg = Math.Min(Math.Max((int)Math.Floor(i_param), 0), SegmentCount - 1);
            var ent = GetEntity(seg);
            double t = i_param - seg;
            return ent is HmArc2D arc ? arc.Point2DByParameter(t * Math.Abs(arc.SweepAngle), i_offset) : ent.Point2DByParameter(t, i_offset);
        }
    }
}
