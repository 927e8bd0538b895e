using System;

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

        private static System.Drawing.Color[] BuildPalette()
        {
            var p = new System.Drawing.Color[256];
            p[0] = System.Drawing.Color.FromArgb(0, 0, 0);
            p[1] = System.Drawing.Color.FromArgb(255, 0, 0);
            p[2] = System.Drawing.Color.FromArgb(255, 255, 0);
            p[3] = System.Drawing.Color.FromArgb(0, 255, 0);
            p[4] = System.Drawing.Color.FromArgb(0, 255, 255);
            p[5] = System.Drawing.Color.FromArgb(0, 0, 255);
            p[6] = System.Drawing.Color.FromArgb(255, 0, 255);
            p[7] = System.Drawing.Color.FromArgb(255, 255, 255);
            p[8] = System.Drawing.Color.FromArgb(128, 128, 128);
            p[9] = System.Drawing.Color.FromArgb(192, 192, 192);
            double[] values = { 1.0, 0.8, 0.6, 0.5, 0.3 };
            for (int i = 10; i < 250; i++)
            {
                double hue = (i - 10) / 10 * 15.0;
                int variant = (i - 10) % 10;
                double v = values[variant / 2];
                double s = variant % 2 == 0 ? 1.0 : 0.5;
                p[i] = FromHsv(hue, s, v);
            }
            for (int i = 250; i < 256; i++)
            {
                int g = (int)Math.Round(51 + (i - 250) * (255 - 51) / 5.0);
                p[i] = System.Drawing.Color.FromArgb(g, g, g);
            }
            return p;
        }

        private static System.Drawing.Color FromHsv(double i_hue, double i_sat, double i_value)
        {
            double c = i_value * i_sat;
            double x = c * (1 - Math.Abs(i_hue / 60 % 2 - 1));
            double m = i_value - c;
            double r, g, b;
            if (i_hue < 60) { r = c; g = x; b = 0; }
            else if (i_hue < 120) { r = x; g = c; b = 0; }
            else if (i_hue < 180) { r = 0; g = c; b = x; }
            else if (i_hue < 240) { r = 0; g = x; b = c; }
            else if (i_hue < 300) { r = x; g = 0; b = c; }
            else { r = c; g = 0; b = x; }
            return System.Drawing.Color.FromArgb((int)Math.Round((r + m) * 255), (int)Math.Round((g + m) * 255), (int)Math.Round((b + m) * 255));
        }
    }
}
