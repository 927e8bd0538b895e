/*
 * Lets the user edit an ordered chain of grip points drawn over a Teigha view. The editor's mouse
 * events and the view panel's key events drive selection, dragging, insertion, deletion and line
 * splitting, and SubViewportDraw paints the connecting segments, the grip squares and the
 * selection rectangle. All handlers share drawingGeometry, the grips' statuses and the rectangle
 * corners: mouse down marks a grip or starts a rectangle, moves drag the grip or stretch the
 * rectangle, and mouse up settles statuses through ChangeStatus. Grip hit tests read each grip's
 * Bound, which SubViewportDraw sets, so they follow the last draw. Edits are pushed to an
 * OverlayUndoRedoManager whose undo and redo both go through one handler, and listeners learn of
 * changes through the events.
 */
using LanriLix.GraphicsInterface.UI;
using HmGeometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Teigha.Colors;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using LanriLix.GraphicsInterface;
using Teigha.DatabaseServices;
using Teigha.GraphicsSystem;
using Airhack;

namespace LanriLix.GraphicsInterface
{
	using Key = System.Windows.Input.Key;
	public class UserDefinedGripDrawingControl : DrawableImp
	{
		private LayoutHelperDevice layoutHelperDevice;
		private HmEditor editor;
		private OverlayUndoRedoManager undoRedoManager;
		/// <summary>
		/// Grip pressed on mouse down and moved by Editor_GetMovePoint; null while nothing is held,
		/// and ChangeStatus sets it back to null.
		/// </summary>
		private OverlayGripPoint selectedOnMouse;

		/// <summary>
		/// Smoothed curve built by UpdateSpline; it stays null until that method first runs.
		/// </summary>
		private HmPolyline2D spline;
		public event GripPointsCheckConnectionEventHandler GripPointsCheckConnection;
		public event GripPointsModifiedEventHandler GripPointsModified;
		public event GripPointsDividedEventHandler GripPointsDivided;
		public event OtherSelectionCheckEventHandler OtherSelection;
		public event RemoveSelectLineEventHandler RemoveSelectLine; 
		/// <summary>
		/// Ordered grips of the edited line; list position is vertex order, and undo actions name
		/// grips by their index in this list.
		/// </summary>
		protected List<OverlayGripPoint> drawingGeometry = new List<OverlayGripPoint>();
		/// <summary>
		/// Rubber-band corners: the start is set by a press on empty space, the end by later moves,
		/// and both are cleared on mouse up and on double-click.
		/// </summary>
		HmPoint3D selectRectStartPoint;
		HmPoint3D selectRectEndPoint;
		public UserDefinedGripControlSettings Settings { get; set; }
		protected internal UserDefinedGripDrawingControl(LayoutHelperDevice layoutHelperDevice, Teigha.DatabaseServices.Database database, HmEditor editor, UserDefinedGripControlSettings settings = null)
		{
			this.layoutHelperDevice = layoutHelperDevice;

			// A null settings argument becomes default settings, so Settings is not null after
			// construction.
			if(settings == null)
			{
				settings = new UserDefinedGripControlSettings();
			}
			this.Settings = settings;

			// Each handler is removed before it is added so it is attached once; RemoveMouseEvents
			// detaches these mouse and key handlers again.
			editor.GetMovePoint -= Editor_GetMovePoint;
			editor.GetMouseDownPoint -= Editor_GetMouseDownPoint;
			editor.GetMouseUpPoint -= Editor_GetMouseUpPoint;
			editor.GetMouseDoubleClick -= Editor_GetMouseDoubleClick;

			editor.GetMovePoint += Editor_GetMovePoint;
			editor.GetMouseDownPoint += Editor_GetMouseDownPoint;
			editor.GetMouseUpPoint += Editor_GetMouseUpPoint;
			editor.GetMouseDoubleClick += Editor_GetMouseDoubleClick;

			editor.GetViewPanel().KeyDown -= UserDefinedGripDrawingControl_KeyDown;
			editor.GetViewPanel().KeyDown += UserDefinedGripDrawingControl_KeyDown;

			editor.GetViewPanel().PreviewKeyDown -= UserDefinedGripDrawingControl_PreviewKeyDown;
			editor.GetViewPanel().PreviewKeyDown += UserDefinedGripDrawingControl_PreviewKeyDown;

			editor.GetViewPanel().KeyUp -= UserDefinedGripDrawingControl_KeyUp;
			editor.GetViewPanel().KeyUp += UserDefinedGripDrawingControl_KeyUp;

			this.editor = editor;

			// Undo and redo both reach handlers that apply the recorded action to drawingGeometry.
			undoRedoManager = new OverlayUndoRedoManager();
			undoRedoManager.UndoAction -= UndoRedoManager_UndoAction;
			undoRedoManager.UndoAction += UndoRedoManager_UndoAction;

			undoRedoManager.RedoAction -= UndoRedoManager_RedoAction;
			undoRedoManager.RedoAction += UndoRedoManager_RedoAction;
		}

