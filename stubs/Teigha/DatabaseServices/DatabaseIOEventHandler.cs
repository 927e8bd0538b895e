// Stand-in for Teigha.DatabaseServices.DatabaseIOEventHandler (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public delegate void DatabaseIOEventHandler(object sender, DatabaseIOEventArgs e);
}
