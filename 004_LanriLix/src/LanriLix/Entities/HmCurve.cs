namespace LanriLix.Entities
{
    /// <summary>곡선 객체(선, 호, 원, 타원, 폴리라인, 스플라인 …)의 기반 (해치 경계 등)</summary>
    public abstract class HmCurve : HmEntity
    {
    }
}
