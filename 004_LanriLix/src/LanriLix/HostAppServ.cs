using Teigha.DatabaseServices;

namespace LanriLix
{
    /// <summary>응용 프로그램 서비스 (ODA 예제의 HostAppServ): Teigha의 기본 동작을 그대로 쓴다.</summary>
    public class HostAppServ : HostApplicationServices
    {
    }
}
