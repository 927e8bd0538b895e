// Stand-in for Teigha.DatabaseServices.SystemVariableChangingEventHandler (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public delegate void SystemVariableChangingEventHandler(object sender, SystemVariableChangingEventArgs e);
}
