// Stand-in for Teigha.DatabaseServices.DBDictionary (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class DBDictionary
  {
    public ObjectId this[string key] => GetAt(key);
  }
}
