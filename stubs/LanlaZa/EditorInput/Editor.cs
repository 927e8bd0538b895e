// Stand-in for LanlaZa.EditorInput.Editor (the CAD host's API); not the real product.
using System;
using System.Collections.Generic;
using System.Linq;
using LanlaZa.ApplicationServices;
using Teigha.DatabaseServices;

namespace LanlaZa.EditorInput
{
  /// <summary>
  /// The command line of a document. Messages go to the console. Selection prompts are answered from the implied
  /// (pick-first) selection the caller set, else from the current space's entities that match the filter.
  /// </summary>
  public sealed partial class Editor
  {
    ObjectId[] m_implied = new ObjectId[0];

    internal Editor(Document document) { Document = document; }

    public Document Document { get; }

    public void WriteMessage(string message) => Console.Write(message);

    public void WriteMessage(string message, params object[] parameter) => Console.Write(string.Format(message, parameter));

    public void SetImpliedSelection(ObjectId[] selectedObjects) => m_implied = selectedObjects ?? new ObjectId[0];

    internal void ClearImpliedSelection() => m_implied = new ObjectId[0];

    public PromptSelectionResult SelectImplied() => Result(m_implied);

    public PromptSelectionResult GetSelection() => GetSelection(new PromptSelectionOptions(), null);

    public PromptSelectionResult GetSelection(SelectionFilter filter) => GetSelection(new PromptSelectionOptions(), filter);

    public PromptSelectionResult GetSelection(PromptSelectionOptions options, SelectionFilter filter)
    {
      if (!string.IsNullOrEmpty(options.MessageForAdding)) WriteMessage(options.MessageForAdding + Environment.NewLine);
      IEnumerable<ObjectId> candidates = m_implied.Length > 0 ? m_implied : CurrentSpace();
      ObjectId[] ids = candidates.Where(id => filter == null || filter.Matches(id)).ToArray();
      if (options.SingleOnly && ids.Length > 1) ids = new[] { ids[0] };
      return Result(ids);
    }

    public PromptSelectionResult SelectAll(SelectionFilter filter) => Result(CurrentSpace().Where(id => filter == null || filter.Matches(id)).ToArray());

    /// <summary>Picks an object, also one nested in a block (an attribute): the first of the implied selection.</summary>
    public PromptNestedEntityResult GetNestedEntity(string message)
    {
      WriteMessage(message + Environment.NewLine);
      return m_implied.Length == 0 ? new PromptNestedEntityResult(PromptStatus.Cancel, ObjectId.Null) : new PromptNestedEntityResult(PromptStatus.OK, m_implied[0]);
    }

    IEnumerable<ObjectId> CurrentSpace()
    {
      Database db = Document.Database;
      using (Transaction tr = db.TransactionManager.StartTransaction())
      {
        var space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead);
        ObjectId[] ids = space.Cast<ObjectId>().ToArray();
        tr.Commit();
        return ids;
      }
    }

    static PromptSelectionResult Result(ObjectId[] ids) =>
      new PromptSelectionResult(ids.Length == 0 ? PromptStatus.Error : PromptStatus.OK, ids.Length == 0 ? null : new SelectionSet(ids));
  }
}
