// Stand-in for Teigha.DatabaseServices.OpenMode (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public enum OpenMode
  {
    ForRead = 0,
    ForWrite = 1,
    ForNotify = 2,
  }
}
