// Stand-in for Teigha.GraphicsSystem.LayoutHelperDevice (ODA Teigha .NET API), its model and underlying device; not the real product.
namespace Teigha.GraphicsSystem
{
  public partial class LayoutHelperDevice
  {
    Model m_model;

    public Device UnderlyingDevice => Underlying;

    /// <summary>The graphics cache of the layout's views.</summary>
    public Model Model => m_model ?? (m_model = new Model(this));
  }
}
