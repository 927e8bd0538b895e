// Stand-in for Teigha.Export_Import.SearchableTextType (ODA Teigha .NET API); not the real product.
namespace Teigha.Export_Import
{
  /// <summary>
  /// No members here, though the library's enum names its kinds; a value can only come from a cast.
  /// </summary>
  public enum SearchableTextType
  {
  }
}
