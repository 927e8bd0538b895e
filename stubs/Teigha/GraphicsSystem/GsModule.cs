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
}
