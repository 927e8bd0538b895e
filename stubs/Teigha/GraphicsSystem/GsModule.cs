// Stand-in for Teigha.GraphicsSystem.GsModule (ODA Teigha .NET API); not the real product.
namespace Teigha.GraphicsSystem
{
  /// <summary>A graphics module (WinBitmap.txv, WinOpenGL.txv …): makes bitmap devices.</summary>
  public partial class GsModule : Teigha.Runtime.RXObject
  {
    internal GsModule(string name) { Name = name; }

    public string Name { get; }

    public Device CreateBitmapDevice() => new Device();

    public Device CreateDevice() => new Device();
  }
// Stand-in for Teigha.GraphicsSystem.GsModule (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsSystem
{
    public unsafe partial class GsModule : Teigha.Runtime.RXObject {
        public void FireGsToBeUnloaded(Teigha.GraphicsSystem.ModuleEventArgs p0) { throw new System.NotImplementedException(); }
        public void FireViewToBeDestroyed(Teigha.GraphicsSystem.ViewEventArgs p0) { throw new System.NotImplementedException(); }
        public void FireViewWasCreated(Teigha.GraphicsSystem.ViewEventArgs p0) { throw new System.NotImplementedException(); }
    }
}
