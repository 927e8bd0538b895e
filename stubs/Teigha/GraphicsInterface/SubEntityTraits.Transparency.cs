// Stand-in for Teigha.GraphicsInterface.SubEntityTraits (ODA Teigha .NET API), transparency; not the real product.
namespace Teigha.GraphicsInterface
{
  public partial class SubEntityTraits
  {
    public Teigha.Colors.Transparency Transparency { get; set; }
  }
}
