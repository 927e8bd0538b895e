// Stand-in for Teigha.DatabaseServices.DatabaseIOEventArgs (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class DatabaseIOEventArgs { internal DatabaseIOEventArgs(string p0) { } }
}
