/*
 * Holds multileader style settings as plain properties, with no behavior beyond storage.
 * LeaderLineStyleDictionaryControl copies nine of them, among them arrow size, scale and text
 * height, to and from the drawing's style object.
 */
using HmGeometry;
using LanriLix;
using Teigha.DatabaseServices;

namespace DBRecord
{
    /// <summary>다중 지시선 스타일 (MLeaderStyle). 속성 이름은 "대화상자 그룹_속성"이다. 색은 ACI 번호.</summary>
    public class HmLeaderLineStyle : HmDBDictionaryEntry
    {
        /// <summary>
        /// The name goes to the base entry, where the default dictionary control also uses it as
        /// the key.
        /// </summary>
        public HmLeaderLineStyle(string i_name) : base(i_name) { }

        public int General_LeaderLineType { get; set; }

        public string General_LeaderLineTypeName { get; set; }

        public LineWeight General_LeaderLineWeight { get; set; }

        public short General_LeaderLineColor { get; set; }

        /// <summary>
        /// Unlike the other numeric properties, which start at zero, the scale starts at 1.0, so an
        /// unset style keeps a factor of 1.
        /// </summary>
        public double Scale_Scale { get; set; } = 1.0;

        public string Arrowhead_ArrowSymbolName { get; set; }

        public double Arrowhead_ArrowSize { get; set; }

        public double Break_BreakSize { get; set; }

        public short Constraints_FirstSegmentAngleConstraint { get; set; }

        public short Constraints_SecondSegmentAngleConstraint { get; set; }

        public bool Landing_EnableLanding { get; set; }

        public double Landing_DoglegLength { get; set; }

        public int Type_ContentType { get; set; }

        public string Text_TextStyleName { get; set; }

        public double Text_TextHeight { get; set; }

        public short Text_TextColor { get; set; }

        public bool Text_EnableFrameText { get; set; }

        public int Connection_TextAttachmentDirection { get; set; }

        public double Connection_LandingGap { get; set; }

        public string Block_BlockName { get; set; }

        public short Block_BlockColor { get; set; }

        public HmVector3D Block_BlockScale { get; set; }
    }
}
