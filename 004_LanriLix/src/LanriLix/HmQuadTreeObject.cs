/*
 * Pairs a geometry with its 2D bounds and the entity it came from, forming one item for
 * HmQuadTree; the parameterless constructor meets the tree's new() constraint.
 */
using LanriLix.Entities;
using HmGeometry;
using QuadTrees.Common;

namespace LanriLix
{
    /// <summary>
    /// QuadTreeObject는 geometry 련
    /// </summary>
    public class HmQuadTreeObject : IQuadTreeItem
    {
        #region Properties

        public HmGEntity  Geometry      { get; set; } // Quad tree에 넣을 Geometry
        public HmBounds2D Bounds        { get; set; }
        public HmEntity   SourceEntity  { get; set; }

        #endregion

        #region Constructor

        public HmQuadTreeObject() { }
        public HmQuadTreeObject(HmGEntity geometry, HmBounds2D bounds, HmEntity ent)
        {
            Geometry = geometry;
            Bounds   = bounds;
            SourceEntity=ent;
            // A block reference gets new bounds built from the given Min and Max and widened to
            // include its Position, so the insertion point lies inside the box that hit tests use
            // for pruning.
            if (geometry is HmGBlockRef gBlockRef)
            {
                Bounds = new HmBounds2D(bounds.Min, bounds.Max);
                Bounds.Add(gBlockRef.Position);
            }
        }

        #endregion
    }
}
