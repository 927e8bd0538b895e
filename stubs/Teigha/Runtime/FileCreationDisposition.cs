// Stand-in for Teigha.Runtime.FileCreationDisposition (ODA Teigha .NET API); not the real product. Only the members used.
namespace Teigha.Runtime
{
  public enum FileCreationDisposition
  {
    CreateAlways,
    OpenExisting,
  }
}
