namespace LanriLix.Entities
{
    /// <summary>이미지 틀 표시 설정 (Teigha ImageFrame과 같은 값)</summary>
    public enum HmFrameSetting
    {
        Image_frame_not_plotted_or_displayed = 0,
        Image_frame_plotted_and_displayed = 1,
        Image_frame_not_plotted_but_displayed = 2,
    }

    /// <summary>도면의 래스터 이미지 변수 (ACAD_IMAGE_VARS)</summary>
    public class HmRasterVariables : HmDBDictionaryEntry
    {
        public HmRasterVariables() : base("RasterVariables") { }

        public HmFrameSetting ImageFrame { get; set; } = HmFrameSetting.Image_frame_plotted_and_displayed;
    }
}
