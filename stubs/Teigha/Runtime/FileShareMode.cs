// Stand-in for Teigha.Runtime.FileShareMode (ODA Teigha .NET API); not the real product. Only the members used.
namespace Teigha.Runtime
{
  public enum FileShareMode
  {
    DenyNo,
  }
}
