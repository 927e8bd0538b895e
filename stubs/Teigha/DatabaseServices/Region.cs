// Stand-in for Teigha.DatabaseServices.Region (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Region : Entity
  {
  }
}
