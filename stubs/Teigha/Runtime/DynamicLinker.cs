// Stand-in for Teigha.Runtime.DynamicLinker (ODA Teigha .NET API); not the real product.
using System;
using System.Collections.Generic;

namespace Teigha.Runtime
{
  /// <summary>
  /// Loads modules by name. The stand-in loads nothing: it records the module as loaded and hands back its stand-in
  /// object — a graphics module for *.txv, the plot style services for "PlotStyleServices", a plain module otherwise.
  /// </summary>
  public partial class DynamicLinker : RXObject
  {
    readonly Dictionary<string, RXObject> m_loaded = new Dictionary<string, RXObject>(StringComparer.OrdinalIgnoreCase);

    internal DynamicLinker() { }

    public bool IsAppBusy(string applicationName) => m_loaded.ContainsKey(applicationName);

    /// <summary>
    /// Flags are ignored; any unknown name yields a module, where Teigha fails to load it.
    /// </summary>
    public RXObject LoadApp(string applicationName, bool silent, bool demandLoad) => Load(applicationName);

    public RXObject LoadModule(string fileName, bool silent, bool demandLoad) => Load(fileName);

    RXObject Load(string name)
    {
      if (!m_loaded.TryGetValue(name, out RXObject module))
      {
        if (name.EndsWith(".txv", StringComparison.OrdinalIgnoreCase)) module = new Teigha.GraphicsSystem.GsModule(name);
        else if (name.Equals("PlotStyleServices", StringComparison.OrdinalIgnoreCase)) module = new Teigha.GraphicsSystem.PlotStyleServices();
        else module = new Module(name);
        m_loaded[name] = module;
      }
      return module;
    }

    public bool UnloadApp(string applicationName, bool silent) => m_loaded.Remove(applicationName);

    sealed class Module : RXObject
    {
      public Module(string name) { Name = name; }

      public string Name { get; }
    }
  }
}
