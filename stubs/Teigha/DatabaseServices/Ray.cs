// Stand-in for Teigha.DatabaseServices.Ray (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Ray : Curve
  {
  }
}
