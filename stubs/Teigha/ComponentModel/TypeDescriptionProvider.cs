// Stand-in for Teigha.ComponentModel.TypeDescriptionProvider<T> (ODA Teigha .NET API); not the real product.
namespace Teigha.ComponentModel
{
  /// <summary>Describes T to property grids as the default reflection-based provider does.</summary>
  public partial class TypeDescriptionProvider<T> : System.ComponentModel.TypeDescriptionProvider
  {
  }
}
