// Stand-in for Teigha.DatabaseServices.Xrecord (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  /// <summary>An object holding arbitrary typed values.</summary>
  public partial class Xrecord : DBObject
  {
    public ResultBuffer Data { get; set; }
  }
}
