// Stand-in for Teigha.Runtime.Overrule (ODA Teigha .NET API); not the real product.
using System.Collections.Generic;

namespace Teigha.Runtime
{
  /// <summary>Overrules registered per run-time class; <see cref="Overruling"/> turns their use on.</summary>
  public abstract partial class Overrule : RXObject
  {
    static readonly Dictionary<RXClass, List<Overrule>> s_overrules = new Dictionary<RXClass, List<Overrule>>();

    public static bool Overruling { get; set; }

    public static void RemoveOverrule(RXClass targetClass, Overrule overrule)
    {
      if (s_overrules.TryGetValue(targetClass, out List<Overrule> list)) list.Remove(overrule);
    }
  }
}
