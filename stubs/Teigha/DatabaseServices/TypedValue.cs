// Stand-in for Teigha.DatabaseServices.TypedValue (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial struct TypedValue
  {
    public TypedValue(int typeCode, object value)
    {
      TypeCode = (short)typeCode;
      Value = value;
    }

    public short TypeCode { get; }

    public object Value { get; }

    public override bool Equals(object obj) => obj is TypedValue t && t.TypeCode == TypeCode && Equals(t.Value, Value);

    public override int GetHashCode() => TypeCode ^ (Value?.GetHashCode() ?? 0);

    public override string ToString() => "(" + TypeCode + "," + Value + ")";
  }
}
