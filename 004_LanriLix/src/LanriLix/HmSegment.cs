/*
 * A segment joins two vertices and builds its geometry once, in the constructor: zero bulge gives
 * a straight line between the two positions, any other bulge an arc through them. Bounds stay null
 * until UpdateBounds or a caller sets them, and the explicit casts hand out the stored geometry as
 * a line or an arc.
 */
using HmGeometry;

namespace LanriLix
{
    public class HmSegment
    {
        #region 属性
        private HmGEntity gEntity;
        public HmGEntity Geometry { get { return gEntity; } }

        /// <summary>
        /// 识别出的顶点位置
        /// </summary>
        public HmVertex StartVertex { get; private set; }
        public HmVertex EndVertex { get; private set; }

        public double Bulge { get; private set; }
        public HmBounds2D Bounds { get; set; }

        #endregion

        #region 构造函数

        public HmSegment(HmVertex start, HmVertex end, double bulge){
            StartVertex = start;
            EndVertex = end;
            Bulge = bulge;
            if (bulge == 0)
            {
                gEntity = new HmLine2D(start.Position,end.Position);
            }
            else
            {
                gEntity = new HmArc2D(start.Position, end.Position, bulge);
            }
        }

        #endregion

        #region 方法

        public void UpdateBounds()
        {
            Bounds = gEntity.Get_Bounds2D();
        }

        #endregion
        #region 运算符

        public static explicit operator HmArc2D(HmSegment segment)
        {
            // Yields null rather than throwing when the geometry is the other kind, so callers
            // choose the cast from Bulge.
            return segment.gEntity as HmArc2D ?? null;
        }

        public static explicit operator HmLine2D(HmSegment segment)
        {
            return segment.gEntity as HmLine2D ?? null;
        }

        #endregion
    }
}
