// Stand-in for Teigha.GraphicsSystem.Model (ODA Teigha .NET API); not the real product.
namespace Teigha.GraphicsSystem
{
  /// <summary>The cache of vectorized database graphics. The stand-in keeps no cache: invalidating it counts a regeneration and invalidates the device.</summary>
  public partial class Model : Teigha.Runtime.RXObject
  {
    readonly Device m_device;

    internal Model(Device device)
    {
      m_device = device;
    }

    /// <summary>How many times the cache was invalidated (regenerations).</summary>
    public int InvalidationCount { get; private set; }

    public void Invalidate(InvalidationHint hint)
    {
      InvalidationCount++;
      m_device.Invalidate();
    }
  }
}
