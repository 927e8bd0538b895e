namespace LanriLix.Util
{
    /// <summary>해치 관련 도우미 (DravoTo가 using static으로 가져온다)</summary>
    public static class HatchUtil
    {
    }
}
