// Stand-in for Teigha.DatabaseServices.DgnReference (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class DgnReference : Entity
  {
  }
}
