// Stand-in for Teigha.DatabaseServices.AttributeReference (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class AttributeReference : DBText
  {
  }
}
