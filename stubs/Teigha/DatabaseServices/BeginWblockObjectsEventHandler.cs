// Stand-in for Teigha.DatabaseServices.BeginWblockObjectsEventHandler (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public delegate void BeginWblockObjectsEventHandler(object sender, BeginWblockObjectsEventArgs e);
}
