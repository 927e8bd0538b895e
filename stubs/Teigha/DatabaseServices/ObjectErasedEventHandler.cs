// Stand-in for Teigha.DatabaseServices.ObjectErasedEventHandler (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public delegate void ObjectErasedEventHandler(object sender, ObjectErasedEventArgs e);
}
