// Stand-in for Teigha.DatabaseServices.MLeaderStyle (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class MLeaderStyle : DBObject
  {
  }
}
