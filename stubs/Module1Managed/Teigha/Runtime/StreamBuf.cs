// Stand-in for Teigha.Runtime.StreamBuf (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Runtime
{
    public unsafe partial class StreamBuf { public uint ShareMode { get; set; } }
}
