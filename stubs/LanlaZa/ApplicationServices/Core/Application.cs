// Stand-in for LanlaZa.ApplicationServices.Core.Application (the CAD host's API); not the real product.
using System;
using System.Collections.Generic;

namespace LanlaZa.ApplicationServices.Core
{
  /// <summary>The host's core: its system variables and its documents.</summary>
  public static partial class Application
  {
    static readonly Dictionary<string, object> s_sysVars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
    {
      { "PROGRAM", "LanlaZa" }, { "UITHEME", 11 },
    };

    public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

    /// <summary>The value of a system variable, or null for one that is not set.</summary>
    public static object GetSystemVariable(string name) => s_sysVars.TryGetValue(name, out object value) ? value : null;

    public static void SetSystemVariable(string name, object value) => s_sysVars[name] = value;
  }
}
