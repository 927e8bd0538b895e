// Stand-in for Teigha.Runtime.AdvancedSupportFlags (ODA Teigha .NET API); not the real product. Only the members used.
namespace Teigha.Runtime
{
  public enum AdvancedSupportFlags
  {
  }
}
