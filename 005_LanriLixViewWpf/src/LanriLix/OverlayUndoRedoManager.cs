/*
 * Keeps undo and redo stacks of OverlayAction for the overlay editor. Callers push the undo action
 * returned by OverlayActionHelper. Undo and Redo move each action's linked counterpart to the
 * other stack and raise an event for the listener that applies the edit.
 */
using HmGeometry;
using System;
using System.Collections.Generic;

namespace LanriLix
{
	public class OverlayUndoRedoManager
	{
		private Stack<OverlayAction> undoStack;
		private Stack<OverlayAction> redoStack;

		public delegate void RedoActionEventHandler(OverlayAction action);
		public event RedoActionEventHandler UndoAction;

		public delegate void UndoActionEventHandler(OverlayAction action);
		public event UndoActionEventHandler RedoAction;

		public OverlayUndoRedoManager()
		{
			undoStack = new Stack<OverlayAction>();
			redoStack = new Stack<OverlayAction>();
		}

		/// <summary>
		/// Null items are ignored. A new action clears the redo stack, so an edit made after an
		/// undo discards the undone actions.
		/// </summary>
		public void AddUndo(OverlayAction item)
		{
			if (item == null)
			{
				return;
			}

			if (undoStack == null)
			{
				undoStack = new Stack<OverlayAction>();
			}

			undoStack.Push(item);
			redoStack?.Clear();
		}

		public void Undo()
		{
			if (undoStack?.Count > 0)
			{
				OverlayAction action = undoStack.Pop();
				action.RedoAction.UndoAction = action;

				if (redoStack == null)
				{
					redoStack = new Stack<OverlayAction>();
				}

				redoStack.Push(action.RedoAction);

				this.UndoAction?.Invoke(action);
				Console.WriteLine("Undo: " + action.ToString());
			}
			else
			{
				Console.WriteLine("Nothing to undo.");
			}
		}

		public void Redo()
		{
			if (redoStack.Count > 0)
			{
				OverlayAction action = redoStack.Pop();
				action.UndoAction.RedoAction = action;
				undoStack.Push(action.UndoAction);
				this.RedoAction?.Invoke(action);
			}
		}
	}
}
