// Stand-in for Teigha.DatabaseServices.SystemVariableChangedEventHandler (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public delegate void SystemVariableChangedEventHandler(object sender, SystemVariableChangedEventArgs e);
}
