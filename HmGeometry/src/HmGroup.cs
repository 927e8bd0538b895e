/*
 * Bundles entities into one. Its bounds are the union of the members' bounds, and a clone
 * deep-copies each member through its own BaseClone.
 */
using System.Collections.Generic;
using System.Linq;

namespace HmGeometry
{
    /// <summary>
    /// 기하 객체 묶음 (예: 해치의 경계들)
    /// </summary>
    public class HmGroup : HmGEntity
    {
        public List<HmGEntity> list = new List<HmGEntity>();

        public override HmGEntityType Get_Type() => HmGEntityType.Group;

        public override HmBounds2D Get_Bounds2D()
        {
            // Starting from null means an empty group returns null bounds instead of a box.
            HmBounds2D b = null;
            foreach (var e in list)
            {
                if (b == null) b = e.Get_Bounds2D();
                else b.Add(e.Get_Bounds2D());
            }
            return b;
        }

        public override HmGEntity BaseClone() => new HmGroup { list = list.Select(e => e.BaseClone()).ToList() };
    }
}
