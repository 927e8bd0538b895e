// Stand-in for Teigha.DatabaseServices.ResultBuffer (ODA Teigha .NET API); not the real product.
using System.Collections;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
  public sealed partial class ResultBuffer : Teigha.Runtime.DisposableWrapper, IEnumerable<TypedValue>
  {
    readonly List<TypedValue> m_values = new List<TypedValue>();

    public ResultBuffer() { }

    public ResultBuffer(params TypedValue[] values) { m_values.AddRange(values); }

    public void Add(TypedValue value) => m_values.Add(value);

    public TypedValue[] AsArray() => m_values.ToArray();

    public ResultBufferEnumerator GetEnumerator() => new ResultBufferEnumerator(m_values);

    IEnumerator<TypedValue> IEnumerable<TypedValue>.GetEnumerator() => GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    public override string ToString() => "(" + string.Join(",", m_values) + ")";

    internal ResultBuffer(System.IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }
  }
}
