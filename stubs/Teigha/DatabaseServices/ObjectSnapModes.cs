// Stand-in for Teigha.DatabaseServices.ObjectSnapModes (ODA Teigha .NET API); not the real product. Only the members used.
namespace Teigha.DatabaseServices
{
  public enum ObjectSnapModes
  {
  }
}
