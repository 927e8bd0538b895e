// Stand-in for LanlaZa.Internal.Utils (the CAD host's API); not the real product.
using System;
using System.Collections.Generic;
using LanlaZa.ApplicationServices;
using LanlaZa.Runtime;

namespace LanlaZa.Internal
{
  /// <summary>The host's command registry and its input events.</summary>
  public static partial class Utils
  {
    static readonly Dictionary<string, CommandCallback> s_commands = new Dictionary<string, CommandCallback>(StringComparer.OrdinalIgnoreCase);

    public static void AddCommand(string cmdGroupName, string cmdGlobalName, string cmdLocalName, CommandFlags cmdFlags, CommandCallback func)
    {
      s_commands[cmdGlobalName] = func;
      if (!string.IsNullOrEmpty(cmdLocalName)) s_commands[cmdLocalName] = func;
    }

    public static bool IsCommandDefined(string cmdName) => s_commands.ContainsKey(cmdName);

    internal static bool RunCommand(string cmdName)
    {
      if (!s_commands.TryGetValue(cmdName, out CommandCallback callback)) return false;
      callback();
      return true;
    }

    /// <summary>
    /// Input events for the active document: "^C" cancels (drops the waiting input and the pick-first selection),
    /// any other string is typed on its command line.
    /// </summary>
    public static void SendInputEvents(string[] events)
    {
      Document doc = Application.DocumentManager.MdiActiveDocument;
      if (doc == null) return;
      foreach (string ev in events)
      {
        if (ev == "^C")
        {
          doc.CancelInput();
          doc.Editor.ClearImpliedSelection();
        }
        else doc.SendStringToExecute(ev, false, false, false);
      }
    }
  }
}
