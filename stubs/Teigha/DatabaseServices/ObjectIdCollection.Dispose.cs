// Stand-in for Teigha.DatabaseServices.ObjectIdCollection (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public sealed partial class ObjectIdCollection : System.IDisposable
  {
    public void Dispose() { }
  }
}
