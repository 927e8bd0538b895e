// Stand-in for Teigha.DatabaseServices.GetGripPointsFlags (ODA Teigha .NET API); not the real product. Only the members used.
namespace Teigha.DatabaseServices
{
  /// <summary>
  /// This stub defines no flags, unlike the engine's enum.
  /// </summary>
  public enum GetGripPointsFlags
  {
  }
}
