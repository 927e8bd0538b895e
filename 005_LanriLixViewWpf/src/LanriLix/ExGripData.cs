using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace LanriLix
{
    /// <summary>One grip of a selected entity: where it is, what kind of point it is, and which entity (and which of its grips) it belongs to.</summary>
    public class ExGripData
    {
        /// <summary>
        /// The path holds only the entity's id with a null subentity, so it stands for the whole
        /// entity; EntityId reads that id back.
        /// </summary>
        public ExGripData(ObjectId i_entityId, int i_index, Point3d i_point, GripPointType i_type)
        {
            SubentityPath = new FullSubentityPath(new[] { i_entityId }, new SubentityId(SubentityType.Null, System.IntPtr.Zero));
            Index = i_index;
            Point = i_point;
            pointType = i_type;
        }

        /// <summary>The entity the grip belongs to.</summary>
        public FullSubentityPath SubentityPath { get; }

        public ObjectId EntityId => SubentityPath.GetObjectIds()[0];

        /// <summary>The grip's number among the grips of its entity (for a polyline: the vertex or segment index).</summary>
        public int Index { get; }

        public Point3d Point { get; set; }

        /// <summary>
        /// In MovePolylineGrip this decides whether Index is a vertex number or a segment number,
        /// because both kinds of polyline grip share the same Index values.
        /// </summary>
        public GripPointType pointType;
    }
}
