// Stand-in for Teigha.DatabaseServices.Dimension (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  /// <summary>The base of the dimensions (DIMENSION): the text override ("" = measurement, "&lt;&gt;" stands for it).</summary>
  public abstract partial class Dimension : Entity
  {
    public string DimensionText { get; set; } = "";
  }
}
