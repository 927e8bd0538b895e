// Stand-in for Teigha.DatabaseServices.Field (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class Field : Teigha.DatabaseServices.DBObject { internal Field(System.IntPtr p0, bool p1) { } }
}
