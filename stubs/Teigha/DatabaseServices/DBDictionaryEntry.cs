// Stand-in for Teigha.DatabaseServices.DBDictionaryEntry (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial struct DBDictionaryEntry
  {
    public DBDictionaryEntry(string key, ObjectId value)
    {
      Key = key;
      Value = value;
    }

    public string Key { get; }

    public ObjectId Value { get; }
  }
}
