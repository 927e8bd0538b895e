// Stand-in for Teigha.DatabaseServices.IdMappingEventHandler (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public delegate void IdMappingEventHandler(object sender, IdMappingEventArgs e);
}
