// Stand-in for Teigha.DatabaseServices.Viewport (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Viewport : Entity
  {
  }
}
