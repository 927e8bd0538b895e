// Stand-in for Teigha.DatabaseServices.BeginInsertEventHandler (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public delegate void BeginInsertEventHandler(object sender, BeginInsertEventArgs e);
}
