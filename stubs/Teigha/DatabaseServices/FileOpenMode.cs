// Stand-in for Teigha.DatabaseServices.FileOpenMode (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public enum FileOpenMode
  {
    OpenForReadAndReadShare = 1,
    OpenForReadAndWriteNoShare = 2,
    OpenForReadAndAllShare = 3,
    OpenTryForReadShare = 4,
  }
}
