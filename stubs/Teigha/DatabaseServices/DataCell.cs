// Stand-in for Teigha.DatabaseServices.DataCell (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class DataCell
  {
  }
}
