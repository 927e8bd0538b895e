// Stand-in for Teigha.DatabaseServices.IdPair (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial struct IdPair
  {
    public IdPair(ObjectId key, ObjectId value, bool isCloned)
    {
      Key = key;
      Value = value;
      IsCloned = isCloned;
    }

    public ObjectId Key { get; }
    public ObjectId Value { get; }
    public bool IsCloned { get; }
  }
}
