// Stand-in for Autodesk.AutoCAD.DatabaseServices.TypedValue (Autodesk AutoCAD .NET API, as called by CalreNo); not the real product.
namespace Autodesk.AutoCAD.DatabaseServices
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
  }
}
