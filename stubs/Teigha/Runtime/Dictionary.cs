// Stand-in for Teigha.Runtime.Dictionary (ODA Teigha .NET API); not the real product.
using System.Collections.Generic;

namespace Teigha.Runtime
{
  /// <summary>Named properties of a module or device: the names it knows, with their values.</summary>
  public partial class Dictionary : RXObject
  {
    readonly Dictionary<string, RxVariant> m_values = new Dictionary<string, RxVariant>();

    internal Dictionary(params string[] names)
    {
      foreach (string name in names) m_values[name] = null;
    }

    public bool Contains(string key) => m_values.ContainsKey(key);

    /// <summary>Sets a known property; the value is ignored for a name the owner does not have.</summary>
    public void AtPut(string key, RxVariant value)
    {
      if (m_values.ContainsKey(key)) m_values[key] = value;
    }
  }
}
