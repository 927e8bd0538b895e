// Stand-in for Teigha.DatabaseServices.ProxyResurrectionCompletedEventHandler (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public delegate void ProxyResurrectionCompletedEventHandler(object sender, ProxyResurrectionCompletedEventArgs e);
}
