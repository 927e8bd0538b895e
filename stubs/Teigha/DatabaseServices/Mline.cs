// Stand-in for Teigha.DatabaseServices.Mline (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Mline : Entity
  {
  }
}
