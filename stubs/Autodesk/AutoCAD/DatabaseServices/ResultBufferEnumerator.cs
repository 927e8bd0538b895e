// Stand-in for Autodesk.AutoCAD.DatabaseServices.ResultBufferEnumerator (Autodesk AutoCAD .NET API, as called by CalreNo); not the real product.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
  public sealed partial class ResultBufferEnumerator : IEnumerator
  {
    readonly List<TypedValue> m_values;
    int m_index = -1;

    internal ResultBufferEnumerator(List<TypedValue> values) { m_values = values; }

    public TypedValue Current => m_values[m_index];

    object IEnumerator.Current => Current;

    public bool MoveNext() => ++m_index < m_values.Count;

    public void Reset() => m_index = -1;
  }
}
