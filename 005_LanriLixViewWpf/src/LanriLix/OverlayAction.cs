/*
 * Builds paired undo and redo actions for editing the grip points of an overlay line identified by
 * a key. Each Make method returns the undo action, whose RedoAction holds the forward edit.
 * OverlayUndoRedoManager fills in the reverse link when it undoes. Parameters is untyped: insert
 * and remove actions carry lists of (index, grip point), and move actions carry lists of (index,
 * vector).
 */
using HmGeometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanriLix
{
	public class OverlayAction
	{
		public OverlayActionTypes OverlayActionType { get; set; }
		public string TargetLineKey { get; set; }

		public object Parameters { get; set; }


		/// <summary>
		/// Each action links to its inverse. The helper sets only RedoAction on the actions it
		/// returns, and the manager sets UndoAction on the redo side during Undo.
		/// </summary>
		public OverlayAction UndoAction { get; set; }

		public OverlayAction RedoAction { get; set; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public class OverlayActionAttribute : System.Attribute
	{

	}

	public class OverlayActionHelper
	{
		/// <summary>
		/// The redo removes the given points. The undo reinserts a reversed copy, so the caller's
		/// list keeps its order and the points are replayed in the opposite order from their
		/// removal.
		/// </summary>
		public static OverlayAction MakeRemoveAction(string targetLineKey, List<Tuple<int, GraphicsInterface.OverlayGripPoint>> removePoints)
		{
			OverlayAction redoAction = new OverlayAction();
			redoAction.OverlayActionType = OverlayActionTypes.RemovePoints;
			redoAction.TargetLineKey = targetLineKey;
			redoAction.Parameters = removePoints;

			List<Tuple<int, GraphicsInterface.OverlayGripPoint>> invertedRemovePoints = new List<Tuple<int, GraphicsInterface.OverlayGripPoint>>();
			invertedRemovePoints.AddRange(removePoints);
			invertedRemovePoints.Reverse();

			OverlayAction undoAction = new OverlayAction()
			{
				OverlayActionType = OverlayActionTypes.InsertPoints,
				TargetLineKey = targetLineKey,
				Parameters = invertedRemovePoints,
				RedoAction = redoAction,
			};

			return undoAction;
		}

		/// <summary>
		/// Mirror of MakeRemoveAction: the redo inserts the points, and the undo removes them from
		/// a reversed copy.
		/// </summary>
		public static OverlayAction MakeInsertAction(string targetLineKey, List<Tuple<int, GraphicsInterface.OverlayGripPoint>> insertPoints)
		{
			OverlayAction redoAction = new OverlayAction();
			redoAction.OverlayActionType = OverlayActionTypes.InsertPoints;
			redoAction.TargetLineKey = targetLineKey;
			redoAction.Parameters = insertPoints;

			List<Tuple<int, GraphicsInterface.OverlayGripPoint>> invertedInsertPoints = new List<Tuple<int, GraphicsInterface.OverlayGripPoint>>();
			invertedInsertPoints.AddRange(insertPoints);
			invertedInsertPoints.Reverse();

			OverlayAction undoAction = new OverlayAction()
			{
				OverlayActionType = OverlayActionTypes.RemovePoints,
				TargetLineKey = targetLineKey,
				Parameters = invertedInsertPoints,
				RedoAction = redoAction,
			};

			return undoAction;
		}

		/// <summary>
		/// Collects every grip point that has OriginalPointforMove set and clears that marker, so a
		/// second call for the same move returns null. All moved points share one vector taken from
		/// the first marked point. For example, a point at (0,0,0) moved to (3,4,0) gives (3,4,0)
		/// for redo and (-3,-4,0) for undo.
		/// </summary>
		public static OverlayAction MakeMoveAction(string targetLineKey, List<GraphicsInterface.OverlayGripPoint> gripPoints)
		{
			HmVector3D movedVector = null;
			List<int> movedPointIndicies = new List<int>();

			for (int i = 0; i < gripPoints.Count; i++)
			{
				if (gripPoints[i].OriginalPointforMove != null)
				{
					movedPointIndicies.Add(i);

					if (movedVector == null)
					{
						movedVector = new HmVector3D(gripPoints[i].OriginalPointforMove, gripPoints[i].Point);
					}

					gripPoints[i].OriginalPointforMove = null;
				}
			}

			// No moved points
			if (movedPointIndicies.Count == 0)
			{
				return null;
			}

			List<Tuple<int, HmVector3D>> moveVectorList = new List<Tuple<int, HmVector3D>>();
			List<Tuple<int, HmVector3D>> invertedMoveVectorList = new List<Tuple<int, HmVector3D>>();

			foreach (int index in movedPointIndicies)
			{
				moveVectorList.Add(new Tuple<int, HmVector3D>(index, movedVector));
				invertedMoveVectorList.Add(new Tuple<int, HmVector3D>(index, -movedVector));
			}

			OverlayAction redoAction = new OverlayAction();
			redoAction.OverlayActionType = OverlayActionTypes.MoveGripPoints;
			redoAction.TargetLineKey = targetLineKey;
			redoAction.Parameters = moveVectorList;

			OverlayAction undoAction = new OverlayAction()
			{
				OverlayActionType = OverlayActionTypes.MoveGripPoints,
				TargetLineKey = targetLineKey,
				Parameters = invertedMoveVectorList,
				RedoAction = redoAction,
			};

			return undoAction;
		}

		public static void ExecuteAction(OverlayUndoRedoManager manager, OverlayAction action)
		{

		}


		public static void DoAction(OverlayAction action, bool isFromManager, params Object[] prameters)
		{
			if (action.OverlayActionType == OverlayActionTypes.MoveGripPoints) 
			{

			}
			else if(action.OverlayActionType == OverlayActionTypes.InsertPoints) 
			{ 
			
			}
			else if (action.OverlayActionType == OverlayActionTypes.RemovePoints) 
			{ 
			
			}
		}
	}
}
