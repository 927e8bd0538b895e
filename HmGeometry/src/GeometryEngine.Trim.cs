using System;
using System.Collections.Generic;
using System.Linq;

namespace HmGeometry
{
    public static partial class GeometryEngine
    {
        /// <summary>자르는 도형들과 곡선의 교점 매개변수 (정렬, 중복 제거)</summary>
        static List<double> CutParams(HmGEntity i_curve, IEnumerable<HmGEntity> i_cutters, List<HmPoint2D> o_pts)
        {
            var pts = new List<HmPoint2D>();
            foreach (var cutter in i_cutters)
            {
                // Null cutters and the curve itself are skipped, so a cutter list may include the
                // host.
                if (cutter != null && !ReferenceEquals(cutter, i_curve))
                    Intersect(Prims(i_curve, false), Prims(cutter, false), pts);
            }
            // Callers get every raw intersection point, before duplicates are removed.
            o_pts?.AddRange(pts);
            var res = new List<double>();
            foreach (double t in pts.Select(p => ParamOf(i_curve, p)).OrderBy(t => t))
            {
                // Parameters within Tol of the previous kept one are dropped, so a point found by
                // two cutters counts once.
                if (res.Count == 0 || t - res[res.Count - 1] > Tol)
                    res.Add(t);
            }
            return res;
        }

        /// <summary>
        /// 곡선을 매개변수 i_cuts에서 나눈 조각들의 (시작, 끝) 매개변수. 열린 곡선은 양끝 사이, 닫힌 곡선은 자른 점이 둘 이상일 때 한 바퀴를 나눔.
        /// </summary>
        static List<KeyValuePair<double, double>> Pieces(HmGEntity i_curve, List<double> i_cuts)
        {
            double end = EndParam(i_curve);
            var res = new List<KeyValuePair<double, double>>();
            if (IsClosedCurve(i_curve))
            {
                var cs = new List<double>();
                // Cut parameters are wrapped into [0, end), and a value within Tol of end becomes
                // 0. E.g. with end 10, 12 becomes 2 and 10 becomes 0.
                foreach (double t in i_cuts.Select(x => end - x % end <= Tol ? 0 : x % end).OrderBy(x => x))
                    if (cs.Count == 0 || t - cs[cs.Count - 1] > Tol) cs.Add(t);
                // One cut point cannot split a loop, so the whole curve stays one piece.
                if (cs.Count < 2)
                {
                    res.Add(new KeyValuePair<double, double>(0, end));
                    return res;
                }
                // The last piece wraps past the seam: cuts 2 and 7 with end 10 give (2,7) and
                // (7,12).
                for (int i = 0; i < cs.Count; i++)
                    res.Add(new KeyValuePair<double, double>(cs[i], i + 1 < cs.Count ? cs[i + 1] : cs[0] + end));
                return res;
            }
            var bounds = new List<double> { 0 };
            // Cuts within Tol of either end would make zero-length pieces, so they are dropped.
            // CutParams has already sorted them.
            bounds.AddRange(i_cuts.Where(t => t > Tol && t < end - Tol));
            bounds.Add(end);
            for (int i = 0; i + 1 < bounds.Count; i++)
                res.Add(new KeyValuePair<double, double>(bounds[i], bounds[i + 1]));
            return res;
        }

        /// <summary>i_t가 조각 안인지 (닫힌 곡선의 한 바퀴 넘는 조각 포함)</summary>
        static bool PieceContains(KeyValuePair<double, double> i_piece, double i_t, double i_end)
            => (i_t >= i_piece.Key - Tol && i_t <= i_piece.Value + Tol) || (i_t + i_end >= i_piece.Key - Tol && i_t + i_end <= i_piece.Value + Tol);

        /// <summary>
        /// 곡선을 자르는 도형들과의 교점으로 나누고 i_pick에 가장 가까운 조각을 지운 나머지 조각들. 나눠지지 않으면 null.
        /// </summary>
        static List<HmGEntity> TrimCurve(HmGEntity i_host, IEnumerable<HmGEntity> i_cutters, HmPoint2D i_pick, List<HmPoint2D> o_cutPts)
        {
            var curve = AsCurve(i_host);
            if (!IsCurve(curve)) return null;
            var cutPts = new List<HmPoint2D>();
            var pieces = Pieces(curve, CutParams(curve, i_cutters, cutPts));
            // Fewer than two pieces means nothing cut the curve, and null tells callers that
            // nothing changed.
            if (pieces.Count < 2) return null;
            double pick = ParamOf(curve, i_pick), end = EndParam(curve);
            // The second check in PieceContains lets a pick at 1 fall into the wrapped piece
            // (7,12) as 11.
            var removed = pieces.First(p => PieceContains(p, pick, end));
            // Only cut points at the removed piece's ends are reported. Value % end maps a wrapped
            // end like 12 back to 2.
            o_cutPts?.AddRange(cutPts.Where(p => { double t = ParamOf(curve, p); return Math.Abs(t - removed.Key) < Tol || Math.Abs(t - removed.Value % end) < Tol; }));
            if (IsClosedCurve(curve)) // 남는 것은 지운 조각의 끝에서 시작까지 한 조각
                return new List<HmGEntity> { SubCurve(curve, removed.Value, removed.Key + end) };
            // KeyValuePair equality compares both parameters, so only the removed piece is
            // skipped.
            return pieces.Where(p => !p.Equals(removed)).Select(p => SubCurve(curve, p.Key, p.Value)).ToList();
        }

