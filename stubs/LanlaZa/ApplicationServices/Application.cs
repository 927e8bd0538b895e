// Stand-in for LanlaZa.ApplicationServices.Application (the CAD host's API); not the real product.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LanlaZa.Runtime;

namespace LanlaZa.ApplicationServices
{
  /// <summary>The host application: its core (system variables, documents), its main window, help and the plug-ins it loads.</summary>
  public static partial class Application
  {
    static readonly List<IExtensionApplication> s_extensions = new List<IExtensionApplication>();

    public static DocumentCollection DocumentManager => Core.Application.DocumentManager;

    public static object GetSystemVariable(string name) => Core.Application.GetSystemVariable(name);

    public static void SetSystemVariable(string name, object value) => Core.Application.SetSystemVariable(name, value);

    public static LanlaZa.Windows.Window MainWindow { get; } = new LanlaZa.Windows.Window();

    /// <summary>Opens a help file at a topic: the stand-in has no help viewer and tells it on the command line.</summary>
    public static void InvokeHelp(string helpFile, string topic)
    {
      string line = "Help: " + helpFile + (string.IsNullOrEmpty(topic) ? "" : " (" + topic + ")") + Environment.NewLine;
      if (DocumentManager.MdiActiveDocument != null) DocumentManager.MdiActiveDocument.Editor.WriteMessage(line);
      else Console.Write(line);
    }

    /// <summary>
    /// Loads a plug-in as the host does: every public class of the assembly that implements IExtensionApplication is
    /// created and initialized, and registers its commands there (Internal.Utils.AddCommand).
    /// </summary>
    public static IExtensionApplication[] LoadExtension(string assemblyPath)
    {
      Assembly assembly = Assembly.LoadFrom(assemblyPath);
      var loaded = new List<IExtensionApplication>();
      foreach (Type type in assembly.GetExportedTypes().Where(t => typeof(IExtensionApplication).IsAssignableFrom(t) && !t.IsAbstract))
      {
        var extension = (IExtensionApplication)Activator.CreateInstance(type);
        extension.Initialize();
        loaded.Add(extension);
      }
      s_extensions.AddRange(loaded);
      return loaded.ToArray();
    }
  }
}
