// Stand-in for Teigha.DatabaseServices.MLeader (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class MLeader : Entity
  {
  }
}
