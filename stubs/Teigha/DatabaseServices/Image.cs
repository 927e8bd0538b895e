// Stand-in for Teigha.DatabaseServices.Image (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public abstract partial class Image : Entity
  {
  }
}
