// Stand-in for Teigha.Colors.Transparency (ODA Teigha .NET API); not the real product.
namespace Teigha.Colors
{
  /// <summary>Transparency by layer, by block, or by an alpha value (0 clear .. 255 opaque).</summary>
  public unsafe partial struct Transparency
  {
    readonly TransparencyMethod m_method;

    public Transparency(byte alpha)
    {
      m_method = TransparencyMethod.ByAlpha;
      Alpha = alpha;
    }

    public Transparency(TransparencyMethod method)
    {
      m_method = method;
      Alpha = 255;
    }

    public byte Alpha { get; }

    public bool IsByAlpha => m_method == TransparencyMethod.ByAlpha;
    public bool IsByBlock => m_method == TransparencyMethod.ByBlock;
    public bool IsByLayer => m_method == TransparencyMethod.ByLayer;

    internal Transparency(OdCmTransparency* p0) : this((byte)255) { }
  }
}
