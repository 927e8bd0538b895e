// Stand-in for Teigha.Geometry.IntegerCollection (ODA Teigha .NET API), a list of integers; not the real product.
namespace Teigha.Geometry
{
  public partial class IntegerCollection : System.Collections.ObjectModel.Collection<int>
  {
    public IntegerCollection() { }
  }
}
