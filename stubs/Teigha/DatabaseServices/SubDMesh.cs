// Stand-in for Teigha.DatabaseServices.SubDMesh (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class SubDMesh : Entity
  {
  }
}
