// Stand-in for Teigha.UserIO.Editor (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.UserIO
{
    public unsafe partial class Editor {
        public static Teigha.UserIO.Editor Current { get; set; }
        public void WriteMessage(string p0) { throw new System.NotImplementedException(); }
    }
}
