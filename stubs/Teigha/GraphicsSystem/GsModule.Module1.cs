// Stand-in for Teigha.GraphicsSystem.GsModule (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsSystem
{
    public unsafe partial class GsModule : Teigha.Runtime.RXObject {
        public void FireGsToBeUnloaded(Teigha.GraphicsSystem.ModuleEventArgs p0) { throw new System.NotImplementedException(); }
        public void FireViewToBeDestroyed(Teigha.GraphicsSystem.ViewEventArgs p0) { throw new System.NotImplementedException(); }
        public void FireViewWasCreated(Teigha.GraphicsSystem.ViewEventArgs p0) { throw new System.NotImplementedException(); }
    }
}
