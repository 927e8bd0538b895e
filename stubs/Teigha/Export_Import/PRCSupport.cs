// Stand-in for Teigha.Export_Import.PRCSupport (ODA Teigha .NET API); not the real product.
namespace Teigha.Export_Import
{
  public enum PRCSupport
  {
    /// <summary>
    /// Only this member is defined here; the library's enum has further members.
    /// </summary>
    Disabled = 0,
  }
}
