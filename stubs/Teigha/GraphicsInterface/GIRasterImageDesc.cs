// Stand-in for Teigha.GraphicsInterface.GIRasterImageDesc (ODA Teigha .NET API); not the real product.
namespace Teigha.GraphicsInterface
{
  /// <summary>The description of an image in memory: its pixel size.</summary>
  public partial class GIRasterImageDesc : Teigha.Runtime.RXObject
  {
    public GIRasterImageDesc(uint width, uint height) : base(NativeObjects.NewHandle(), false)
    {
      Width = width;
      Height = height;
      NativeObjects.Bind(UnmanagedObject, this);
    }

    public uint Width { get; }
    public uint Height { get; }
  }
}
