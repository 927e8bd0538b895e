// Stand-in for Teigha.DatabaseServices.PdfReference (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class PdfReference : Entity
  {
  }
}
