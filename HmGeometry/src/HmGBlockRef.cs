/*
 * Places a named block definition at an insertion point with a rotation and a per-axis scale. It
 * computes XY bounds by mapping each member's bounds from block coordinates into drawing
 * coordinates. The definition is looked up by name in the list passed to Set_CurrBlockList, so
 * that call must come before Get_Bounds2D for the block's content to count. Clones keep the same
 * list.
 */
using System;

namespace HmGeometry
{
    /// <summary>
    /// 블록 참조의 기하: 블록 이름, 삽입점, 회전(라디안), 축척. 블록 정의는 Set_CurrBlockList로 받은 목록에서 찾는다.
    /// </summary>
    public class HmGBlockRef : HmGEntity
    {
        /// <summary>
        /// Source of block definitions. It is null until Set_CurrBlockList is called, and BaseClone
        /// passes the same reference on.
        /// </summary>
        IGBlockList blockList;

        public string BlockName { get; set; }
        public HmPoint3D Position { get; set; }
        public double Rotation { get; set; }
        public HmVector3D Scale { get; set; }

        public HmGBlockRef(string i_blockName, HmPoint3D i_position, double i_rotation, HmVector3D i_scale)
        {
            BlockName = i_blockName; Position = i_position; Rotation = i_rotation; Scale = i_scale;
        }

        /// <summary>블록 정의를 찾을 목록을 정함</summary>
        public void Set_CurrBlockList(IGBlockList i_blockList) => blockList = i_blockList;

        public override HmGEntityType Get_Type() => HmGEntityType.BlockRef;

        /// <summary>블록 구성 객체들의 경계를 블록 좌표에서 도면 좌표로 옮긴 경계. 블록을 찾지 못하면 삽입점만.</summary>
        public override HmBounds2D Get_Bounds2D()
        {
            // Seeding with the insertion point means the result includes it even when the block is
            // missing or has no members.
            var res = new HmBounds2D(Position.ToPoint2D, Position.ToPoint2D);
            var block = blockList?.Get_HmBlock(BlockName);
            if (block == null) return res;
            // Each corner is shifted by the block origin, scaled per axis, rotated and then moved
            // to Position. For example, corner (2,0) with origin (0,0), scale 1 and rotation π/2
            // lands at (Position.X, Position.Y + 2).
            double c = Math.Cos(Rotation), s = Math.Sin(Rotation);
            foreach (var ent in block.Entities)
            {
                var b = ent.Get_Bounds2D();
                // Members without bounds, such as an empty HmGroup, are skipped.
                if (b == null) continue;
                // All four corners are mapped because after a rotation the min and max corners
                // alone do not span the turned box.
                foreach (var p in new[] { b.Min, new HmPoint2D(b.xMax, b.yMin), b.Max, new HmPoint2D(b.xMin, b.yMax) })
                {
                    double x = (p.X - block.Origin.X) * Scale.X, y = (p.Y - block.Origin.Y) * Scale.Y;
                    res.Add(new HmPoint2D(Position.X + x * c - y * s, Position.Y + x * s + y * c));
                }
            }
            return res;
        }

        public override HmGEntity BaseClone()
            => new HmGBlockRef(BlockName, Position.Clone(), Rotation, Scale * 1) { blockList = blockList };
    }
}
