// Stand-in for Teigha.Runtime.Overrule (ODA Teigha .NET API); not the real product.
using System.Collections.Generic;

namespace Teigha.Runtime
{
  /// <summary>Overrules registered per run-time class; <see cref="Overruling"/> turns their use on.</summary>
  public abstract partial class Overrule : RXObject
  {
    static readonly Dictionary<RXClass, List<Overrule>> s_overrules = new Dictionary<RXClass, List<Overrule>>();

    public static bool Overruling { get; set; }

    public static void AddOverrule(RXClass targetClass, Overrule overrule, bool addAtLast)
    {
      if (!s_overrules.TryGetValue(targetClass, out List<Overrule> list)) s_overrules[targetClass] = list = new List<Overrule>();
      if (list.Contains(overrule)) return;
      if (addAtLast) list.Add(overrule);
      else list.Insert(0, overrule);
    }

    public static void RemoveOverrule(RXClass targetClass, Overrule overrule)
    {
      if (s_overrules.TryGetValue(targetClass, out List<Overrule> list)) list.Remove(overrule);
    }

    public static bool HasOverrule(RXObject overruledSubject, RXClass overrideClass) =>
      s_overrules.TryGetValue(GetClass(overruledSubject.GetType()), out List<Overrule> list) && list.Exists(o => overrideClass.Type.IsInstanceOfType(o));
  }
}
