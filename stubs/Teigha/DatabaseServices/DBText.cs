// Stand-in for Teigha.DatabaseServices.DBText (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  /// <summary>Single-line text (TEXT), its string as a plain property.</summary>
  public partial class DBText : Entity
  {
    public DBText() { }

    public string TextString { get; set; } = "";
  }
}
