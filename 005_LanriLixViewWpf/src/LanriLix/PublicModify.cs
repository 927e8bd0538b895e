/*
 * Turns loose lines and arcs into polylines. Each entity becomes a Segment with a start, an end
 * and a bulge. MJoin grows chains from these by matching endpoints within Tolerance. Each chain of
 * two or more segments becomes a polyline in the document found from the first entity. Entities of
 * other types, and lines or arcs that join nothing, are left as they are.
 */
using HmGeometry;
using LanriLix.Entities;
using LanriLix.IService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanriLix
{
    /// <summary>Edits on document entities that the editing controls share.</summary>
    public static class PublicModify
    {
        /// <summary>
        /// Two endpoints meet when X and Y each differ by at most this much; the test is a per-axis
        /// box, not a distance.
        /// </summary>
        private const double Tolerance = 1e-6;

        /// <summary>
        /// One joinable piece in travel order; Bulge is 0 for a straight line.
        /// </summary>
        private class Segment
        {
            internal HmEntity Entity;
            internal HmPoint2D Start, End;
            internal double Bulge;

            /// <summary>
            /// Walking an arc backwards turns it the other way, so the bulge changes sign; Entity
            /// is kept so the source can still be erased.
            /// </summary>
            internal Segment Reversed() => new Segment { Entity = Entity, Start = End, End = Start, Bulge = -Bulge };
        }

        /// <summary>
        /// Joins the lines and arcs of <paramref name="i_entities"/> that meet end to end into polylines (arcs become bulged segments) and adds the
        /// polylines to the entities' document; with <paramref name="i_isEraseSource"/> the joined lines and arcs are removed. Returns the new polylines.
        /// </summary>
        public static List<HmPolyline> MJoin(List<HmEntity> i_entities, bool i_isEraseSource)
        {
            List<HmPolyline> result = new List<HmPolyline>();
            List<Segment> free = i_entities.Select(ToSegment).Where(s => s != null).ToList();
            // All polylines go into the first entity's document; if none is found they are still
            // returned but not added.
            DravoTo document = i_entities.Count == 0 ? null : HmServiceLocator.GetService<IEditableService>(i_entities[0].HmDocFileName)?.GetDravoTo() as DravoTo;
            while (free.Count > 0)
            {
                List<Segment> chain = new List<Segment> { free[0] };
                free.RemoveAt(0);
                bool grown = true;
                while (grown)
                {
                    grown = false;
                    // After each join the scan starts again at index 0: the list has shrunk, and a
                    // segment passed over earlier may now fit the new end or start.
                    for (int i = 0; i < free.Count; i++)
                    {
                        Segment s = free[i];
                        // The chain end is tried first, reversing a segment that touches it with
                        // its own end. Only a segment that does not fit there is tried at the
                        // start: a start at (0,0) takes (5,0)->(0,0) as is and (0,0)->(5,0)
                        // reversed.
                        Segment atEnd = Meets(chain[chain.Count - 1].End, s.Start) ? s : Meets(chain[chain.Count - 1].End, s.End) ? s.Reversed() : null;
                        Segment atStart = atEnd == null ? (Meets(chain[0].Start, s.End) ? s : Meets(chain[0].Start, s.Start) ? s.Reversed() : null) : null;
                        if (atEnd != null) chain.Add(atEnd);
                        else if (atStart != null) chain.Insert(0, atStart);
                        else continue;

                        free.RemoveAt(i);
                        grown = true;
                        break;
                    }
                }

                // A lone segment makes no polyline and is not erased.
                if (chain.Count < 2)
                {
                    continue;
                }

                HmPolyline polyline = new HmPolyline();
                // Each segment gives its start vertex with its bulge. An open chain needs one more
                // vertex for its last end; a closed one gets its closing segment from Closed.
                List<HmVertex2D> vertices = chain.Select(s => new HmVertex2D(s.Start.Clone(), s.Bulge)).ToList();
                bool closed = Meets(chain[chain.Count - 1].End, chain[0].Start);
                if (!closed)
                {
                    vertices.Add(new HmVertex2D(chain[chain.Count - 1].End.Clone(), 0));
                }

                polyline.SetVertices(vertices);
                polyline.Closed = closed;
                polyline.Layer = chain[0].Entity.Layer;
                result.Add(polyline);
                if (document != null)
                {
                    document.Entities.Add(polyline);
                    if (i_isEraseSource)
                    {
                        document.Entities.Remove(chain.Select(s => s.Entity).ToList());
                    }
                }
            }

            return result;
        }

        private static bool Meets(HmPoint2D a, HmPoint2D b) => Math.Abs(a.X - b.X) <= Tolerance && Math.Abs(a.Y - b.Y) <= Tolerance;

        private static Segment ToSegment(HmEntity i_entity)
        {
            switch (i_entity)
            {
                case HmLine line:
                    return new Segment { Entity = line, Start = line.StartPoint.ToPoint2D, End = line.EndPoint.ToPoint2D };
                case HmArc arc:
                    // The sweep is moved into (0, 2π] so the arc runs counterclockwise from
                    // StartAngle to EndAngle: a half circle gives bulge tan(π/4) = 1, a quarter
                    // gives tan(π/8) ≈ 0.414.
                    double sweep = arc.EndAngle - arc.StartAngle;
                    while (sweep <= 0) sweep += 2 * Math.PI;
                    return new Segment
                    {
                        Entity = arc,
                        Start = new HmPoint2D(arc.Center.X + arc.Radius * Math.Cos(arc.StartAngle), arc.Center.Y + arc.Radius * Math.Sin(arc.StartAngle)),
                        End = new HmPoint2D(arc.Center.X + arc.Radius * Math.Cos(arc.EndAngle), arc.Center.Y + arc.Radius * Math.Sin(arc.EndAngle)),
                        Bulge = Math.Tan(sweep / 4),
                    };
                default:
                    return null;
            }
        }
    }
}
