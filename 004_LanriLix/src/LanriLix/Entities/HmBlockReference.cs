/*
 * Block reference entity that keeps name, insertion point, rotation and three scale factors as its
 * own fields. Each Geometry read builds an HmGBlockRef from those fields, and writing an
 * HmGBlockRef copies its values back. The block definition is looked up by name in the owning
 * drawing every time Block is read.
 */
using HmGeometry;

namespace LanriLix.Entities
{
    /// <summary>블록 참조. 회전각은 DravoTo.Options의 각도 단위를 따른다. 속성은 태그로 찾는다(없으면 null).</summary>
    public class HmBlockReference : HmEntity
    {
        public HmBlockReference(string i_name) : this(i_name, null, null) { }

        public HmBlockReference(string i_name, HmPoint3D i_position, string i_layer)
        {
            Name = i_name;
            // A reference built without a position starts at the origin.
            Position = i_position ?? new HmPoint3D(0, 0, 0);
            // A null or empty layer keeps the inherited default layer.
            if (!string.IsNullOrEmpty(i_layer)) Layer = i_layer;
        }

        public string Name { get; set; }

        public HmPoint3D Position { get; set; }

        public double Rotation { get; set; }

        /// <summary>
        /// The scales default to 1, so an untouched reference is unscaled.
        /// </summary>
        public double ScaleX { get; set; } = 1.0;

        public double ScaleY { get; set; } = 1.0;

        public double ScaleZ { get; set; } = 1.0;

        /// <summary>
        /// Attribute values keyed by tag, starting empty.
        /// </summary>
        public KeyedList<string, HmAttributeReference> AttributeDictionary { get; set; } = new KeyedList<string, HmAttributeReference>();

        /// <summary>블록 정의의 속성 정의로 속성을 만들어 붙일지</summary>
        public bool IsAddAttribute { get; set; }

        /// <summary>참조하는 블록 정의 (도면에서 이름으로 찾는다)</summary>
        public HmBlock Block
        {
            get
            {
                HmSymbolTableRecord record = null;
                var doc = this.GetDocument();
                // Returns null when the entity has no drawing or no record of that name exists.
                // The as cast also gives null when the record is not an HmBlock.
                if (doc == null || !doc.Blocks.GetItembyName(Name, ref record)) return null;
                return record as HmBlock;
            }
        }

        public override HmGEntity Geometry
        {
            // A new object is built per read, so changing it does not change this entity. Assign
            // Geometry or the fields instead.
            get => new HmGBlockRef(Name, Position, Rotation, new HmVector3D(ScaleX, ScaleY, ScaleZ));
            set
            {
                // A shape of any other kind is ignored without error.
                if (value is HmGBlockRef blockRef)
                {
                    Name = blockRef.BlockName;
                    Position = blockRef.Position;
                    Rotation = blockRef.Rotation;
                    ScaleX = blockRef.Scale.X;
                    ScaleY = blockRef.Scale.Y;
                    ScaleZ = blockRef.Scale.Z;
                }
            }
        }

        /// <summary>도면에서 이 블록 참조를 분해한다.</summary>
        public bool Explode() => this.Explode(out _);
    }
}
