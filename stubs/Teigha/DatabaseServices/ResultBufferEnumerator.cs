// Stand-in for Teigha.DatabaseServices.ResultBufferEnumerator (ODA Teigha .NET API); not the real product.
using System.Collections;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
  /// <summary>Walks the values of a result buffer.</summary>
  public sealed partial class ResultBufferEnumerator : IEnumerator<TypedValue>
  {
    readonly IList<TypedValue> m_values;
    int m_index = -1;

    internal ResultBufferEnumerator(IList<TypedValue> values) { m_values = values; }

    public TypedValue Current => m_values[m_index];

    object IEnumerator.Current => Current;

    public bool MoveNext() => ++m_index < m_values.Count;

    public void Reset() => m_index = -1;

    public void Dispose() { }
  }
}
