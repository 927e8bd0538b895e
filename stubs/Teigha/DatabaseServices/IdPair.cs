// Stand-in for Teigha.DatabaseServices.IdPair (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial struct IdPair
  {
  }
}
