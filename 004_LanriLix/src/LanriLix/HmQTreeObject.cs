/*
 * Pairs a drawing object's ObjectId with its bounding rectangle so it can be stored in a rectangle
 * quadtree.
 */
using QuadTrees.QTreeRectF;
using System.Drawing;
using Teigha.DatabaseServices;

namespace LanriLix
{
    public class QTreeObject : IRectQuadStorable
    {
        public QTreeObject(RectangleF rect, ObjectId objectId)
        {
            Rect = rect;
            ObjectId = objectId;
        }
        public RectangleF Rect { get; }
        public ObjectId ObjectId { get; }
    }
}
