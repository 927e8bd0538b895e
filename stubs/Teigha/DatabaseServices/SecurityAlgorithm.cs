// Stand-in for Teigha.DatabaseServices.SecurityAlgorithm (ODA Teigha .NET API); not the real product. Only the members used.
namespace Teigha.DatabaseServices
{
  public enum SecurityAlgorithm
  {
    RC4,
  }
}