        /// <summary>i_cutter로 i_host를 잘라 i_pick 쪽 조각을 지우고 남은 조각을 io_result에 더함. 잘렸으면 true</summary>
        public static bool TrimEntity(HmGEntity i_cutter, HmGEntity i_host, HmPoint2D i_pick, ref List<HmGEntity> io_result)
            => TrimEntity(new[] { i_cutter }, i_host, i_pick, ref io_result, null);

        /// <summary>여러 도형으로 잘라 i_pick 쪽 조각을 지움. 지운 조각 양끝의 교점을 o_cutPoints에 더함(null이면 무시). 잘렸으면 true</summary>
        public static bool TrimEntity(IEnumerable<HmGEntity> i_cutters, HmGEntity i_host, HmPoint2D i_pick, ref List<HmGEntity> io_result, List<HmPoint2D> o_cutPoints)
        {
            var rest = TrimCurve(i_host, i_cutters, i_pick, o_cutPoints);
            if (rest == null) return false;
            io_result.AddRange(rest);
            return true;
        }

        /// <summary>
        /// 선택점마다 그 점에 가장 가까운 조각을 잘라 지우고 남은 조각들을 반환. 잘린 것이 없으면 빈 목록.
        /// </summary>
        public static List<HmGEntity> TrimEntity(IEnumerable<HmGEntity> i_cutters, HmGEntity i_host, List<HmPoint2D> i_picks)
        {
            var cutters = i_cutters.ToList();
            var parts = new List<HmGEntity> { i_host };
            bool trimmed = false;
            foreach (var pick in i_picks)
            {
                // Each pick goes to the curve part whose nearest point is closest to it, so later
                // picks can trim pieces made by earlier ones.
                var target = parts.Where(p => IsCurve(AsCurve(p))).OrderBy(p => (PointAt(AsCurve(p), ParamOf(AsCurve(p), pick)) - pick).Length()).FirstOrDefault();
                var rest = target == null ? null : TrimCurve(target, cutters, pick, null);
                if (rest == null) continue;
                parts.Remove(target);
                parts.AddRange(rest);
                trimmed = true;
            }
            // When no pick trimmed anything, the result is empty rather than the unchanged host.
            return trimmed ? parts : new List<HmGEntity>();
        }

        /// <summary>
        /// 닫힌 폴리라인 i_cutter 안(i_trimInside) 또는 밖을 잘라 냄. 남길 조각은 io_result에, 지운 조각은 o_removed(null이면 무시)에 더함.
        /// 경계 위에 놓인 조각은 i_boundaryIsInside면 안쪽으로 본다. i_byCenter면 나누지 않고 경계상자 중심의 위치로 도형 전체를 판정.
        /// 반환: 2 도형 전체를 남김(잘리지 않음), 1 나눠서 일부를 남김, 0 도형 전체를 지움.
        /// </summary>
        public static int TrimPolyline(HmPolyline2D i_cutter, HmGEntity i_geom, bool i_trimInside, ref List<HmGEntity> io_result,
                                       bool i_boundaryIsInside, List<HmGEntity> o_removed, bool i_byCenter)
        {
            bool Keep(HmPoint2D p)
            {
                int pos = i_cutter.IsInsidePolyline(p);
                // IsInsidePolyline gives >0 inside and 0 on the boundary. Keep is true when the
                // side differs from the side being trimmed.
                bool inside = pos > 0 || (pos == 0 && i_boundaryIsInside);
                return inside != i_trimInside;
            }

            if (i_geom is HmGroup group)
            {
                int kept = 0, dropped = 0;
                foreach (var member in group.list)
                {
                    var part = new List<HmGEntity>();
                    int r = TrimPolyline(i_cutter, member, i_trimInside, ref part, i_boundaryIsInside, o_removed, i_byCenter);
                    if (r == 2) { io_result.Add(member); kept++; }
                    else if (r == 1) io_result.AddRange(part);
                    else dropped++;
                }
                // An empty group counts as kept whole (2). A mix of kept, dropped and split
                // members gives 1.
                return kept == group.list.Count ? 2 : dropped == group.list.Count ? 0 : 1;
            }

            var curve = AsCurve(i_geom);
            if (i_byCenter || !IsCurve(curve))
            {
                var b = i_geom.Get_Bounds2D();
                // Entities without bounds are removed.
                bool keep = b != null && Keep(b.Center);
                if (!keep) o_removed?.Add(i_geom);
                return keep ? 2 : 0;
            }

            var pieces = Pieces(curve, CutParams(curve, new[] { i_cutter }, null));
            var keepPieces = new List<HmGEntity>();
            foreach (var p in pieces)
            {
                // The midpoint is taken modulo end, so a wrapped piece such as (7,12) with end 10
                // is tested at 9.5.
                bool keep = Keep(PointAt(curve, (p.Key + p.Value) / 2 % EndParam(curve)));
                // A single piece is the whole entity, so the original is passed on rather than a
                // sub-curve.
                var geom = pieces.Count == 1 ? i_geom : SubCurve(curve, p.Key, p.Value);
                if (keep) keepPieces.Add(geom);
                else o_removed?.Add(geom);
            }
            // When all pieces are kept, nothing is added to io_result and the caller adds the
            // original itself, as the group branch does.
            if (keepPieces.Count == pieces.Count) return 2;
            if (keepPieces.Count == 0) return 0;
            io_result.AddRange(keepPieces);
            return 1;
        }
    }
}
