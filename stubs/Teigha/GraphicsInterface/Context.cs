// Stand-in for Teigha.GraphicsInterface.Context (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class Context : Teigha.Runtime.RXObject {
        public Teigha.DatabaseServices.Database Database { get; set; }
        public bool IsPlotGeneration { get; set; }
        public OdGiContext* GetImpObj() { throw new System.NotImplementedException(); }
    }
}
