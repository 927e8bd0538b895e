namespace LanriLix
{
    /// <summary>
    /// ACI(AutoCAD Color Index) 번호와 RGB 사이의 변환.
    /// 1~9는 기본색, 10~249는 색상 24개(15°씩) × 명도 5단계 × (순색, 흰색과 반씩 섞은 색), 250~255는 회색 6단계이다.
    /// </summary>
    public class ColorConverter
    {
        private static readonly System.Drawing.Color[] palette = BuildPalette();

        /// <summary>ACI 번호(0~255)별 RGB</summary>
        public System.Drawing.Color[] Aci_RGB => palette;

        internal static System.Drawing.Color AciToRgb(short i_aci) => palette[i_aci];

        /// <summary>가장 가까운 ACI 번호(1~255)</summary>
        public short ColorToACI(System.Drawing.Color i_color)
        {
            short best = 7;
            int bestDist = int.MaxValue;
            for (short i = 1; i < 256; i++)
            {
                var c = palette[i];
                int dr = c.R - i_color.R, dg = c.G - i_color.G, db = c.B - i_color.B;
                int dist = dr * dr + dg * dg + db * db;
                if (dist < bestDist)
                {
                    bestDist = dist;
                    best = i;
                }
            }
            return best;
        }

        /// <summary>0은 검정, 1~255는 Teigha 색(ACI)의 RGB</summary>
        private static System.Drawing.Color[] BuildPalette()
        {
            var p = new System.Drawing.Color[256];
            p[0] = System.Drawing.Color.FromArgb(0, 0, 0);
            for (short i = 1; i < 256; i++)
                p[i] = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, i).ColorValue;
            return p;
        }
    }
}
