// Stand-in for LanlaZa.ApplicationServices.Document (the CAD host's API); not the real product.
using System;
using System.Text;
using LanlaZa.EditorInput;
using Teigha.DatabaseServices;

namespace LanlaZa.ApplicationServices
{
  /// <summary>An open drawing: its database, its editor (command line) and the input waiting on its command line.</summary>
  public partial class Document
  {
    readonly StringBuilder m_input = new StringBuilder();

    internal Document(Database database, string name)
    {
      Database = database;
      Name = name;
      Editor = new Editor(this);
    }

    public Database Database { get; }

    public string Name { get; }

    public Editor Editor { get; }

    public int LockCount { get; internal set; }

    public DocumentLock LockDocument() => new DocumentLock(this);

    /// <summary>
    /// Types a string on the command line: each word ended by a space or a new line is run as a command
    /// (a leading '_' or '.' is dropped); what is not ended yet waits on the command line.
    /// </summary>
    public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
    {
      if (activate) LanlaZa.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument = this;
      foreach (char c in command)
      {
        if (c != ' ' && c != '\n' && c != '\r') { m_input.Append(c); continue; }
        string word = m_input.ToString().TrimStart('_', '.', '\'');
        m_input.Clear();
        if (word.Length == 0) continue;
        if (echoCommand) Editor.WriteMessage("Command: " + word + Environment.NewLine);
        if (!LanlaZa.Internal.Utils.RunCommand(word)) Editor.WriteMessage("Unknown command \"" + word.ToUpperInvariant() + "\"." + Environment.NewLine);
      }
    }

    internal void CancelInput() => m_input.Clear();
  }
}
