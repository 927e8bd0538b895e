// Stand-in for Teigha.DatabaseServices.MLeader (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  /// <summary>A multileader (MULTILEADER) with multiline-text content; MText gives and takes a copy, as in Teigha.</summary>
  public partial class MLeader : Entity
  {
    MText m_mtext = new MText();

    public MText MText
    {
      get => (MText)m_mtext.Clone();
      set => m_mtext = (MText)value.Clone();
    }
  }
}
