// Stand-in for Teigha.DatabaseServices.Handle (ODA Teigha .NET API); not the real product.
using System;
using System.Globalization;

namespace Teigha.DatabaseServices
{
  public partial struct Handle
  {
    public Handle(long value) { Value = value; }

    public long Value { get; }

    public override bool Equals(object obj) => obj is Handle h && h.Value == Value;

    public override int GetHashCode() => Value.GetHashCode();

    /// <summary>Hexadecimal, upper case, no leading zeros.</summary>
    public override string ToString() => Value.ToString("X", CultureInfo.InvariantCulture);

    internal unsafe Handle(OdDbHandle* handle) : this(*(long*)handle) { }

    internal long m_Value => Value;
  }
}