		/// <summary>
		/// Applies a recorded action to drawingGeometry by its type, then rebuilds the spline and
		/// raises GripPointsModified; parameters of another type leave the list untouched. It does
		/// not redraw the view.
		/// </summary>
		private void UndoRedoManager_UndoAction(OverlayAction action)
		{
			if (action.OverlayActionType == OverlayActionTypes.InsertPoints)
			{
				// Each pair puts its grip at its index with its status reset to None; an index at
				// or past the end appends instead and leaves the grip's status as it was.
				var intPointPairs = action.Parameters as List<Tuple<int, OverlayGripPoint>>;

				if (intPointPairs != null)
                {
					foreach (var t in intPointPairs)
					{
						if (t.Item1 < drawingGeometry.Count)
						{
							t.Item2.Status = OverlayGripPointStattus.None;
							drawingGeometry.Insert(t.Item1, t.Item2);
						}
						else
						{
							drawingGeometry.Add(t.Item2);
						}
					}

					UpdateSpline();
					GripPointsModified?.Invoke();
				}
			}
			else if (action.OverlayActionType == OverlayActionTypes.RemovePoints)
			{
				// Indices are removed in list order, so each applies to the list as already
				// shortened; a descending list, as DeleteSelections builds, keeps the lower
				// indices valid.
				var intPointPairs = action.Parameters as List<Tuple<int, OverlayGripPoint>>;

				if (intPointPairs != null)
				{
					foreach (var p in intPointPairs)
					{
						drawingGeometry.RemoveAt(p.Item1);
					}

					UpdateSpline();
					GripPointsModified?.Invoke();
				}
			}
			else if (action.OverlayActionType == OverlayActionTypes.MoveGripPoints)
			{
				// Each pair adds its vector to the grip at that index, moving it by that offset.
				var intPointPairs = action.Parameters as List<Tuple<int, HmVector3D>>;

				if (intPointPairs != null)
				{
					foreach (var p in intPointPairs)
					{
						drawingGeometry[p.Item1].Point += p.Item2;
					}

					UpdateSpline();
					GripPointsModified?.Invoke();
				}
			}
		}
		private void UndoRedoManager_RedoAction(OverlayAction action)
		{
			// the redo action carries the forward change in the same form an undo action carries its inverse
			UndoRedoManager_UndoAction(action);
		}
		/// <summary>
		/// Delete removes the Selected grips, or offers to drop the whole line, through
		/// DeleteSelections, then redraws.
		/// </summary>
		private void UserDefinedGripDrawingControl_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Delete)
			{
				DeleteSelections();
				layoutHelperDevice.Update();
			}
		}
		private void UserDefinedGripDrawingControl_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Escape sets every status to None, Selected included, whereas ChangeStatus leaves
			// Selected grips as they are.
			if(e.Key == Key.Escape)
			{
				ChangeNoneStatus();
				layoutHelperDevice.Update();
			}
			else if(e.Key == Key.Home)
			{
				// Home extends the line backward: the new grip lies 5 units, for a unit-length
				// direction, past the first grip on the side away from the second, e.g. grips at
				// (0,0,0) and (10,0,0) give (-5,0,0). It copies the first grip's other properties,
				// and the insert at index 0 is recorded for undo.
				if (drawingGeometry.Count < 2)
					return;

				HmPoint3D newP = GetPointByLength(drawingGeometry[0].Point.Clone(), drawingGeometry[1].Point , -5 );
				var newPoint = drawingGeometry[0].Clone();
				newPoint.Point = newP;
				drawingGeometry.Insert(0, newPoint);
				undoRedoManager.AddUndo(OverlayActionHelper.MakeInsertAction("", new List<Tuple<int, OverlayGripPoint>> { new Tuple<int, OverlayGripPoint>(0, newPoint) }));
				layoutHelperDevice.Update();
				GripPointsModified?.Invoke();
			}
			else if (e.Key == Key.End)
			{
				if (drawingGeometry.Count < 2)
					return;

				// End places a grip the same way beyond the last grip, away from the one before
				// it, and takes its other properties from a copy of the first grip.
				HmPoint3D newP = GetPointByLength(drawingGeometry.Last().Point.Clone(), drawingGeometry[drawingGeometry.Count - 2].Point, -5);
				var newPoint = drawingGeometry[0].Clone();
				newPoint.Point = newP;
				drawingGeometry.Add(newPoint);
				layoutHelperDevice.Update();
				GripPointsModified?.Invoke();
			}
		}
		/// <summary>
		/// Reads the live keyboard state, so Ctrl+Z undoes and Ctrl+Y redoes only while the left
		/// Ctrl key is held.
		/// </summary>
		private void UserDefinedGripDrawingControl_KeyDown(object sender, KeyEventArgs e)
		{
			if (Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.Z))
			{
				undoRedoManager.Undo();
			}
			else if (Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.Y))
			{
				undoRedoManager.Redo();
			}
		}
		private void UpdateSpline()
		{
			// Chaikin's corner cutting of the grip points (three rounds); the end points stay
			Func<HmPoint2D, HmPoint2D, double, HmPoint2D> at = (a, b, t) => new HmPoint2D(a.X + (b.X - a.X) * t, a.Y + (b.Y - a.Y) * t);
			// The smoothing works on the grips' ToPoint2D positions.
			List<HmPoint2D> points = drawingGeometry.Select(p => p.Point.ToPoint2D).ToList();
			// Each round turns n points into 2n: the first point, two points per segment at a
			// quarter and three quarters along it (segment (0,0)-(4,0) gives (1,0) and (3,0)), and
			// the last point; 3 grips give 6, 12, then 24 points. With two or fewer grips no round
			// runs and the spline is the grips themselves.
			for (int round = 0; round < 3 && points.Count > 2; round++)
			{
				List<HmPoint2D> cut = new List<HmPoint2D> { points[0] };
				for (int i = 0; i < points.Count - 1; i++)
				{
					cut.Add(at(points[i], points[i + 1], 0.25));
					cut.Add(at(points[i], points[i + 1], 0.75));
				}
				cut.Add(points[points.Count - 1]);
				points = cut;
			}
			spline = new HmPolyline2D();
			points.ForEach(spline.AddVertex);
		}
		/// <summary>
		/// Stores the caller's list itself, so later in-place inserts and removals show up in it; a
		/// line split replaces drawingGeometry with a new list from GetRange, after which the
		/// caller's list no longer follows the edits.
		/// </summary>
		public void SetGrips(List<OverlayGripPoint> input)
		{
			drawingGeometry = input;
		}

		/// <summary>
		/// Detaches the mouse and key handlers attached in the constructor; the undo manager's
		/// handlers stay attached.
		/// </summary>
		public void RemoveMouseEvents()
		{
			editor.GetMovePoint -= Editor_GetMovePoint;
			editor.GetMouseDownPoint -= Editor_GetMouseDownPoint;
			editor.GetMouseUpPoint -= Editor_GetMouseUpPoint;
			editor.GetMouseDoubleClick -= Editor_GetMouseDoubleClick;

			editor.GetViewPanel().KeyDown -= UserDefinedGripDrawingControl_KeyDown;
			editor.GetViewPanel().KeyUp -= UserDefinedGripDrawingControl_KeyUp;
			editor.GetViewPanel().PreviewKeyDown -= UserDefinedGripDrawingControl_PreviewKeyDown;

			
		}
		/// <summary>
		/// A double click on a grip offers to delete it; elsewhere it offers to insert a point or,
		/// with IsDivideLine, also to split the line, and if CheckClickAll finds nothing the point
		/// goes to OtherSelection. A grip not yet drawn has a null Bound, so the Include test is
		/// false and it is never hit.
		/// </summary>
		protected virtual void Editor_GetMouseDoubleClick(HmPoint3D i_point)
        {
			selectRectStartPoint = null;
			selectRectEndPoint = null;
			if (drawingGeometry.Count == 0)
                return;

			var checkPoint = drawingGeometry.Where(x => x.Bound?.Include(i_point.ToPoint2D) > 0).ToList();
            if(checkPoint.Count == 0)
			{
				// A result above -1 is used as the list position of the new grip, so the clicked
				// point goes in before the grip now at that index.
				var pointIndex = OverlayGripPoint.CheckClickAll(drawingGeometry, i_point);

                if (pointIndex > -1)
                {
					var view01 = layoutHelperDevice.ViewAt(0);

                    if (Settings.IsDivideLine)
                    {
						var result = MessageBox.Show("점을 추가하거나(Yes) 라인분리를(No) 하시겠습니까??", "YesOrNo", System.Windows.MessageBoxButton.YesNoCancel);

						if (result == MessageBoxResult.Yes)
						{
							// The new grip copies the grip at index 1 for its other properties and
							// takes the clicked position.
							OverlayGripPoint newData = drawingGeometry[1].Clone();
							newData.Point = i_point;
							drawingGeometry.Insert(pointIndex, newData);

							layoutHelperDevice.Update();
							var action = OverlayActionHelper.MakeInsertAction("", new List<Tuple<int, OverlayGripPoint>> { new Tuple<int, OverlayGripPoint>(pointIndex, newData) });
							undoRedoManager.AddUndo(action);

							GripPointsModified?.Invoke();
						}
						else if (result == MessageBoxResult.No)
						{
							// Split: with 5 grips and pointIndex 2, GripPointsDivided receives the
							// positions of [new, p2, p3, p4] and this control keeps [p0, p1, new],
							// so the clicked point ends this line and starts the other.
							OverlayGripPoint newData = new OverlayGripPoint(view01, i_point, 4, 0.5, true, true);
							var newPoints = drawingGeometry.GetRange(pointIndex, drawingGeometry.Count - pointIndex);
							newPoints.Insert(0, newData);
							GripPointsDivided?.Invoke(newPoints.Select(x => x.Point).ToList());

							drawingGeometry = drawingGeometry.GetRange(0, pointIndex);
							drawingGeometry.Add(newData);

							layoutHelperDevice.Update();
							GripPointsModified?.Invoke();
						}
					}
                    else
                    {
						var result = MessageBox.Show("점을 추가하시겠습니까??", "YesOrNo", System.Windows.MessageBoxButton.YesNo);
						if (result == MessageBoxResult.Yes)
						{
							OverlayGripPoint newData = drawingGeometry[1].Clone();
							newData.Point = i_point;
							drawingGeometry.Insert(pointIndex, newData);

							layoutHelperDevice.Update();
							var action = OverlayActionHelper.MakeInsertAction("", new List<Tuple<int, OverlayGripPoint>> { new Tuple<int, OverlayGripPoint>(pointIndex, newData) });
							undoRedoManager.AddUndo(action);

							GripPointsModified?.Invoke();
						}
					}
				}
				else
				{
					// Neither a grip nor a position from CheckClickAll was hit, so the click is
					// handed to listeners.
					OtherSelection?.Invoke(i_point);
				}
				

			}
			else
            {
				// Deletion needs at least 3 grips, so the line keeps at least 2 afterward.
				if(drawingGeometry.Count < 3)
                {
					MessageBox.Show("점 개수가 두개 이상일때만 삭제할 수 있습니다.");
					return;
				}

				// Only the first grip hit is considered, and one with IsMovable false is not
				// deleted.
				if(checkPoint[0].IsMovable == false)
                {
					MessageBox.Show("고정점은 삭제할 수 없습니다.");
					return;
				}

				var result = MessageBox.Show("삭제하시겠습니까?", "YesOrNo", System.Windows.MessageBoxButton.YesNo);
				if (result == MessageBoxResult.Yes)
				{
					
					// The index is recorded with the grip so the remove action can name its
					// position.
					int removeIndex = drawingGeometry.IndexOf(checkPoint[0]);
					drawingGeometry.RemoveAt(removeIndex);
					undoRedoManager.AddUndo(OverlayActionHelper.MakeRemoveAction("", new List<Tuple<int, OverlayGripPoint>> { new Tuple<int, OverlayGripPoint>(removeIndex, checkPoint[0]) }));
					layoutHelperDevice.Update();

					GripPointsModified?.Invoke();
				}

			}


		}
		/// <summary>
		/// With IsMultiSelect, grips inside the rubber band become Selected before the rectangle is
		/// cleared; ChangeStatus then settles the press statuses and the view redraws.
		/// </summary>
		private void Editor_GetMouseUpPoint(HmPoint3D i_point)
		{
			if(Settings.IsMultiSelect)
            {
				SelectGrips();
			}
            

            selectRectStartPoint = null;
			selectRectEndPoint = null;

			if (drawingGeometry.Count == 0)
				return;

			ChangeStatus();
			layoutHelperDevice.Update();
		}

        /// <summary>
        /// Marks selectable grips whose Bound passes Include against the rectangle as Selected;
        /// other grips keep their status, so repeated rectangles add to the selection.
        /// </summary>
        private void SelectGrips()
        {
            if (selectRectStartPoint != null && selectRectEndPoint != null)
            {
				HmBounds2D bound = new HmBounds2D(selectRectStartPoint.ToPoint2D, selectRectEndPoint.ToPoint2D);

				var ids = drawingGeometry.Where(x => x.Bound?.Include(bound) > 0).Where(x => x.IsSelectable).ToList();

				foreach(var id in ids)
                {
					id.Status = OverlayGripPointStattus.Selected;
				}
            }
        }

        /// <summary>
        /// A press on a selectable grip holds it for dragging: if any grip under the cursor is
        /// already Selected, the first one hit becomes SelectedMouseDown, otherwise MouseDown. A
        /// press elsewhere first settles earlier statuses through ChangeStatus and starts a rubber
        /// band at the point.
        /// </summary>
        private void Editor_GetMouseDownPoint(HmPoint3D i_point)
        {
			if (drawingGeometry.Count == 0)
				return;

			var checkPoint = drawingGeometry.Where(x => x.Bound?.Include(i_point.ToPoint2D) > 0).Where(x => x.IsSelectable).ToList();
			
			if(checkPoint.Count > 0)
            {
				if(checkPoint.Where(x=>x.Status == OverlayGripPointStattus.Selected).ToList().Count > 0){
					checkPoint[0].Status = OverlayGripPointStattus.SelectedMouseDown;
					selectedOnMouse = checkPoint[0];
				}
				else
                {
					checkPoint[0].Status = OverlayGripPointStattus.MouseDown;
					selectedOnMouse = checkPoint[0];
				}
            }
			else
            {
				ChangeStatus();
				selectRectStartPoint = i_point;
            }
			layoutHelperDevice.Update();
		}
		/// <summary>
		/// With no grip held, a move stretches the rubber band only after a press on empty space.
		/// While a grip is held, the offset from its current position to the cursor is added to
		/// every Selected grip and the held grip jumps to the cursor: held at (10,10), cursor at
		/// (12,13), each Selected grip moves by (2,3). The held grip is MouseDown or
		/// SelectedMouseDown, not Selected, so it is not shifted twice.
		/// </summary>
		private void Editor_GetMovePoint(HmPoint3D i_point)
		{
			if (drawingGeometry.Count == 0)
				return;

			if (selectedOnMouse == null)
			{
				if (selectRectStartPoint != null)
                {
					selectRectEndPoint = i_point;
                }
				
			}
			else
			{
				HmPoint3D refPoint = i_point - selectedOnMouse.Point;
				var selected = drawingGeometry.Where(x => x.Status == OverlayGripPointStattus.Selected).ToList();
				foreach (var s in selected)
				{
					// OriginalPointforMove is set only while null, so it keeps the position from
					// before the first move step.
					if (s.OriginalPointforMove == null)
					{
						s.OriginalPointforMove = s.Point.Clone();
					}
					s.Point = s.Point + refPoint;
				}

				if (selectedOnMouse.OriginalPointforMove == null)
				{
					selectedOnMouse.OriginalPointforMove = selectedOnMouse.Point.Clone();
				}
				selectedOnMouse.Point = i_point;
			}
			layoutHelperDevice.Update();
		}
		/// <summary>
		/// Settles statuses after a press: SelectedMouseDown returns to Selected, any other status
		/// except Selected becomes None, and Selected grips stay. Any such change, even a click
		/// without movement, records a move action and raises GripPointsModified, and the held grip
		/// is released.
		/// </summary>
		private void ChangeStatus()
		{
			bool isConnectionOk = false;
			bool isChanged = false;

			for (int i = 0; i < drawingGeometry.Count; i++)
			{
				bool isFirstOrLast = i == 0 || i == drawingGeometry.Count - 1;

				OverlayGripPoint point = drawingGeometry[i];
				if (point.Status != OverlayGripPointStattus.Selected)
				{
					if (point.Status == OverlayGripPointStattus.SelectedMouseDown)
					{
						point.Status = OverlayGripPointStattus.Selected;
						isChanged = true;
						continue;
					}

					if (point.Status != OverlayGripPointStattus.None)
					{
						isChanged = true;

						// A first or last grip leaving a plain press state asks listeners to
						// recheck the line's connection; SelectedMouseDown grips skip this through
						// the continue above.
						if (isFirstOrLast)
                        {
							isConnectionOk = true;
                        }
					}

					point.Status = OverlayGripPointStattus.None;
				}
			}
			selectedOnMouse = null;

			if(isChanged)
            {
				// MakeMoveAction may return null, in which case nothing is pushed but
				// GripPointsModified still fires.
				var action = OverlayActionHelper.MakeMoveAction(null, drawingGeometry);

                if (action != null)
                {
					undoRedoManager.AddUndo(action);
				}
				GripPointsModified?.Invoke();

			}

			if(isConnectionOk)
            {
				GripPointsCheckConnection?.Invoke();
			}

		}
		private void ChangeNoneStatus()
		{
			foreach (OverlayGripPoint point in drawingGeometry)
			{
						point.Status = OverlayGripPointStattus.None;
			}
		}
		/// <summary>
		/// When at most one grip would remain, the user is asked to delete the whole line and
		/// RemoveSelectLine is raised on Yes: 6 grips with 5 Selected go this way, while with 4
		/// Selected two remain and the points are deleted.
		/// </summary>
		private void DeleteSelections()
		{
			var selected = drawingGeometry.Where(x => x.Status == OverlayGripPointStattus.Selected).ToList();
			if (selected.Count > 0)
            {
                if (drawingGeometry.Count - selected.Count <= 1)
                {
					var result = MessageBox.Show($"라인을 삭제하시겠습니까?", "YesOrNo", System.Windows.MessageBoxButton.YesNo);
					if (result == MessageBoxResult.Yes )
					{
						RemoveSelectLine?.Invoke();
						return;
					}

				}
                else
                {
					var result = MessageBox.Show($"점 {selected.Count}개를 삭제하시겠습니까?", "YesOrNo", System.Windows.MessageBoxButton.YesNo);

					if (result == MessageBoxResult.Yes)
					{
						List<Tuple<int, OverlayGripPoint>> intPointPairs = new List<Tuple<int, OverlayGripPoint>>();
						// Walking from the end keeps the lower indices valid after each RemoveAt,
						// and the pairs are stored in that descending order.
						for (int i = drawingGeometry.Count - 1; i >= 0; i--)
						{
							if (drawingGeometry[i].Status == OverlayGripPointStattus.Selected)
							{
								intPointPairs.Add(new Tuple<int, OverlayGripPoint>(i, drawingGeometry[i]));
								drawingGeometry.RemoveAt(i);
							}
						}
						var action = OverlayActionHelper.MakeRemoveAction("", intPointPairs);

						undoRedoManager.AddUndo(action);
						UpdateSpline();

						GripPointsModified?.Invoke();
					}
				}
            }

		}
		/// <summary>
		/// The view rectangle in world coordinates comes from the panel's eye-space corner (0,0)
		/// and its actual width and height; segments whose bounding box gives 0 from Include
		/// against it are not drawn.
		/// </summary>
		protected override void SubViewportDraw(ViewportDraw i_viewportDraw)
		{
			if (drawingGeometry.Count > 0)
			{

				var leftDown = Aux.EyeToWorld(layoutHelperDevice, 0, 0, true);
				var rightUp = Aux.EyeToWorld(layoutHelperDevice, editor.GetViewPanel().ActualWidth, editor.GetViewPanel().ActualHeight, true);

				HmPoint2D cameraBoundLeftDown = new HmPoint2D(leftDown.X, leftDown.Y);
				HmPoint2D cameraBoundRightUp = new HmPoint2D(rightUp.X, rightUp.Y);

				HmBounds2D cameraBound = new HmBounds2D(cameraBoundLeftDown, cameraBoundRightUp);

				if (drawingGeometry.Count > 1 && Settings.IsDrawLine)
				{
					i_viewportDraw.SubEntityTraits.Color = Settings.DrawLineColorIndex;
					
					for (int i = 0; i < drawingGeometry.Count - 1; i++)
					{
						HmBounds2D lineBound = new HmBounds2D(drawingGeometry[i].Point.ToPoint2D, drawingGeometry[i + 1].Point.ToPoint2D);

						if (lineBound.Include(cameraBound) == 0)
							continue;

						Point3d start = new Point3d(drawingGeometry[i].Point.X, drawingGeometry[i].Point.Y, drawingGeometry[i].Point.Z);
						Point3d end = new Point3d(drawingGeometry[i + 1].Point.X, drawingGeometry[i + 1].Point.Y, drawingGeometry[i + 1].Point.Z);

						i_viewportDraw.Geometry.WorldLine(start, end);
					}
				}

				// Each grip is a filled square 10 eye units wide, 5 each way from its projected
				// center, converted back to world space; the square is also stored as the grip's
				// Bound, which the mouse hit tests read, so hits follow the current zoom.
				foreach (OverlayGripPoint p in drawingGeometry)
				{
					double cameraSize = 5;

					var centerPoint = Aux.WorldToEye(layoutHelperDevice, p.Point.X, p.Point.Y, true);

					Teigha.Geometry.Point3d maxPoint = Aux.EyeToWorld(layoutHelperDevice, centerPoint.X + cameraSize, centerPoint.Y + cameraSize, false);
					Teigha.Geometry.Point3d minPoint2 = Aux.EyeToWorld(layoutHelperDevice, centerPoint.X - cameraSize, centerPoint.Y - cameraSize, false);

					p.SetBound(new HmBounds2D(new HmPoint2D(maxPoint.X, maxPoint.Y), new HmPoint2D(minPoint2.X, minPoint2.Y)));

					Point3d maxPoint2D = new Point3d(maxPoint.X, maxPoint.Y, 0);
					Point3d leftUp2D = new Point3d(maxPoint.X, minPoint2.Y, 0);
					Point3d rightDown2D = new Point3d(minPoint2.X, maxPoint.Y, 0);
					Point3d RightUp2D = new Point3d(minPoint2.X, minPoint2.Y, 0);

					// The four corners are added in an order that walks around the square's edges
					// rather than across it.
					Point3dCollection pc = new Point3dCollection();
					pc.Add(maxPoint2D);
					pc.Add(leftUp2D);
					pc.Add(RightUp2D);
					pc.Add(rightDown2D);

					i_viewportDraw.SubEntityTraits.FillType = FillType.FillAlways;
					// MouseDown, Selected and SelectedMouseDown grips share the selected color.
					if (p.Status == OverlayGripPointStattus.MouseDown || p.Status == OverlayGripPointStattus.Selected || p.Status == OverlayGripPointStattus.SelectedMouseDown)
					{
						i_viewportDraw.SubEntityTraits.Color = p.SelectedColorIndex;
					}
					else
					{
						i_viewportDraw.SubEntityTraits.Color = p.ColorIndex;
					}
					i_viewportDraw.Geometry.Polygon(pc);
				}

				// The rubber band is drawn only with IsMultiSelect and with its own transparency,
				// which is set to 255 again afterward.
				if (selectRectStartPoint != null && selectRectEndPoint != null && Settings.IsMultiSelect)
                {
					var boxPoints = GetMinMaxBoxPoints(selectRectStartPoint.ToPoint2D, selectRectEndPoint.ToPoint2D);
					Point3dCollection pc = new Point3dCollection();

					foreach(var p in boxPoints)
                    {
						pc.Add(new Point3d(p.X, p.Y, 0));
					}

					i_viewportDraw.SubEntityTraits.Transparency = new Transparency(150);
					i_viewportDraw.SubEntityTraits.Color = 200;

					i_viewportDraw.Geometry.Polygon(pc);

					i_viewportDraw.SubEntityTraits.Transparency = new Transparency(255);
				}
			}
		}
		/// <summary>
		/// Returns the grip positions in line order, unsmoothed.
		/// </summary>
		public List<HmPoint3D> GetChaikinsControlPoints()
		{
			return drawingGeometry.Select(x => x.Point).ToList();
		}
		/// <summary>
		/// Rebuilds the smoothed curve first, so the result also reflects edits that skip
		/// UpdateSpline, such as drags and the Home and End keys.
		/// </summary>
		public HmPolyline2D GetChaikinsSpline()
		{
			UpdateSpline();
			return spline;
		}

		/// <summary>
		/// Corners in the order min, (min.X, max.Y), max, (max.X, min.Y), which walks the
		/// rectangle's edges for any two opposite corners.
		/// </summary>
		public static List<HmPoint2D> GetMinMaxBoxPoints(HmPoint2D min , HmPoint2D max)
        {
			return new List<HmPoint2D> { min.Clone(), new HmPoint2D(min.X, max.Y), max.Clone(), new HmPoint2D(max.X, min.Y) };
        }

		/// <summary>
		/// Moves from startPoint along the Normal of the startPoint-to-targetPoint vector scaled by
		/// length; a negative length goes away from targetPoint. With isInXY and both X and Y
		/// nonzero, the direction is divided by its XY length so length becomes the XY distance:
		/// (0.48, 0.64, 0.6) becomes (0.6, 0.8, 0.75).
		/// </summary>
		public static HmPoint3D GetPointByLength(HmPoint3D startPoint, HmPoint3D targetPoint, double length , bool isInXY = false)
		{
			HmVector3D nightVec = new HmVector3D(startPoint, targetPoint).Normal;

			if (isInXY && nightVec.X != 0 && nightVec.Y != 0)
			{
				double lengthXY = new HmVector2D(nightVec.X, nightVec.Y).Length();
				nightVec /= lengthXY;
			}

			return startPoint + nightVec * length;
		}


        /// <summary>
        /// Signatures of the events above; GripPointsDivided receives the positions for the new
        /// line and OtherSelection the double-clicked point.
        /// </summary>
        public delegate void GripPointsCheckConnectionEventHandler();
		public delegate void GripPointsModifiedEventHandler();
		public delegate void GripPointsDividedEventHandler(List<HmPoint3D> dividedPoints);
		public delegate void OtherSelectionCheckEventHandler(HmPoint3D point);
		public delegate void RemoveSelectLineEventHandler();

    }
}
