// Stand-in for Teigha.BoundaryRepresentation.ErrorStatus (ODA Teigha .NET API); not the real product. Only the members used.
namespace Teigha.BoundaryRepresentation
{
  public enum ErrorStatus
  {
    InvalidInput,
  }
}
