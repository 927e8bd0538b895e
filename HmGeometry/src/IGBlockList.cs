namespace HmGeometry
{
    /// <summary>
    /// 이름으로 블록 기하를 찾아 주는 목록 (도면 문서가 구현)
    /// </summary>
    public interface IGBlockList
    {
        /// <summary>
        /// bClone defaults to false when callers omit it.
        /// </summary>
        HmGBlock Get_HmBlock(string blockName, bool bClone = false);
    }
}
