namespace LanriLix.Entities
{
    /// <summary>호 지시선: 호와 한쪽 끝의 화살표 블록, 호 중심의 문자로 이루어진다.</summary>
    public class HmArcLeader : HmEntity
    {
        public HmArc Arc { get; set; }

        public HmMText Text { get; set; }

        /// <summary>화살표 크기</summary>
        public double Dimasz { get; set; } = 1.0;

        /// <summary>화살표 위치: 0이면 호의 시작점, 아니면 끝점</summary>
        public int Direction { get; set; }

        public override HmGeometry.HmGEntity Geometry { get => Arc?.Geometry; set { } }
    }
}
