// Stand-in for Teigha.Runtime.Exception (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Runtime
{
    public unsafe partial class Exception : System.Exception {
        public Teigha.Runtime.ErrorStatus ErrorStatus { get; set; }
        internal Exception(Teigha.Runtime.ErrorStatus p0) { }
    }
}
