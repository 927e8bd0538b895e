// Stand-in for Teigha.DatabaseServices.ObjectEventHandler (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public delegate void ObjectEventHandler(object sender, ObjectEventArgs e);
}
