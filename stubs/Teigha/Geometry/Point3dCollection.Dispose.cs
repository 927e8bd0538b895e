// Stand-in for Teigha.Geometry.Point3dCollection (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public sealed partial class Point3dCollection : System.IDisposable
  {
    public Point3d[] ToArray()
    {
      var result = new Point3d[Count];
      CopyTo(result, 0);
      return result;
    }

    public void Dispose() { }
  }
}
