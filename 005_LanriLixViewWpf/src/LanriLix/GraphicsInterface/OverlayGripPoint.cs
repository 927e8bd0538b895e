using HmGeometry;
using System.Collections.Generic;

namespace LanriLix.GraphicsInterface
{
    /// <summary>States of an overlay grip point under the mouse.</summary>
    public enum OverlayGripPointStattus
    {
        /// <summary>
        /// ChangeStatus turns MouseDown back into None and SelectedMouseDown (pressed on an already
        /// selected grip) back into Selected.
        /// </summary>
        None = 0,
        MouseDown = 1,
        Selected = 2,
        SelectedMouseDown = 3
    }

    /// <summary>A grip point of an overlay line (UserDefinedGripDrawingControl): where it is, how it is drawn and whether it may be moved or selected.</summary>
    public class OverlayGripPoint
    {
        public OverlayGripPoint(Teigha.GraphicsSystem.View view, HmPoint3D point, short colorIndex = 4, double size = 0.5, bool isMovable = true, bool isSelectable = true)
        {
            View = view;
            Point = point;
            ColorIndex = colorIndex;
            Size = size;
            IsMovable = isMovable;
            IsSelectable = isSelectable;
        }

        public Teigha.GraphicsSystem.View View { get; }

        public HmPoint3D Point { get; set; }

        public OverlayGripPointStattus Status { get; set; }

        public short ColorIndex { get; set; }

        public short SelectedColorIndex { get; set; } = 1;

        /// <summary>Half the side of the grip box in world units, used until the grip is drawn and has a <see cref="Bound"/>.</summary>
        public double Size { get; set; }

        public bool IsMovable { get; set; }

        public bool IsSelectable { get; set; }

        /// <summary>Where the point was when a drag started (null when it is not being moved).</summary>
        public HmPoint3D OriginalPointforMove { get; set; }

        /// <summary>The box the grip was last drawn as (world coordinates).</summary>
        public HmBounds2D Bound { get; private set; }

        public void SetBound(HmBounds2D bound)
        {
            Bound = bound;
        }

        public OverlayGripPoint Clone()
        {
            // The point is copied; the clone shares the View and the Bound of this grip until it
            // is drawn and gets its own.
            return new OverlayGripPoint(View, Point.Clone(), ColorIndex, Size, IsMovable, IsSelectable) { SelectedColorIndex = SelectedColorIndex, Bound = Bound };
        }

        /// <summary>
        /// The index at which a point clicked on the line through <paramref name="points"/> is inserted: i when <paramref name="point"/> lies on the
        /// segment from point i-1 to point i (within a grip's half size), else -1.
        /// </summary>
        public static int CheckClickAll(List<OverlayGripPoint> points, HmPoint3D point)
        {
            for (int i = 1; i < points.Count; i++)
            {
                HmPoint3D a = points[i - 1].Point, b = points[i].Point;
                // Half the drawn box width once the grip has been drawn, else Size; a box 1.0 wide
                // gives 0.5.
                double tolerance = points[i].Bound != null ? points[i].Bound.Width / 2 : points[i].Size;
                double dx = b.X - a.X, dy = b.Y - a.Y;
                double lengthSquared = dx * dx + dy * dy;
                // t places the foot of the perpendicular on the segment (0 at a, 1 at b); a
                // zero-length segment uses a itself. For a=(0,0), b=(10,0), point (4,0.3): t=0.4,
                // distance 0.3.
                double t = lengthSquared > 0 ? ((point.X - a.X) * dx + (point.Y - a.Y) * dy) / lengthSquared : 0;
                // Clicks beyond either end of a segment are not measured against that segment.
                if (t < 0 || t > 1)
                {
                    continue;
                }

                double ex = a.X + t * dx - point.X, ey = a.Y + t * dy - point.Y;
                if (System.Math.Sqrt(ex * ex + ey * ey) <= tolerance)
                {
                    // The first matching segment wins; i is the index of its end point, so
                    // inserting at i places the new point between i-1 and i.
                    return i;
                }
            }

            return -1;
        }
    }

    /// <summary>How a grip overlay behaves: line drawn between the grips, its color, multiple selection by a box, and splitting the line.</summary>
    public class UserDefinedGripControlSettings
    {
        public bool IsDrawLine { get; set; } = true;

        public short DrawLineColorIndex { get; set; } = 4;

        public bool IsMultiSelect { get; set; } = true;

        public bool IsDivideLine { get; set; }
    }
}
