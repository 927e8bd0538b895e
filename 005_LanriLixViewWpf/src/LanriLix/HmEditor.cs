/*
 * Central editor state machine for a Teigha-based drawing view. Mouse, wheel and key input from
 * the view panel is routed first by MouseMode, then by CommandType, DrawingType or DrawCommand, to
 * overlay controls and legacy trackers; most are created lazily on the first click and ended and
 * nulled by the matching End method. Selected is the shared selection used by grips, erase,
 * editing controls and selection events, and DisableCommand is the common reset that unwinds the
 * active mode, clears the selection and returns to Quiescent. Command and RunCommand are the entry
 * points, dispatching by numeric range or by command name. The remaining methods are database
 * helpers that highlight road candidates, chain curves into a new polyline and measure distances
 * along polylines, each inside short transactions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace LanriLix {
    public partial class HmEditor {
        /// <summary>
        /// Delegate signatures for the public events declared further down. Where this class raises
        /// them, positions are world coordinates from Aux.EyeToWorld copied into HmGeometry points,
        /// so subscribers never receive Teigha point types. SelectionChanged is the exception and
        /// passes ObjectIdCollections.
        /// </summary>
        public delegate void BSplineControlPointsDragEndEventHandler(LanriLix.Entities.HmEntity entity);
        /// <summary>
        /// Receives two world points from RoadClickModeExecute: either the two entries of
        /// ClothoidClickedPoints, or the first stored entry and the point of a later click that hit
        /// nothing.
        /// </summary>
        public delegate void ClothoidSelectionEndEventHandler(HmGeometry.HmPoint3D i_firstPoint, HmGeometry.HmPoint3D i_secondPoint);
        public delegate bool CommandTextEventHandler(string txt, int mode);
        public delegate void CreatePEditMenuEventHandler(LanriLix.GripPointType gType);
        public delegate void GetClickPointEventHandler(LanriLix.MouseButton mouseButton, HmGeometry.HmPoint3D i_point);
        public delegate void GetMouseDoubleClickEventHandler(HmGeometry.HmPoint3D i_point);
        public delegate void GetSelectionEndEventHandler();
        public delegate bool HistoryTextDelegate<T>(string a);
        /// <summary>
        /// Shared by HistoryTextEvent, which KeyDownEvent raises with a cancel message on Escape,
        /// and by InputCommandEvent; the bool result is ignored at that call.
        /// </summary>
        public delegate bool HistoryTextEventHandler(string message);
        public delegate string InputCommandEventHandler();
        public delegate void InvalidatedEventHandler();
        public delegate void KeyEventHandler(char e);
        public delegate void MouseDownEventHandler(HmGeometry.HmPoint3D i_point);
        public delegate void MouseMoveEventHandler(HmGeometry.HmPoint3D i_point);
        public delegate void MouseUpEventHandler(HmGeometry.HmPoint3D i_point);
        /// <summary>
        /// In the Selected setter and in SetSelectionId, oldSelection is a fresh copy. In
        /// DisableCommand it is the live Selected collection, cleared as soon as the handler
        /// returns, so a handler that keeps the old set must copy it.
        /// </summary>
        public delegate void SelectionChangedEventHandler(Teigha.DatabaseServices.ObjectIdCollection oldSelection, Teigha.DatabaseServices.ObjectIdCollection newSelection);
        /// <summary>
        /// isShift is true when KeyDownEvent receives special code 2 while MouseMode is
        /// KeyInputText; the key and character are passed on unchanged.
        /// </summary>
        public delegate void TextBoxKeyDownEventHandler(LanriLix.Key key, char keyChar, bool isShift);
        public delegate void TextBoxMouseDownEventHandler(HmGeometry.HmPoint3D point);
        public delegate void ZoomEventHandler();
        /// <summary>
        /// Sub-step of the legacy draw commands. The MoveNextStep overloads set it from
        /// CommandProperties attributes, and DisableCommand resets it to 0.
        /// </summary>
        private int drawSubCommand;
        /// <summary>
        /// Legacy trackers used when DrawCommand is LINE, POLYLINE or CIRCLE. DrawModeExecute
        /// creates them on the first left click, and DrawEnd ends and nulls them.
        /// </summary>
        public CircleTracker CircleTracker;
        public LineTracker LineTracker;
        public PolylineTracker PolylineTracker;
        /// <summary>
        /// Entity types that CheckClothoidSelectionTypes accepts during road picking.
        /// RoadAlignmentMode and RoadAlignmentSelectionMode set it, and RoadAlignmentModeEnd clears
        /// it. While it is null, the ?. lookup yields null and no new pick is accepted.
        /// </summary>
        private List<ClothoidSelection> mustSelections;
        /// <summary>
        /// Snapshot of the HmEntity wrappers of the selection, taken in QuiescentModeExecute at the
        /// moment a grip drag starts.
        /// </summary>
        private List<LanriLix.Entities.HmEntity> olds;
        /// <summary>
        /// Set from the result of CheckClothoidSelectionTypes when a road pick keeps a Line. While
        /// it is true, a RoadClick click that hits nothing ends the selection using the first
        /// stored point. Any mouse down in another mode clears it.
        /// </summary>
        private bool isPossibleAnyClickFlag;
        /// <summary>
        /// MouseDownEvent sets this in Dolly mode and MouseUpEvent clears it. MouseMoveEvent pans
        /// only while it is true, so moving in Dolly mode with the button released does nothing.
        /// </summary>
        public bool IsDolly;
        internal bool _isAutoDrawCursor;
        internal bool _isAutoLayoutUpdate;
        /// <summary>
        /// Created in the constructor. DisableCommand nulls it when leaving Orbit, and
        /// MouseMoveEvent recreates it in Orbit mode if it is missing.
        /// </summary>
        public OrbitTracker OrbitTracker;
        /// <summary>
        /// One overlay control per interactive command. Each stays null while idle, is created on
        /// the first relevant click (ListControl in CheckingStart), and is finished and nulled by
        /// the matching CheckingEnd, DrawingEnd, EditingEnd or OverlayEnd call, so the next run of
        /// a command starts with a new control.
        /// </summary>
        public LanriLix.View.Wpf.Controls.CheckingControls.DistControl distControl { get; set; }
        public LanriLix.View.Wpf.Controls.CheckingControls.ListControl listControl { get; set; }
        public LanriLix.View.Wpf.Controls.DrawingControls.DrawingPolylineControl polylineControl { get; set; }
        public LanriLix.View.Wpf.Controls.DrawingControls.DrawingLineControl lineControl { get; set; }
        public LanriLix.View.Wpf.Controls.DrawingControls.DrawingCircleControl circleControl { get; set; }
        public LanriLix.View.Wpf.Controls.DrawingControls.DrawingEllipseControl ellipseControl { get; set; }
        public LanriLix.View.Wpf.Controls.DrawingControls.DrawingArcControl arcControl { get; set; }
        public LanriLix.View.Wpf.Controls.DrawingControls.DrawingRayControl rayControl { get; set; }
        public LanriLix.View.Wpf.Controls.DrawingControls.DrawingXlineControl xlineControl { get; set; }
        public LanriLix.View.Wpf.Controls.DrawingControls.DrawingAlignedDimensionControl alignDimControl { get; set; }
        public LanriLix.View.Wpf.Controls.DrawingControls.DrawingDimRadiusControl radiusDimControl { get; set; }
        public LanriLix.View.Wpf.Controls.DrawingControls.DrawingArcDimensionControl arcDimControl { get; set; }
        public LanriLix.View.Wpf.Controls.EditingControls.MoveControl moveControl { get; set; }
        public LanriLix.View.Wpf.Controls.EditingControls.CopyControl copyControl { get; set; }
        public LanriLix.View.Wpf.Controls.EditingControls.RotateControl rotateControl { get; set; }
        public LanriLix.View.Wpf.Controls.EditingControls.MirrorControl mirrorControl { get; set; }
        public LanriLix.View.Wpf.Controls.EditingControls.OffsetControl offsetControl { get; set; }
        public LanriLix.View.Wpf.Controls.EditingControls.TrimControl trimControl { get; set; }
        public LanriLix.View.Wpf.Controls.EditingControls.ExtendControl extendControl { get; set; }
        public LanriLix.View.Wpf.Controls.EditingControls.MJoinControl mjoinControl { get; set; }
        public LanriLix.View.Wpf.Controls.SystemControls.ImageClipboardControl imageClipboardControl { get; set; }
        public LanriLix.View.Wpf.Controls.ViewingControls.ZoomWindowControl zoomWindowControl { get; set; }

        /// <summary>
        /// Finishes the Dist or List control, if one exists, and nulls it. Every type, including
        /// unlisted ones, then resets the editor to Quiescent with CommandType Default.
        /// </summary>
        public void CheckingEnd(LanriLix.CommandTypes type) {
            switch (type) {
                case LanriLix.CommandTypes.Dist:
                    if (distControl != null) {
                        distControl.CheckingEnd();
                        distControl = null;
                    }
                    break;
                case LanriLix.CommandTypes.List:
                    if (listControl != null) {
                        listControl.CheckingEnd();
                        listControl = null;
                    }
                    break;
            }
            MouseMode = Modes.Quiescent;
            CommandType = LanriLix.CommandTypes.Default;
        }

        /// <summary>
        /// Dist starts from an empty selection, because it measures two free points in Selecting
        /// mode. List works on the current selection: with a selection it builds a ListControl and
        /// ends at once; without one it sets SelectingForCommand, so that a later Enter, Space or
        /// right click calls this method again.
        /// </summary>
        public void CheckingStart(LanriLix.CommandTypes commandType, params object[] param) {
            CommandType = commandType;
            switch (CommandType) {
                case LanriLix.CommandTypes.Dist:
                    // DisableCommand leaves MouseMode at Quiescent, so Selecting has to be set
                    // after it, not before.
                    DisableCommand();
                    MouseMode = Modes.Selecting;
                    break;

                case LanriLix.CommandTypes.List:
                    if (Selected.Count > 0) {
                        SelectingForCommand = false;
                        MouseMode = Modes.Quiescent;
                        if (listControl == null) {
                            // Selected is assigned by reference, so the control shares the
                            // editor's live collection rather than a snapshot.
                            listControl = new LanriLix.View.Wpf.Controls.CheckingControls.ListControl(viewPanel.Graphics.GetActiveView(), viewPanel.Document);
                            listControl.SelectedEntities = Selected;
                        }
                        // The control is passed to CheckingEnd straight away, which nulls it and
                        // returns to Quiescent, so List takes no further clicks.
                        CheckingEnd(CommandType);
                        MakeSelectionEndEvent();
                    }
                    else {
                        // With nothing selected, the user selects in Quiescent mode first.
                        // KeyDownEvent on Space or Enter, or a right click in
                        // QuiescentModeExecute, sees this flag and calls CheckingStart(List)
                        // again.
                        SelectingForCommand = true;
                        MouseMode = Modes.Quiescent;
                    }
                    break;
            }
        }

        /// <summary>
        /// Finishes the overlay control of the given DrawingType and nulls it, then resets
        /// MouseMode and DrawingType. CommandType is left untouched, which is why ZoomWindow and
        /// ExportClipboard are closed through OverlayEnd instead.
        /// </summary>
        public void DrawingEnd(DrawingTypes type) {
            switch (type) {
                // Each case checks the control for null first, so calling this for a drawing that
                // never received a click still resets the mode without error.
                case DrawingTypes.LINE:
                    if (lineControl != null) {
                        lineControl.OverlayEnd();
                        lineControl = null;
                    }
                    break;
                case DrawingTypes.POLYLINE:
                    if (polylineControl != null) {
                        polylineControl.OverlayEnd();
                        polylineControl = null;
                    }
                    break;
                case DrawingTypes.ELLIPSE:
                    if (ellipseControl != null) {
                        ellipseControl.OverlayEnd();
                        ellipseControl = null;
                    }
                    break;
                case DrawingTypes.ARC:
                    if (arcControl != null) {
                        arcControl.OverlayEnd();
                        arcControl = null;
                    }
                    break;
                case DrawingTypes.CIRCLE:
                    if (circleControl != null) {
                        circleControl.OverlayEnd();
                        circleControl = null;
                    }
                    break;
                case DrawingTypes.RAY:
                    if (rayControl != null) {
                        rayControl.OverlayEnd();
                        rayControl = null;
                    }
                    break;
                case DrawingTypes.XLINE:
                    if (xlineControl != null) {
                        xlineControl.OverlayEnd();
                        xlineControl = null;
                    }
                    break;
                case DrawingTypes.ALIGNEDDIM:
                    if (alignDimControl != null) {
                        alignDimControl.OverlayEnd();
                        alignDimControl = null;
                    }
                    break;
                case DrawingTypes.RADIUSDIM:
                    if (radiusDimControl != null) {
                        radiusDimControl.OverlayEnd();
                        radiusDimControl = null;
                    }
                    break;
                case DrawingTypes.ARCDIM:
                    if (arcDimControl != null) {
                        arcDimControl.OverlayEnd();
                        arcDimControl = null;
                    }
                    break;
            }
            MouseMode = Modes.Quiescent;
            DrawingType = DrawingTypes.NONE;
        }

        /// <summary>
        /// Closes the view overlays ZoomWindow and ExportClipboard. For any other type it only
        /// drops MouseMode to Quiescent.
        /// </summary>
        public void OverlayEnd(CommandTypes type) {
            switch (type) {
                case CommandTypes.ExportClipboard:
                    if (imageClipboardControl != null) {
                        imageClipboardControl.OverlayEnd();
                        imageClipboardControl = null;
                    }
                    break;
                case CommandTypes.ZoomWindow:
                    if (zoomWindowControl != null) {
                        zoomWindowControl.OverlayEnd();
                        zoomWindowControl = null;
                    }
                    break;
            }
            MouseMode = Modes.Quiescent;
            // CommandType is cleared only for these two types, so an editing or checking command
            // stored in CommandType is kept when another type is passed.
            if (type == CommandTypes.ZoomWindow || type == CommandTypes.ExportClipboard)
                CommandType = CommandTypes.Default;
        }

        /// <summary>
        /// Prepares one of the overlay-based drawing commands. It clears state, enters Draw mode
        /// and records the DrawingType that DrawModeExecute and MouseMoveEvent switch on; the
        /// control itself is created on the first left click. The result is true in every path.
        /// </summary>
        public bool DrawingCurve(CommandTypes i_command, params object[] i_params) {
            bool flag = true;
            // DisableCommand must run before MouseMode is set, because it ends any open drawing
            // and leaves MouseMode at Quiescent.
            DisableCommand();
            MouseMode = Modes.Draw;
            switch (i_command) {
                case CommandTypes.PLine:
                    // PLine goes through DrawingPolyline, which also moves the sub-command step to
                    // the polyline default.
                    DrawingPolyline();
                    break;
                case CommandTypes.Line:
                    DrawingType = LanriLix.DrawingTypes.LINE;
                    break;
                case CommandTypes.NewCircle:
                    DrawingType = LanriLix.DrawingTypes.CIRCLE;
                    break;
                case CommandTypes.Ellipse:
                    DrawingType = LanriLix.DrawingTypes.ELLIPSE;
                    break;
                case CommandTypes.Arc:
                    DrawingType = LanriLix.DrawingTypes.ARC;
                    break;
                case CommandTypes.Ray:
                    DrawingType = LanriLix.DrawingTypes.RAY;
                    break;
                case CommandTypes.Xline:
                    DrawingType = LanriLix.DrawingTypes.XLINE;
                    break;
                case CommandTypes.AlignedDim:
                    DrawingType = LanriLix.DrawingTypes.ALIGNEDDIM;
                    break;
                case CommandTypes.RadiusDim:
                    DrawingType = LanriLix.DrawingTypes.RADIUSDIM;
                    break;
                case CommandTypes.ArcDim:
                    DrawingType = LanriLix.DrawingTypes.ARCDIM;
                    break;
                default:
                    break;
            }
            return flag;
        }

        public void DrawingPolyline() {
            DrawingType = DrawingTypes.POLYLINE;
            MoveNextStep(SubcommandTypesDrawingPolyline.Default);
        }

        /// <summary>
        /// Scans enum values in ascending numeric order, as Enum.GetValues returns them, and stops
        /// at the first whose CommandProperties attribute names i_enum as Parent. drawSubCommand
        /// gets that value, or its ChangeValue when that is not -1. If nothing matches,
        /// drawSubCommand keeps its old value. Example: if AddStartPoint has Parent Default and
        /// ChangeValue -1, MoveNextStep(Default) stores (int)AddStartPoint.
        /// </summary>
        public void MoveNextStep(SubcommandTypesDrawingPolyline i_enum) {
            foreach (SubcommandTypesDrawingPolyline index in Enum.GetValues(typeof(SubcommandTypesDrawingPolyline))) {
                CommandProperties attribute = CommandProperties.GetAttribute(index);
                if (attribute == null || attribute.Parent != (int)i_enum) {
                    continue;
                }

                drawSubCommand = (int)index;
                if (attribute.ChangeValue != -1) {
                    drawSubCommand = attribute.ChangeValue;
                }
                break;
            }
        }

        /// <summary>
        /// Same lookup for the line sub-commands; a ChangeValue of -1 means the matched enum value
        /// itself is kept.
        /// </summary>
        public void MoveNextStep(SubcommandTypesDrawingLine i_enum) {
            foreach (SubcommandTypesDrawingLine index in Enum.GetValues(typeof(SubcommandTypesDrawingLine))) {
                CommandProperties attribute = CommandProperties.GetAttribute(index);
                if (attribute == null || attribute.Parent != (int)i_enum) {
                    continue;
                }

                drawSubCommand = (int)index;
                if (attribute.ChangeValue == -1) {
                    break;
                }
                drawSubCommand = attribute.ChangeValue;
                break;
            }
        }

        /// <summary>
        /// Finishes and nulls the control of the given editing command; Dist is also accepted here,
        /// besides CheckingEnd. State is reset to Quiescent and CommandType Default even when the
        /// control was already null.
        /// </summary>
        public void EditingEnd(CommandTypes type) {
            switch (type) {
                case CommandTypes.Move:
                    if (moveControl != null) {
                        moveControl.OverlayEnd();
                        moveControl = null;
                    }
                    break;
                case CommandTypes.Copy:
                    if (copyControl != null) {
                        copyControl.OverlayEnd();
                        copyControl = null;
                    }
                    break;
                case CommandTypes.Rotate:
                    if (rotateControl != null) {
                        rotateControl.OverlayEnd();
                        rotateControl = null;
                    }
                    break;
                case CommandTypes.Mirror:
                    if (mirrorControl != null) {
                        mirrorControl.OverlayEnd();
                        mirrorControl = null;
                    }
                    break;
                case CommandTypes.Offset:
                    if (offsetControl != null) {
                        offsetControl.OverlayEnd();
                        offsetControl = null;
                    }
                    break;
                case CommandTypes.Trim:
                    if (trimControl != null) {
                        trimControl.OverlayEnd();
                        trimControl = null;
                    }
                    break;
                case CommandTypes.Extend:
                    if (extendControl != null) {
                        extendControl.OverlayEnd();
                        extendControl = null;
                    }
                    break;
                case CommandTypes.MJoin:
                    if (mjoinControl != null) {
                        mjoinControl.OverlayEnd();
                        mjoinControl = null;
                    }
                    break;
                case CommandTypes.Dist:
                    if (distControl != null) {
                        distControl.OverlayEnd();
                        distControl = null;
                    }
                    break;
            }
            MouseMode = Modes.Quiescent;
            CommandType = CommandTypes.Default;
        }

        /// <summary>
        /// Handles the commands that act at once. Erase deletes the current selection or waits for
        /// one through SelectingForCommand. Undo and Redo clear editor state and step the
        /// document's own undo stack, then redraw.
        /// </summary>
        public void EditingStart(CommandTypes i_command, params object[] i_params) {
            CommandType = i_command;
            switch (i_command) {
                case CommandTypes.Erase:
                    if (Selected.Count > 0) {
                        SelectingForCommand = false;
                        MouseMode = Modes.Quiescent;
                        // Erase clears Selected, so the following GetSelectionEnd reports an empty
                        // selection.
                        Erase();
                        MakeSelectionEndEvent();
                    }
                    else {
                        SelectingForCommand = true;
                        MouseMode = Modes.Quiescent;
                    }
                    break;
                case CommandTypes.Undo:
                    // Editor state and grips are cleared before the document changes, so no grip
                    // or overlay is left pointing at entities that undo replaces.
                    DisableCommand();
                    MouseMode = Modes.Quiescent;
                    GetViewPanel().Document.Undo();
                    GetViewPanel().Update();
                    break;
                case CommandTypes.Redo:
                    DisableCommand();
                    MouseMode = Modes.Quiescent;
                    GetViewPanel().Document.Redo();
                    GetViewPanel().Update();
                    break;
            }
        }

        /// <summary>
        /// The setter copies the old ids into a new collection before swapping the reference, so
        /// SelectionChanged receives an old set that later edits cannot change. Add, Remove and
        /// Clear called on the getter's result bypass the setter and raise no event.
        /// </summary>
        public Teigha.DatabaseServices.ObjectIdCollection Selected {
            get {
                return this.selected;
            }
            set {
                Teigha.DatabaseServices.ObjectIdCollection old = new Teigha.DatabaseServices.ObjectIdCollection();
                foreach (Teigha.DatabaseServices.ObjectId id in this.selected) {
                    old.Add(id);
                }
                this.selected = value;
                if (SelectionChanged != null) {
                    SelectionChanged(old, value);
                }
            }
        }

        /// <summary>
        /// Starts as an empty collection, so Count checks on Selected work before anything has been
        /// selected.
        /// </summary>
        private Teigha.DatabaseServices.ObjectIdCollection selected = new Teigha.DatabaseServices.ObjectIdCollection();
        /// <summary>
        /// Not created by the constructor. The New command assigns it, or it is set from outside;
        /// QuiescentModeExecute reads it on every left click, so it must be assigned before the
        /// user clicks in Quiescent mode.
        /// </summary>
        public ExGripManager GripManager { get; set; }
        public LanriLix.HmCommand.CommandFactory CmdFactory { get; set; }
        public LanriLix.HmCommand.HmCommandManager CmdMgr { get; set; }
        public bool IsPlotGenerate { get; set; }
        /// <summary>
        /// In this file it is used only in MustClick mode: mouse moves feed it pixel positions, and
        /// a left click stores LastPoint.
        /// </summary>
        public ExOsnapManager OsnapManager { get; set; } = new ExOsnapManager();
        /// <summary>
        /// Gates the Ctrl+Z document undo and the Ctrl+Y redo in KeyDownEvent. Undo and Redo
        /// through EditingStart do not check it.
        /// </summary>
        public bool IsUseDocumentUndo { get; set; } = true;
        /// <summary>
        /// Top-level state. Every mouse handler switches on it, and DisableCommand resets it.
        /// </summary>
        public Modes MouseMode { get; set; }
        /// <summary>
        /// Legacy tracker-based draw command, separate from DrawingType. KeyDownEvent forwards
        /// typed characters to KeyEvent only while this is NONE.
        /// </summary>
        public LanriLix.DrawCommandTypes DrawCommand { get; set; }
        public LanriLix.DrawingTypes DrawingType { get; set; }
        public LanriLix.CommandTypes CommandType { get; set; }
        /// <summary>
        /// Ids that must not stay selected. They are removed from point picks in
        /// QuiescentModeExecute and from window selections in SelectionModeExecute; AddUnselectable
        /// keeps the collection free of duplicates.
        /// </summary>
        public Teigha.DatabaseServices.ObjectIdCollection Unselectable = new Teigha.DatabaseServices.ObjectIdCollection();
        /// <summary>
        /// World points recorded during road picking, one for each pick that
        /// CheckClothoidSelectionTypes accepts. They are reset when a road command starts or ends,
        /// and two entries allow ClothoidSelectionEnd to fire.
        /// </summary>
        public Teigha.Geometry.Point3dCollection ClothoidClickedPoints = new Teigha.Geometry.Point3dCollection();
        /// <summary>
        /// Anchor in screen pixels: the first corner of a window selection, or the last cursor
        /// position during a pan.
        /// </summary>
        public Teigha.Geometry.Point2d StartSelPoint { get; set; }
        /// <summary>
        /// Half-size of the pick box in pixels. The default 3 gives a box from x-3 to x+3, seven
        /// pixels wide, used for grip-free picks, trim, extend and dimension selection.
        /// </summary>
        public int SelectedPixelRange { get; set; } = 3;
        public LanriLix.SelectionFrame SelectionRect { get; set; }
        /// <summary>
        /// True while a command waits for the user to build a selection first. Space, Enter or a
        /// right click then switches to Selecting and starts the command.
        /// </summary>
        public bool SelectingForCommand { get; set; }
        /// <summary>
        /// Stores the panel and creates the command factory reference, orbit tracker, regen control
        /// and command manager. GripManager and the trackers are left unset here.
        /// </summary>
        public HmEditor(LanriLix.View.Wpf.ViewPanel i_viewPanel) {
            this.viewPanel = i_viewPanel;
            this.CmdFactory = LanriLix.HmCommand.CommandFactory.Instance;
            this.OrbitTracker = new OrbitTracker();
            this.RegenControl = new LanriLix.RegenControl(this);
            this.CmdMgr = new LanriLix.HmCommand.HmCommandManager();
        }

        private LanriLix.View.Wpf.ViewPanel viewPanel;

        /// <summary>
        /// Dispatches on the numeric value of the command. Values below 1000 go to CommandFunction;
        /// values below 3000 go to editing, checking or drawing; three road commands are matched by
        /// name above that. Open is tested before the 3000 bound, so when its value is 1000 or more
        /// it goes to OpenFile instead of the editing branch. Example: a value of 1500 that is not
        /// listed below reaches CommandDrawing. The result is true in every path, including unknown
        /// commands.
        /// </summary>
        public bool Command(CommandTypes i_command, params object[] i_params) {
            if ((int)i_command < 1000) {
                CommandFunction(i_command, i_params);
            }
            else if (i_command == CommandTypes.Open) {
                viewPanel.Editor.OpenFile();
            }
            else if ((int)i_command < 3000) {
                // These editing commands only record CommandType and set up picking.
                // SelectingModeExecute creates the control on the first left click.
                if (i_command == CommandTypes.Move || i_command == CommandTypes.Copy || i_command == CommandTypes.Rotate ||
                    i_command == CommandTypes.Offset || i_command == CommandTypes.Trim || i_command == CommandTypes.Extend ||
                    i_command == CommandTypes.Mirror || i_command == CommandTypes.MJoin) {
                    CommandType = i_command;
                    // With a selection ready, clicks go straight to the command's points. Without
                    // one, the user selects in Quiescent mode, and Space, Enter or a right click
                    // switches to Selecting.
                    if (Selected.Count > 0) {
                        SelectingForCommand = false;
                        MouseMode = Modes.Selecting;
                    }
                    else {
                        SelectingForCommand = true;
                        MouseMode = Modes.Quiescent;
                    }
                }
                else if (i_command == CommandTypes.Undo || i_command == CommandTypes.Redo || i_command == CommandTypes.Erase) {
                    EditingStart(i_command, i_params);
                }
                else if (i_command == CommandTypes.Dist || i_command == CommandTypes.List) {
                    CheckingStart(i_command, i_params);
                }
                else if (i_command == CommandTypes.PLine || i_command == CommandTypes.Line || i_command == CommandTypes.NewCircle ||
                    i_command == CommandTypes.Arc || i_command == CommandTypes.ArcDim || i_command == CommandTypes.RadiusDim ||
                    i_command == CommandTypes.AlignedDim || i_command == CommandTypes.Ray || i_command == CommandTypes.Xline ||
                    i_command == CommandTypes.Ellipse) {
                    DrawingCurve(i_command, i_params);
                }
                else {
                    // Any other value in this range goes to the legacy CommandDrawing path.
                    CommandDrawing(i_command, i_params);
                }
            }
            else if (i_command == LanriLix.CommandTypes.Road) {
                CommandRoad();
            }
            else if (i_command == LanriLix.CommandTypes.RoadEnd) {
                CommandClothoidEnd();
            }
            else if (i_command == LanriLix.CommandTypes.RoadSelection) {
                CommandRoadSelection();
            }
            return true;
        }

        /// <summary>
        /// Runs file, view, layer and undo functions directly. It returns false for unhandled
        /// commands and for layer commands without a string first argument. The empty LayerLock,
        /// LayerUnlock and QueryList cases return true without doing anything.
        /// </summary>
        public bool CommandFunction(CommandTypes i_command, params object[] i_params) {
            switch (i_command) {
                case CommandTypes.New:
                    DisableCommand();
                    // The document is reset first, then the graphics are rebuilt, then the
                    // in-memory tables are reloaded from the new database; the tables would be
                    // stale if loaded before StartNew.
                    viewPanel.Document.StartNew(LanriLix.NewTypes.Default);
                    if (viewPanel.Editor != null) {
                        // A new grip manager drops every grip that belonged to the previous
                        // drawing.
                        viewPanel.Editor.GripManager = new ExGripManager();
                        viewPanel.Editor.MouseMode = Modes.Quiescent;
                    }
                    viewPanel.NewGraphics();
                    LoadDatabaseAll();
                    break;
                case CommandTypes.Open:
                    DisableCommand();
                    CursorControlDispose();
                    viewPanel.Editor.OpenFile();
                    break;
                case CommandTypes.FileOpen:
                    // The first parameter must be a non-null string naming an existing file.
                    // Otherwise nothing is opened and the method still returns true.
                    if (i_params != null && i_params[0].GetType() == typeof(string) && System.IO.File.Exists((string)i_params[0])) {
                        DisableCommand();
                        CursorControlDispose();
                        viewPanel.Document.FileOpen((string)i_params[0], true, false, false);
                    }
                    break;
                case CommandTypes.Save:
                    viewPanel.Document.Save();
                    break;
                case CommandTypes.SaveAs:
                    viewPanel.Document.SaveAs();
                    break;
                case CommandTypes.LayerLock:
                    break;
                case CommandTypes.LayerUnlock:
                    break;
                case CommandTypes.Regen:
                    Regenerate();
                    break;
                case CommandTypes.TopView:
                    LanriLix.Aux.ActiveTopView(viewPanel.Document.GetDatabase(), viewPanel.Graphics.HelperDevice);
                    break;
                case CommandTypes.QueryList:
                    break;
                case CommandTypes.LayerOn:
                    // The layer name must be the first parameter and a string; anything else
                    // returns false without touching layers or redrawing.
                    if (i_params.Length < 1) {
                        return false;
                    }
                    if (i_params[0].GetType() == typeof(System.String)) {
                        LayerTurnOn((string)i_params[0]);
                        Invalidate();
                    }
                    else {
                        return false;
                    }
                    break;

                case CommandTypes.LayerOff:
                    if (i_params.Length < 1) {
                        return false;
                    }
                    if (i_params[0].GetType() == typeof(System.String)) {
                        LayerTurnOff((string)i_params[0]);
                        Invalidate();
                    }
                    else {
                        return false;
                    }
                    break;

                case CommandTypes.LayerFreezeOn:
                    if (i_params.Length < 1) {
                        return false;
                    }
                    if (i_params[0].GetType() == typeof(System.String)) {
                        LayerFreezeOn((string)i_params[0]);
                        Invalidate();
                    }
                    else {
                        return false;
                    }
                    break;

                case CommandTypes.LayerFreezeOff:
                    if (i_params.Length < 1) {
                        return false;
                    }
                    if (i_params[0].GetType() == typeof(System.String)) {
                        LayerFreezeOff((string)i_params[0]);
                        Invalidate();
                    }
                    else {
                        return false;
                    }
                    break;

                case CommandTypes.ExportClipboard:
                    DisableCommand();
                    // Only arms Draw mode. DrawModeExecute creates the clipboard control on the
                    // first left click and completes the export on the second.
                    CommandType = CommandTypes.ExportClipboard;
                    MouseMode = Modes.Draw;
                    break;
                case CommandTypes.Orbit:
                    Orbit();
                    break;
                case CommandTypes.Zoom:
                    Zoom();
                    break;
                case CommandTypes.ZoomWindow:
                    DisableCommand();
                    // Two left clicks in Draw mode then give the corners of the zoom rectangle.
                    CommandType = CommandTypes.ZoomWindow;
                    MouseMode = Modes.Draw;
                    break;
                case CommandTypes.Escape:
                    DisableCommand();
                    break;
                case CommandTypes.Undo:
                    // Here Undo and Redo step only the legacy polyline tracker, and only while a
                    // polyline is being drawn; document undo is done through EditingStart or
                    // Ctrl+Z.
                    if (this.DrawCommand == DrawCommandTypes.POLYLINE && this.PolylineTracker.GetPoints().Count > 0) {
                        this.PolylineTracker.Undo();
                        viewPanel.Update();
                    }
                    break;
                case CommandTypes.Redo:
                    if (this.DrawCommand == DrawCommandTypes.POLYLINE) {
                        this.PolylineTracker.Redo();
                        viewPanel.Update();
                    }
                    break;
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Reloads each in-memory table wrapper of the document from the current database, so the
        /// wrappers match a database that StartNew replaced.
        /// </summary>
        private void LoadDatabaseAll() { 
            viewPanel.Document.Entities.LoadDatabase(false);
            viewPanel.Document.Blocks.LoadDatabase();
            viewPanel.Document.DimStyles.LoadDatabase();
            viewPanel.Document.Layers.LoadDatabase();
            viewPanel.Document.LineTypes.LoadDatabase();
            viewPanel.Document.RegApps.LoadDatabase();
            viewPanel.Document.TextStyles.LoadDatabase();
            viewPanel.Document.Ucss.LoadDatabase();
            viewPanel.Document.Xrefs.LoadDatabase();
        }

        /// <summary>
        /// Runs a command by name. The factory builds a command object with the three callbacks and
        /// this editor; after Execute the panel is updated, the name is saved as PreviusCommand,
        /// and CurrentCommand is cleared. The result is false when the name resolves to nothing or
        /// the factory returns null.
        /// </summary>
        public bool RunCommand(string commandString, System.Func<string, bool> historyTextDelegate, System.Func<string, int, bool> systemMessageDelegate, System.Func<string, int, string> inputCommandDelegate, params object[] i_params) {
            // An empty string repeats the previous command when there is one. Example: with
            // PreviusCommand "LINE", passing an empty string runs LINE again. Any other string is
            // mapped by GetCommandName, and an empty result stops here with false.
            string command = commandString == "" && this.CmdMgr.PreviusCommand != null ? this.CmdMgr.PreviusCommand : this.CmdMgr.GetCommandName(commandString);
            if (command == "") {
                return false;
            }
            // The resolved name is sent to the system message callback with mode 0, and the
            // history line is cleared before the command object is built.
            systemMessageDelegate(command, 0);
            historyTextDelegate("");
            LanriLix.HmCommand.BaseCommand hmcommand = this.CmdFactory.GetCommand(command, historyTextDelegate, systemMessageDelegate, inputCommandDelegate, this);
            if (hmcommand == null) {
                return false;
            }
            hmcommand.Execute(i_params);
            viewPanel.Update();
            this.CmdMgr.PreviusCommand = command;
            // With CurrentCommand cleared, GetCurrentCommand returns null until some command sets
            // it again.
            this.CmdMgr.CurrentCommand = null;
            return true;
        }

        /// <summary>
        /// Arms the legacy circle tracker: the first left click sets the center and the second ends
        /// it through DrawEnd. Unlike CommandDrawLine it does not call DisableCommand first, so the
        /// existing selection and grips remain.
        /// </summary>
        internal void CommandDrawCircle() {
            MouseMode = Modes.Draw;
            DrawCommand = LanriLix.DrawCommandTypes.CIRCLE;
            this.MoveNextStep(DrawSubCommandTypesForCircle.Default);
        }

        /// <summary>
        /// Same first-matching-Parent lookup as the other MoveNextStep overloads, over the circle
        /// sub-command enum.
        /// </summary>
        public void MoveNextStep(DrawSubCommandTypesForCircle i_enum) {
            foreach (DrawSubCommandTypesForCircle index in Enum.GetValues(typeof(DrawSubCommandTypesForCircle))) {
                CommandProperties attribute = CommandProperties.GetAttribute(index);
                if (attribute == null || attribute.Parent != (int)i_enum) {
                    continue;
                }

                this.drawSubCommand = (int)index;
                if (attribute.ChangeValue != -1) {
                    this.drawSubCommand = attribute.ChangeValue;
                }
                break;
            }
        }

        /// <summary>
        /// Ends the legacy tracker for the given draw command and nulls it, then resets MouseMode
        /// and DrawCommand. With NONE, or with a tracker that is already null, it only resets
        /// state, so the key and right-click paths can call it without checking.
        /// </summary>
        public void DrawEnd(LanriLix.DrawCommandTypes i_command) {
            switch (i_command) {
                case DrawCommandTypes.LINE:
                    if (LineTracker != null) {
                        LineTracker.LineEnd();
                        LineTracker = null;
                        MouseMode = Modes.Quiescent;
                    }
                    break;
                case DrawCommandTypes.POLYLINE:
                    if (PolylineTracker != null) {
                        PolylineTracker.PolylineEnd();
                        PolylineTracker = null;
                    }
                    break;
                case DrawCommandTypes.CIRCLE:
                    if (CircleTracker != null) {
                        CircleTracker.CircleEnd();
                        CircleTracker = null;
                    }
                    break;
            }
            MouseMode = Modes.Quiescent;
            DrawCommand = DrawCommandTypes.NONE;
        }

        /// <summary>
        /// Legacy draw entry for commands that Command does not send elsewhere. Only Lines starts
        /// anything. Arc, RadiusDim and ArcDim return false, and any other value returns true, in
        /// both cases after DisableCommand has cleared the editor.
        /// </summary>
        public bool CommandDrawing(CommandTypes i_command, params object[] i_params) {
            bool flag = true;
            DisableCommand();
            switch (i_command) {
                case CommandTypes.Lines:
                    this.CommandDrawLine();
                    break;
                case CommandTypes.Arc:
                    flag = false;
                    break;
                case CommandTypes.RadiusDim:
                    flag = false;
                    break;
                case CommandTypes.ArcDim:
                    flag = false;
                    break;
                default:
                    break;
            }
            return flag;
        }

        /// <summary>
        /// Clears editor state before entering Draw mode. The first left click creates the
        /// LineTracker with the start point, and the second adds the end and finishes.
        /// </summary>
        public void CommandDrawLine() {
            DisableCommand();
            MouseMode = Modes.Draw;
            this.DrawCommand = DrawCommandTypes.LINE;
            this.MoveNextStep(DrawSubCommandTypesForLine.Default);
        }

        public void MoveNextStep(DrawSubCommandTypesForLine i_enum) {
            foreach (DrawSubCommandTypesForLine index in Enum.GetValues(typeof(DrawSubCommandTypesForLine))) {
                CommandProperties attribute = CommandProperties.GetAttribute(index);
                if (attribute == null || attribute.Parent != (int)i_enum) {
                    continue;
                }
                this.drawSubCommand = (int)index;
                if (attribute.ChangeValue == -1) {
                    break;
                }
                this.drawSubCommand = attribute.ChangeValue;
                break;
            }
        }

        /// <summary>
        /// Legacy polyline drawing. The tracker takes points until Enter, Space or a right click
        /// calls DrawEnd.
        /// </summary>
        public void CommandDrawPolyline() {
            DisableCommand();
            MouseMode = Modes.Draw;
            DrawCommand = DrawCommandTypes.POLYLINE;
            this.MoveNextStep(DrawSubCommandTypesForPolyline.Default);
        }

        /// <summary>
        /// Same lookup as the line overload, over the legacy polyline sub-command enum.
        /// </summary>
        public void MoveNextStep(DrawSubCommandTypesForPolyline i_enum) {
            foreach (DrawSubCommandTypesForPolyline index in Enum.GetValues(typeof(DrawSubCommandTypesForPolyline))) {
                CommandProperties attribute = CommandProperties.GetAttribute(index);
                if (attribute == null || attribute.Parent != (int)i_enum) {
                    continue;
                }

                this.drawSubCommand = (int)index;
                if (attribute.ChangeValue == -1) {
                    break;
                }
                this.drawSubCommand = attribute.ChangeValue;
                break;
            }
        }

        /// <summary>
        /// Starts road click mode, accepting picks on Circle and Line entities, with an empty list
        /// of clicked points.
        /// </summary>
        internal void CommandRoad() {
            List<ClothoidSelection> selections = new List<ClothoidSelection>();
            // CheckClothoidSelectionTypes compares only EntityType, by exact runtime type, so
            // subclasses of these types are not accepted.
            selections.Add(new ClothoidSelection("", typeof(Teigha.DatabaseServices.Circle)));
            selections.Add(new ClothoidSelection("", typeof(Teigha.DatabaseServices.Line)));
            this.ClothoidClickedPoints = new Teigha.Geometry.Point3dCollection();
            RoadAlignmentMode(selections);
        }

        /// <summary>
        /// Clears the clicked points and leaves road mode. DisableCommand also calls it when the
        /// mode is RoadClick.
        /// </summary>
        internal void CommandClothoidEnd() {
            this.ClothoidClickedPoints = new Teigha.Geometry.Point3dCollection();
            RoadAlignmentModeEnd();
        }

        /// <summary>
        /// MustClick mode with Arc, Polyline3d, Line and Circle as accepted types. MouseDownEvent
        /// handles clicks in this mode by storing OsnapManager.LastPoint only.
        /// </summary>
        internal void CommandRoadSelection() {
            List<ClothoidSelection> selections = new List<ClothoidSelection>();
            selections.Add(new ClothoidSelection("", typeof(Teigha.DatabaseServices.Arc)));
            selections.Add(new ClothoidSelection("", typeof(Teigha.DatabaseServices.Polyline3d)));
            selections.Add(new ClothoidSelection("", typeof(Teigha.DatabaseServices.Line)));
            selections.Add(new ClothoidSelection("", typeof(Teigha.DatabaseServices.Circle)));
            this.RoadAlignmentSelectionMode(selections);
        }

        /// <summary>
        /// Switches to RoadClick without setting mustSelections, so picks are judged against
        /// whatever list DisableCommand left in place.
        /// </summary>
        internal void CommandArcToCircle() {
            this.ArcToCircleMode();
        }


        /// <summary>
        /// DisableCommand must come first: it would end the road mode being set, and it clears the
        /// selection that road picking builds on.
        /// </summary>
        public void RoadAlignmentMode(List<ClothoidSelection> i_selection) {
            DisableCommand();
            MouseMode = Modes.RoadClick;
            this.mustSelections = i_selection;
        }

        public void RoadAlignmentModeEnd() {
            // MouseMode must leave RoadClick before DisableCommand runs. DisableCommand in
            // RoadClick mode calls CommandClothoidEnd, which calls back here, and leaving
            // RoadClick first keeps the nested call from repeating that.
            MouseMode = Modes.Quiescent;
            this.mustSelections = null;
            DisableCommand();
        }

        public void RoadAlignmentSelectionMode(List<ClothoidSelection> i_selection) {
            DisableCommand();
            // MustClick is the one mode that DisableCommand does not reset to Quiescent, so this
            // mode stays through later cancels until another mode is set.
            MouseMode = Modes.MustClick;
            this.mustSelections = i_selection;
        }

        public void ArcToCircleMode() {
            DisableCommand();
            MouseMode = Modes.RoadClick;
        }


        /// <summary>
        /// Copies the list into an ObjectIdCollection and uses the collection overload.
        /// </summary>
        public void HighlightForRoad(List<Teigha.DatabaseServices.ObjectId> i_ids) {
            this.HighlightForRoad(new Teigha.DatabaseServices.ObjectIdCollection(i_ids.ToArray()));
        }

        /// <summary>
        /// Marks road candidates by giving each live entity a fixed 0.50 mm lineweight, in one
        /// committed transaction. UnhighlightForRoad sets ByLayer, not whatever weight the entity
        /// had before. A null collection does nothing.
        /// </summary>
        public void HighlightForRoad(Teigha.DatabaseServices.ObjectIdCollection i_ids) {
            if (i_ids == null) {
                return;
            }
            Teigha.DatabaseServices.Database db = this.viewPanel.Document.GetDatabase();
            using (Teigha.DatabaseServices.Transaction tran = db.TransactionManager.StartTransaction()) {
                // The current space is opened for write but not changed; the entities are fetched
                // through the same transaction.
                using (Teigha.DatabaseServices.BlockTableRecord blo = tran.GetObject(db.CurrentSpaceId, Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.BlockTableRecord) {
                    foreach (Teigha.DatabaseServices.ObjectId id in i_ids) {
                        if (!id.IsErased) {
                            // forceOpenOnLockedLayer is true, so entities on locked layers are
                            // highlighted too; erased ids are skipped just above.
                            using (Teigha.DatabaseServices.Entity en = tran.GetObject(id, Teigha.DatabaseServices.OpenMode.ForWrite, false, true) as Teigha.DatabaseServices.Entity) {
                                en.LineWeight = Teigha.DatabaseServices.LineWeight.LineWeight050;
                            }
                        }
                    }
                }
                tran.Commit();
            }
        }

        /// <summary>
        /// The document converts handles to ids before highlighting.
        /// </summary>
        public void HighlightForRoad(List<long> i_handles) {
            this.HighlightForRoad(this.viewPanel.Document.ChangeHandlesToObjectIds(i_handles));
        }

        public void UnhighlightForRoad(List<Teigha.DatabaseServices.ObjectId> i_ids) {
            this.UnhighlightForRoad(new Teigha.DatabaseServices.ObjectIdCollection(i_ids.ToArray()));
        }

        /// <summary>
        /// Mirror of HighlightForRoad: same transaction shape and skipping rules, restoring the
        /// lineweight to ByLayer.
        /// </summary>
        public void UnhighlightForRoad(Teigha.DatabaseServices.ObjectIdCollection i_ids) {
            if (i_ids == null) {
                return;
            }
            Teigha.DatabaseServices.Database db = this.viewPanel.Document.GetDatabase();
            using (Teigha.DatabaseServices.Transaction tran = db.TransactionManager.StartTransaction()) {
                using (Teigha.DatabaseServices.BlockTableRecord blo = tran.GetObject(db.CurrentSpaceId, Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.BlockTableRecord) {
                    foreach (Teigha.DatabaseServices.ObjectId id in i_ids) {
                        if (!id.IsErased) {
                            using (Teigha.DatabaseServices.Entity en = tran.GetObject(id, Teigha.DatabaseServices.OpenMode.ForWrite, false, true) as Teigha.DatabaseServices.Entity) {
                                en.LineWeight = Teigha.DatabaseServices.LineWeight.ByLayer;
                            }
                        }
                    }
                }
                tran.Commit();
            }
        }

        /// <summary>
        /// The document converts handles to ids before the lineweight is reset.
        /// </summary>
        public void UnhighlightForRoad(List<long> i_handles) {
            this.UnhighlightForRoad(this.viewPanel.Document.ChangeHandlesToObjectIds(i_handles));
        }

        /// <summary>
        /// Asks the factory for a command object by the current command name. The value returned by
        /// GetCommandKey is not used. The result is null when no command is current, which is the
        /// case after each RunCommand.
        /// </summary>
        public LanriLix.HmCommand.BaseCommand GetCurrentCommand() {
            string current = this.CmdMgr.CurrentCommand;
            if (current != null) {
                this.CmdMgr.GetCommandKey(current);
                return this.CmdFactory.GetCommand(current);
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetCurrentCommand, using the name saved as PreviusCommand.
        /// </summary>
        public LanriLix.HmCommand.BaseCommand GetPreviousCommand() {
            string previos = this.CmdMgr.PreviusCommand;
            if (previos != null) {
                this.CmdMgr.GetCommandKey(previos);
                return this.CmdFactory.GetCommand(previos);
            }
            return null;
        }

        /// <summary>
        /// Starts a window selection at a point. The current command is told a selection is
        /// beginning, StartSelPoint is anchored in pixels, a SelectionFrame is added at the world
        /// point, and MouseMode becomes Selection so the next click goes to SelectionModeExecute.
        /// Mode 0 takes pixel input; mode 1 takes world coordinates and converts them to pixels for
        /// the anchor.
        /// </summary>
        public void GetCorner(int i_x, int i_y, int mode = 0) {
            if (viewPanel.Graphics.IsDisposed) {
                return;
            }
            Teigha.GraphicsSystem.LayoutHelperDevice device = viewPanel.Graphics.HelperDevice;
            using (Teigha.GraphicsSystem.View view = device.ActiveView) {
                LanriLix.HmCommand.BaseCommand command = this.GetCurrentCommand();
                if (command != null) {
                    if (mode == 0) {
                        command.Enter(LanriLix.EnterMode.Selection);
                    }
                    else {
                        command.Enter(LanriLix.EnterMode.PList);
                    }
                }
                // A mode other than 0 or 1 leaves the frame at the default (0,0,0) point and
                // StartSelPoint unchanged.
                Teigha.Geometry.Point3d point = new Teigha.Geometry.Point3d();
                if (mode == 0) {
                    point = LanriLix.Aux.EyeToWorld(device, i_x, i_y);
                    // StartSelPoint stays in pixels because SelectionModeExecute passes it
                    // straight to view.Select as the first corner.
                    this.StartSelPoint = new Teigha.Geometry.Point2d(i_x, i_y);
                }
                else if (mode == 1) {
                    point = new Teigha.Geometry.Point3d(i_x, i_y, 0);
                    Teigha.Geometry.Point3d pointEye = LanriLix.Aux.WorldToEye(device, i_x, i_y, true);
                    this.StartSelPoint = new Teigha.Geometry.Point2d(pointEye.X, pointEye.Y);
                }
                this.SelectionRect = new SelectionFrame(point);
                view.Add(this.SelectionRect);
            }
            this.MouseMode = LanriLix.Modes.Selection;
        }

        /// <summary>
        /// Runs on every cursor move. It converts the pixel position to world, raises GetMovePoint,
        /// updates the rubber band of the active mode, then moves the drawn cursor and invalidates
        /// the device. The guards at the top make it a no-op before the graphics and device exist
        /// or after they are disposed.
        /// </summary>
        public void MouseMoveEvent(int i_x, int i_y) {
            if (viewPanel.Graphics == null) {
                return;
            }
            if (viewPanel.Graphics.IsDisposed) {
                return;
            }
            Teigha.DatabaseServices.Database db = viewPanel.Document.GetDatabase();
            HmGraphics graphics = viewPanel.Graphics;
            Teigha.GraphicsSystem.LayoutHelperDevice device = graphics.HelperDevice;
            if (device == null || device.IsDisposed) {
                return;
            }
            Teigha.Geometry.Point3d point = LanriLix.Aux.EyeToWorld(device, i_x, i_y);
            // These may be replaced below by a grip snap, and the cursor drawing at the end reads
            // them, so the crosshair jumps onto a hovered grip.
            graphics.MouseX = i_x;
            graphics.MouseY = i_y;
            if (GetMovePoint != null) {
                GetMovePoint(new HmGeometry.HmPoint3D(point.X, point.Y, 0.0));
            }
            switch (MouseMode) {
                case Modes.Quiescent:
                    // Grip hover applies only with a selection; OnMouseMove reports whether the
                    // cursor is over a grip.
                    if (this.Selected.Count > 0 && GripManager.OnMouseMove(i_x, i_y)) {
                        ExGripData data = GripManager.SnapData;
                        // A snap point at the world origin is treated as no snap, so the cursor is
                        // not moved there.
                        if (data.Point != Teigha.Geometry.Point3d.Origin) {
                            graphics.MouseX = (int)System.Math.Round(LanriLix.Aux.WorldToEye(device, data.Point.X, data.Point.Y).X);
                            graphics.MouseY = (int)System.Math.Round(LanriLix.Aux.WorldToEye(device, data.Point.X, data.Point.Y).Y);
                            if (!GripManager.IsHoverMode) {
                                // The last key of GripDataDict, in enumeration order, is taken as
                                // the entity under the grip; only a lightweight Polyline raises
                                // the PEdit menu.
                                List<Teigha.DatabaseServices.ObjectId> grips = this.GripManager.GripDataDict.Keys.ToList();
                                if (!(grips[grips.Count - 1]).IsErased) {
                                    using (Teigha.DatabaseServices.Transaction tran = db.TransactionManager.StartTransaction()) {
                                        using (Teigha.DatabaseServices.Entity ent = (tran.GetObject(grips[grips.Count - 1], Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.Entity)) {
                                            if (ent is Teigha.DatabaseServices.Polyline) {
                                                MakeCreatePEditMenu(data.pointType);
                                                // Setting hover mode here means the following moves
                                                // over the same grip skip this block, so the menu is
                                                // raised once per hover.
                                                GripManager.IsHoverMode = true;
                                            }
                                        }
                                        tran.Commit();
                                    }
                                }
                            }
                        }
                    }
                    break;

                case LanriLix.Modes.DragDrop:
                    GripManager.SetValue(LanriLix.Aux.EyeToWorld(device, i_x, i_y));
                    break;

                case LanriLix.Modes.Selection:
                    this.SelectionRect.SetValue(point);
                    break;

                // An osnap snap point takes priority, and ortho is applied only when there is
                // none, so a snap is never bent onto an axis.
                case LanriLix.Modes.Selecting: {
                        Teigha.Geometry.Point3d position = new Teigha.Geometry.Point3d();
                        bool ortho = false;
                        if (graphics.OsnapControl?.SnapPoint != null) {
                            position = new Teigha.Geometry.Point3d(graphics.OsnapControl.SnapPoint.X, graphics.OsnapControl.SnapPoint.Y, 0);
                        }
                        else {
                            if (this.viewPanel.EnableOrtho) {
                                ortho = true;
                            }
                            position = point;
                        }
                        if (this.CommandType == CommandTypes.Move) {
                            if (this.moveControl != null) {
                                // Ortho for these commands is measured from Points[0], the base
                                // point; after the first click the preview is kept horizontal or
                                // vertical relative to it.
                                if (ortho) {
                                    position = this.viewPanel.GetOrthoPoint(this.moveControl.Points[0], position);
                                }
                                this.moveControl.ChangingLastPoint(position);
                            }
                        }
                        else if (this.CommandType == CommandTypes.Copy) {
                            if (this.copyControl != null) {
                                if (ortho) {
                                    position = this.viewPanel.GetOrthoPoint(this.copyControl.Points[0], position);
                                }
                                this.copyControl.ChangingLastPoint(position);
                            }
                        }
                        else if (this.CommandType == CommandTypes.Rotate) {
                            if (this.rotateControl != null) {
                                if (ortho) {
                                    position = this.viewPanel.GetOrthoPoint(this.rotateControl.Points[0], position);
                                }
                                this.rotateControl.ChangingLastPoint(position);
                            }
                        }
                        else if (this.CommandType == CommandTypes.Mirror) {
                            if (this.mirrorControl != null) {
                                if (ortho) {
                                    position = this.viewPanel.GetOrthoPoint(this.mirrorControl.Points[0], position);
                                }
                                this.mirrorControl.ChangingLastPoint(position);
                            }
                        }
                        else if (this.CommandType == CommandTypes.Offset) {
                            // Offset receives the snapped position with no ortho correction.
                            if (this.offsetControl != null) {
                                this.offsetControl.ChangingLastPoint(position);
                            }
                        }
                        else if (this.CommandType == CommandTypes.Trim) {
                            if (this.trimControl != null) {
                                // Trim receives the raw cursor point, without snap or ortho.
                                this.trimControl.ChangingLastPoint(point);
                            }
                        }
                        else if (this.CommandType == CommandTypes.Extend) {
                            if (this.extendControl != null && this.SelectionRect != null) {
                                // Extend moves the selection frame, when one exists, rather than a
                                // control point.
                                this.SelectionRect.SetValue(LanriLix.Aux.EyeToWorld(device, i_x, i_y));
                            }
                        }
                        else if (this.CommandType == CommandTypes.Dist) {
                            if (this.distControl != null) {
                                if (ortho) {
                                    position = this.viewPanel.GetOrthoPoint(this.distControl.Points[0], position);
                                }
                                this.distControl.ChangingLastPoint(position);
                            }
                        }
                        else if (this.CommandType == CommandTypes.List) {
                            // list는 점을 별도로 추가하지 않는다.
                        }
                    }
                    break;

                case LanriLix.Modes.Orbit:
                    // DisableCommand nulls the tracker when leaving Orbit, so it may have to be
                    // recreated here.
                    if (this.OrbitTracker == null) {
                        this.OrbitTracker = new OrbitTracker();
                    }
                    this.OrbitTracker.setValue(LanriLix.Aux.EyeToWorld(device, i_x, i_y));
                    break;

                case LanriLix.Modes.Dolly:
                    // Pans by the pixel change since the last move, then writes the view back to
                    // the database view record so the new view is stored with the drawing.
                    if (this.IsDolly) {
                        using (Teigha.DatabaseServices.Transaction tran = db.TransactionManager.StartTransaction()) {
                            double x = i_x;
                            double y = i_y;
                            // The preset can lock a pan axis by replacing that coordinate with the
                            // anchor, which makes its change zero. Example: anchor (100,50),
                            // cursor (130,70) and IsNotUsePanY set give Dolly(view, 30, 0).
                            if (viewPanel.Preset.IsNotUsePanX) {
                                x = this.StartSelPoint.X;
                            }
                            if (viewPanel.Preset.IsNotUsePanY) {
                                y = this.StartSelPoint.Y;
                            }
                            using (Teigha.DatabaseServices.DBDictionary dict = tran.GetObject(db.LayoutDictionaryId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.DBDictionary) {
                                using (Teigha.DatabaseServices.Layout layout = tran.GetObject(dict.GetAt(Teigha.DatabaseServices.LayoutManager.Current.CurrentLayout), Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.Layout) {
                                    using (Teigha.GraphicsSystem.View view2 = graphics.GetActiveView()) {
                                        this.Dolly(view2, (int)(x - this.StartSelPoint.X), (int)(y - this.StartSelPoint.Y));
                                        // The anchor moves to the actual cursor position, even on
                                        // a locked axis, so the next move pans only by the new
                                        // change.
                                        this.StartSelPoint = new Teigha.Geometry.Point2d(i_x, i_y);
                                        // Model space stores the view in the current viewport
                                        // table record; a paper layout writes the layout's current
                                        // Viewport entity instead.
                                        if (layout.LayoutName.Equals("Model")) {
                                            using (Teigha.DatabaseServices.AbstractViewTableRecord vTable = tran.GetObject(db.CurrentViewportTableRecordId, Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.AbstractViewTableRecord) {
                                                new Teigha.DatabaseServices.AbstractViewportData(vTable).SetView(view2);
                                            }
                                        }
                                        else {
                                            using (Teigha.DatabaseServices.Viewport viewport = tran.GetObject(layout.CurrentViewportId, Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.Viewport) {
                                                using (Teigha.DatabaseServices.AbstractViewportData data = new Teigha.DatabaseServices.AbstractViewportData(viewport)) {
                                                    data.SetView(view2);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            tran.Commit();
                        }
                        if (!this.viewPanel.IsDrawCursor) {
                            this.viewPanel.Update();
                        }
                    }
                    break;
                case LanriLix.Modes.Draw: {
                        // Both chains run on every move: the legacy trackers keyed on DrawCommand
                        // here, and the overlay controls keyed on DrawingType below.
                        if (DrawCommand == DrawCommandTypes.LINE) {
                            if (LineTracker != null) {
                                LineTracker.DrawLastLine(LanriLix.Aux.EyeToWorld(device, i_x, i_y));
                            }
                        }
                        else if (DrawCommand == DrawCommandTypes.POLYLINE) {
                            if (PolylineTracker != null) {
                                PolylineTracker.DrawLastLine(LanriLix.Aux.EyeToWorld(device, i_x, i_y));
                            }
                        }
                        else if (DrawCommand == DrawCommandTypes.CIRCLE) {
                            if (CircleTracker != null) {
                                CircleTracker.DrawCircle(LanriLix.Aux.EyeToWorld(device, i_x, i_y));
                            }
                        }
                        Teigha.Geometry.Point3d position;
                        bool ortho = false;
                        // Same snap-over-ortho rule as in Selecting mode.
                        if (graphics.OsnapControl?.SnapPoint != null) {
                            position = new Teigha.Geometry.Point3d(
                            graphics.OsnapControl.SnapPoint.X,
                            graphics.OsnapControl.SnapPoint.Y, 0);
                        }
                        else {
                            position = LanriLix.Aux.EyeToWorld(device, i_x, i_y);
                            if (this.viewPanel.EnableOrtho) {
                                ortho = true;
                            }
                        }
                        // When drawing, ortho is measured from the last placed point, so each new
                        // segment is kept horizontal or vertical relative to the previous vertex.
                        if (DrawingType == DrawingTypes.LINE) {
                            if (lineControl != null) {
                                if (ortho) {
                                    position = this.viewPanel.GetOrthoPoint(lineControl.Points[lineControl.Points.Count - 1], position);
                                }
                                lineControl.ChangingLastPoint(position);
                            }
                        }
                        else if (DrawingType == DrawingTypes.POLYLINE) {
                            if (polylineControl != null) {
                                if (ortho) {
                                    // The polyline control keeps Vertices instead of Points, so
                                    // the ortho base is the position of the last vertex.
                                    position = this.viewPanel.GetOrthoPoint(polylineControl.Vertices[polylineControl.Vertices.Count - 1].Position, position);
                                }
                                polylineControl.ChangingLastPoint(position);
                            }
                        }
                        else if (DrawingType == DrawingTypes.CIRCLE) {
                            if (circleControl != null) {
                                if (ortho) {
                                    position = this.viewPanel.GetOrthoPoint(circleControl.Points[circleControl.Points.Count - 1], position);
                                }
                                circleControl.ChangingLastPoint(position);
                            }
                        }
                        else if (DrawingType == DrawingTypes.ELLIPSE) {
                            if (ellipseControl != null) {
                                if (ortho) {
                                    position = this.viewPanel.GetOrthoPoint(ellipseControl.Points[ellipseControl.Points.Count - 1], position);
                                }
                                ellipseControl.ChangingLastPoint(position);
                            }
                        }
                        else if (DrawingType == DrawingTypes.ARC) {
                            if (arcControl != null) {
                                if (ortho) {
                                    position = this.viewPanel.GetOrthoPoint(arcControl.Points[arcControl.Points.Count - 1], position);
                                }
                                arcControl.ChangingLastPoint(position);
                            }
                        }
                        else if (DrawingType == DrawingTypes.RAY) {
                            if (rayControl != null) {
                                if (ortho) {
                                    position = this.viewPanel.GetOrthoPoint(rayControl.Points[rayControl.Points.Count - 1], position);
                                }
                                rayControl.ChangingLastPoint(position);
                            }
                        }
                        else if (DrawingType == DrawingTypes.XLINE) {
                            if (xlineControl != null) {
                                if (ortho) {
                                    position = this.viewPanel.GetOrthoPoint(xlineControl.Points[xlineControl.Points.Count - 1], position);
                                }
                                xlineControl.ChangingLastPoint(position);
                            }
                        }
                        else if (DrawingType == DrawingTypes.ALIGNEDDIM) {
                            if (alignDimControl != null) {
                                if (ortho) {
                                    position = this.viewPanel.GetOrthoPoint(alignDimControl.Points[alignDimControl.Points.Count - 1], position);
                                }
                                alignDimControl.ChangingLastPoint(position);
                            }
                        }
                        else if (DrawingType == DrawingTypes.ARCDIM) {
                            // Dimension controls get the snapped position with no ortho
                            // correction.
                            if (arcDimControl != null) {
                                arcDimControl.ChangingLastPoint(position);
                            }
                        }
                        else if (DrawingType == DrawingTypes.RADIUSDIM) {
                            if (radiusDimControl != null) {
                                radiusDimControl.ChangingLastPoint(position);
                            }
                        }
                        else if (this.CommandType == CommandTypes.ZoomWindow) {
                            if (zoomWindowControl != null) {
                                zoomWindowControl.ChangingLastPoint(position);
                            }
                        }
                        else if (this.CommandType == CommandTypes.ExportClipboard) {
                            if (imageClipboardControl != null) {
                                imageClipboardControl.ChangingLastPoint(position);
                            }
                        }
                    }
                    break;

                case LanriLix.Modes.MustClick:
                    this.OsnapManager.OnMouseMove(i_x, i_y);
                    break;
            }
            // The crosshair center and four corners are placed CursorSize pixels away on both axes
            // and converted to world on each move, so the cursor keeps its screen size at any
            // zoom. Example: MouseX 200 with CursorSize 10 puts the corners at pixel columns 190
            // and 210.
            Teigha.Geometry.Point3d p = LanriLix.Aux.EyeToWorld(device, graphics.MouseX, graphics.MouseY);
            Teigha.Geometry.Point3d p2 = LanriLix.Aux.EyeToWorld(device, graphics.MouseX + graphics.CursorSize, graphics.MouseY + graphics.CursorSize);
            Teigha.Geometry.Point3d p3 = LanriLix.Aux.EyeToWorld(device, graphics.MouseX - graphics.CursorSize, graphics.MouseY - graphics.CursorSize);
            Teigha.Geometry.Point3d center = new Teigha.Geometry.Point3d(p.X, p.Y, 0.0);
            Teigha.Geometry.Point3d point2 = new Teigha.Geometry.Point3d(p2.X, p2.Y, 0.0);
            Teigha.Geometry.Point3d point3 = new Teigha.Geometry.Point3d(p2.X, p3.Y, 0.0);
            Teigha.Geometry.Point3d point4 = new Teigha.Geometry.Point3d(p3.X, p2.Y, 0.0);
            Teigha.Geometry.Point3d point5 = new Teigha.Geometry.Point3d(p3.X, p3.Y, 0.0);
            // The cursor control is created and added to the active view once; after that only its
            // points move.
            if (graphics.CursorControl == null) {
                using (Teigha.GraphicsSystem.View view3 = device.ActiveView) {
                    graphics.CursorControl = new LanriLix.GraphicsInterface.CursorControl(this.viewPanel.Editor, graphics, center, point2, point3, point4, point5);
                    view3.Add(graphics.CursorControl);
                }
            }
            else {
                graphics.CursorControl.Center = center;
                graphics.CursorControl.Point5 = point2;
                graphics.CursorControl.Point6 = point3;
                graphics.CursorControl.Point7 = point4;
                graphics.CursorControl.Point8 = point5;
            }
            // Invalidate makes the device redraw the moved cursor and rubber bands.
            device.Invalidate();
        }

        /// <summary>
        /// Ends the drag modes. Orbit resets its tracker, and Dolly returns to the mode saved in
        /// ReturnMode, so a middle-button pan during a command resumes that command. The default
        /// arguments let MouseLeaveEvent call it with no button.
        /// </summary>
        public void MouseUpEvent(MouseButton i_button = MouseButton.None, int i_x = 0, int i_y = 0) {
            if (viewPanel.Graphics == null) {
                return;
            }
            if (viewPanel.Graphics.IsDisposed) {
                return;
            }
            HmGraphics graphics = viewPanel.Graphics;
            if (graphics.HelperDevice?.UnderlyingDevice == null) {
                return;
            }
            switch (MouseMode) {
                case LanriLix.Modes.Orbit:
                    this.OrbitTracker.reset();
                    break;
                case LanriLix.Modes.Dolly:
                    this.IsDolly = false;
                    // Example: a middle press in Draw mode stores ReturnMode Draw; the release
                    // here restores Draw and sets ReturnMode back to Quiescent.
                    if (this.ReturnMode != LanriLix.Modes.Quiescent) {
                        MouseMode = this.ReturnMode;
                        this.ReturnMode = Modes.Quiescent;
                    }
                    else {
                        MouseMode = LanriLix.Modes.Quiescent;
                    }
                    break;
                default:
                    break;
            }
            // GetMouseUpPoint is raised for any button, with the release point in world
            // coordinates including Z.
            if (GetMouseUpPoint != null) {
                Teigha.GraphicsSystem.LayoutHelperDevice device = graphics.HelperDevice;
                if (device == null) {
                    return;
                }
                Teigha.Geometry.Point3d point = Aux.EyeToWorld(device, i_x, i_y);
                GetMouseUpPoint(new HmGeometry.HmPoint3D(point.X, point.Y, point.Z));
            }
        }

        /// <summary>
        /// Zooms about the cursor. The view is panned by the pixel offset between the cursor and
        /// the on-screen view position, zoomed, and panned back, so the content under the cursor
        /// stays near the cursor. The result is false when wheel zoom is off or the device is
        /// missing; otherwise it is true only when ReturnMode holds a mode to restore.
        /// </summary>
        public bool MouseWheelEvent(int i_x, int i_y, int i_delta) {
            bool flag = true;
            if (viewPanel.Graphics.IsDisposed) {
                return false;
            }
            if (viewPanel.Preset?.IsUseZoomWheel == false) {
                return false;
            }
            HmGraphics graphics = viewPanel.Graphics;
            Teigha.DatabaseServices.Database db = viewPanel.Document.GetDatabase();
            Teigha.GraphicsSystem.LayoutHelperDevice device = graphics.HelperDevice;
            if (device == null) {
                return false;
            }
            if (device.UnderlyingDevice == null) {
                return false;
            }
            // ZoomSensitivity is used as a factor: a positive delta zooms by 1/s and a negative
            // one by s. Example: s = 1.25 gives Zoom(0.8) for wheel up and Zoom(1.25) for wheel
            // down.
            double dZoomSensitivity = viewPanel.Preset.ZoomSensitivity;
            using (Teigha.DatabaseServices.Transaction tran = db.TransactionManager.StartTransaction()) {
                using (Teigha.DatabaseServices.DBDictionary dict = tran.GetObject(db.LayoutDictionaryId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.DBDictionary) {
                    using (Teigha.DatabaseServices.Layout layout = tran.GetObject(dict.GetAt(Teigha.DatabaseServices.LayoutManager.Current.CurrentLayout), Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.Layout) {
                        using (Teigha.GraphicsSystem.View view = graphics.GetActiveView()) {
                            Teigha.Geometry.Point3d position = view.Position;
                            // The view position is taken into device pixels so the offset to the
                            // cursor is in pixels, the unit Dolly expects.
                            position = position.TransformBy(view.WorldToDeviceMatrix);
                            int offsetX = (int)position.X;
                            int offsetY = (int)position.Y;
                            offsetX = i_x - offsetX;
                            offsetY = i_y - offsetY;
                            // Example: cursor (400,300) and view position at pixel (320,240) give
                            // offsets (80,60); the view is dollied by (-80,-60), zoomed, then
                            // dollied by (80,60).
                            this.Dolly(view, -offsetX, -offsetY);
                            view.Zoom(i_delta > 0 ? 1.0 / dZoomSensitivity : dZoomSensitivity);
                            this.Dolly(view, offsetX, offsetY);
                            Teigha.Geometry.Point3d point = LanriLix.Aux.EyeToWorld(device, i_x, i_y);
                            graphics.MouseX = i_x;
                            graphics.MouseY = i_y;
                            // As in panning, model space stores the view in the viewport table
                            // record and a layout stores it in its current Viewport.
                            if (layout.LayoutName == "Model") {
                                using (Teigha.DatabaseServices.AbstractViewTableRecord vTable = tran.GetObject(db.CurrentViewportTableRecordId, Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.AbstractViewTableRecord) {
                                    new Teigha.DatabaseServices.AbstractViewportData(vTable).SetView(view);
                                }
                            }
                            else {
                                using (Teigha.DatabaseServices.Viewport viewport = tran.GetObject(layout.CurrentViewportId, Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.Viewport) {
                                    using (Teigha.DatabaseServices.AbstractViewportData data = new Teigha.DatabaseServices.AbstractViewportData(viewport)) {
                                        data.SetView(view);
                                    }
                                }
                            }
                            // Regeneration after zooming is optional and left to RegenControl.
                            if (this.IsAutoRegen) {
                                this.RegenControl.StartRegen();
                            }
                            if (this.ReturnMode != Modes.Quiescent) {
                                flag = true;
                            }
                            else {
                                flag = false;
                            }
                        }
                    }
                }
                tran.Commit();
            }
            // The cursor corners are recomputed after zooming because CursorSize pixels now cover
            // a different world distance.
            Teigha.Geometry.Point3d p2 = LanriLix.Aux.EyeToWorld(device, graphics.MouseX, graphics.MouseY);
            Teigha.Geometry.Point3d p3 = LanriLix.Aux.EyeToWorld(device, graphics.MouseX + graphics.CursorSize, graphics.MouseY + graphics.CursorSize);
            Teigha.Geometry.Point3d p4 = LanriLix.Aux.EyeToWorld(device, graphics.MouseX - graphics.CursorSize, graphics.MouseY - graphics.CursorSize);
            Teigha.Geometry.Point3d center = new Teigha.Geometry.Point3d(p2.X, p2.Y, 0.0);
            Teigha.Geometry.Point3d point2 = new Teigha.Geometry.Point3d(p3.X, p3.Y, 0.0);
            Teigha.Geometry.Point3d point3 = new Teigha.Geometry.Point3d(p3.X, p4.Y, 0.0);
            Teigha.Geometry.Point3d point4 = new Teigha.Geometry.Point3d(p4.X, p3.Y, 0.0);
            Teigha.Geometry.Point3d point5 = new Teigha.Geometry.Point3d(p4.X, p4.Y, 0.0);
            if (graphics.CursorControl == null) {
                using (Teigha.GraphicsSystem.View view2 = device.ActiveView) {
                    graphics.CursorControl = new LanriLix.GraphicsInterface.CursorControl(this.viewPanel.Editor, graphics, center, point2, point3, point4, point5);
                    view2.Add(graphics.CursorControl);
                }
            }
            else {
                graphics.CursorControl.Center = center;
                graphics.CursorControl.Point5 = point2;
                graphics.CursorControl.Point6 = point3;
                graphics.CursorControl.Point7 = point4;
                graphics.CursorControl.Point8 = point5;
            }
            return flag;
        }

        /// <summary>
        /// A double click on the single selected DBText, strictly inside its bounding box, opens
        /// in-place editing through Edit. GetMouseDoubleClick is raised afterwards in every case
        /// that gets past the graphics checks, whether or not editing started.
        /// </summary>
        public void MouseDoubleClickEvent(MouseButton i_button, double i_x, double i_y) {
            if (viewPanel.Graphics == null) {
                return;
            }
            if (viewPanel.Graphics.IsDisposed) {
                return;
            }
            Teigha.GraphicsSystem.LayoutHelperDevice device = viewPanel.Graphics.HelperDevice;
            if (device == null) {
                return;
            }
            Teigha.Geometry.Point3d point = LanriLix.Aux.EyeToWorld(device, i_x, i_y);
            // While a text is already being edited, a double click does not start another edit.
            if (this.MouseMode != Modes.KeyInputText) {
                if (viewPanel.Graphics.IsDrawCursor) {
                    if (Selected.Count == 1) {
                        using (Teigha.DatabaseServices.Transaction tran = viewPanel.Document.GetDatabase().TransactionManager.StartTransaction()) {
                            using (Teigha.DatabaseServices.DBObject dbo = tran.GetObject(Selected[Selected.Count - 1], Teigha.DatabaseServices.OpenMode.ForWrite)) {
                                if (dbo is Teigha.DatabaseServices.DBText) {
                                    Teigha.DatabaseServices.DBText text = dbo as Teigha.DatabaseServices.DBText;
                                    LanriLix.Entities.HmText drawingText = viewPanel.Document.Entities.GetEntityByHandle(dbo.Handle.Value) as LanriLix.Entities.HmText;

                                    // Strict comparisons: a click exactly on the bounding box edge
                                    // does not start editing.
                                    if (point.X > text.Bounds.Value.MinPoint.X && point.X < text.Bounds.Value.MaxPoint.X &&
                                        point.Y > text.Bounds.Value.MinPoint.Y && point.Y < text.Bounds.Value.MaxPoint.Y) {
                                        Edit(drawingText);
                                    }
                                }
                            }
                            tran.Commit();
                        }
                    }
                }
            }
            if (GetMouseDoubleClick != null) {
                GetMouseDoubleClick(new HmGeometry.HmPoint3D(point.X, point.Y));
            }
        }

        [System.Obsolete("삭제 예정")]
        public void MakeMouseDoubleClickEvent() { }

        /// <summary>
        /// Converts the Teigha point to an HmPoint3D, keeping Z, and raises GetClickPoint when
        /// there is a subscriber.
        /// </summary>
        public void MakeGetClickPointEvent(MouseButton mouseButton, Teigha.Geometry.Point3d point) {
            if (this.GetClickPoint != null) {
                this.GetClickPoint(mouseButton, new HmGeometry.HmPoint3D(point.X, point.Y, point.Z));
            }
        }

        /// <summary>
        /// Raised from MouseMoveEvent when a grip of a lightweight polyline is hovered, with the
        /// grip's point type.
        /// </summary>
        public void MakeCreatePEditMenu(GripPointType gType) {
            if (this.CreatePEditMenu != null) {
                this.CreatePEditMenu(gType);
            }
        }

        /// <summary>
        /// Raised after selection work ends, including after erase and escape have emptied the
        /// selection.
        /// </summary>
        public void MakeSelectionEndEvent() {
            if (this.GetSelectionEnd != null) {
                this.GetSelectionEnd();
            }
        }

        public event BSplineControlPointsDragEndEventHandler BSplineControlPointsDragEnd;

        public event SelectionChangedEventHandler SelectionChanged;

        public event CommandTextEventHandler CommandTextEvent;

        public event HistoryTextEventHandler HistoryTextEvent;

        public event HistoryTextEventHandler InputCommandEvent;

        public event KeyEventHandler KeyEvent;

        public event InvalidatedEventHandler Invalidated;

        public event ZoomEventHandler ZoomEvent;

        public event GetSelectionEndEventHandler GetSelectionEnd;

        public event GetMouseDoubleClickEventHandler GetMouseDoubleClick;

        public event GetClickPointEventHandler GetClickPoint;

        public event  MouseMoveEventHandler GetMovePoint;

        public event  MouseDownEventHandler GetMouseDownPoint;

        public event MouseUpEventHandler GetMouseUpPoint;

        public event ClothoidSelectionEndEventHandler ClothoidSelectionEnd;
        public event CreatePEditMenuEventHandler CreatePEditMenu;

        public event TextBoxKeyDownEventHandler TextBoxKeyDown;

        public event TextBoxMouseDownEventHandler TextBoxMouseDown;

        /// <summary>
        /// Leaving the panel counts as a mouse release, so a pan or orbit in progress ends; then
        /// the system cursor is shown again and the drawn cursor is hidden.
        /// </summary>
        public void MouseLeaveEvent() {
            if (viewPanel.Graphics == null) {
                return;
            }
            if (viewPanel.Graphics.IsDisposed) {
                return;
            }
            HmGraphics graphics = viewPanel.Graphics;
            this.MouseUpEvent();

            CursorManager.Instance().Show(viewPanel.Graphics.IsDrawCursor);
            viewPanel.HideCursor();

        }

        /// <summary>
        /// Passes IsDrawCursor to CursorManager.Hide when the pointer enters the panel.
        /// </summary>
        public void MouseEnterEvent() {
            if (viewPanel.Graphics.IsDisposed) {
                return;
            }
            CursorManager.Instance().Hide(viewPanel.Graphics.IsDrawCursor);
        }

        /// <summary>
        /// special is a modifier code: 1 gates the letter shortcuts, and 2 means Shift during text
        /// input. In KeyInputText mode every key goes to the text box. Otherwise a typed character
        /// goes to KeyEvent first when no legacy draw command runs, and the key switch then handles
        /// cancel, delete, confirm, undo and the drawing option letters.
        /// </summary>
        public void KeyDownEvent(Key i_key, int special, char chr = '\0') {
            if (this.MouseMode == Modes.KeyInputText) {
                bool isShift = special == 2;
                this.TextBoxKeyDown?.Invoke(i_key, chr, isShift);
                return;
            }
            if (this.KeyEvent != null) {
                if (this.MouseMode != Modes.KeyInputText && DrawCommand == DrawCommandTypes.NONE) {
                    if (chr != '\0') {
                        this.KeyEvent(chr);
                        // A KeyEvent handler may start text editing; if it did, the key must not
                        // also run as a shortcut below.
                        if (this.MouseMode == Modes.KeyInputText) return;
                    }
                }
            }
            switch (i_key) {
                case Key.Escape:
                    // Escape clears the command and the selection, reports the end of selection,
                    // then writes the cancel to history.
                    this.DisableCommand();
                    MakeSelectionEndEvent();
                    if (HistoryTextEvent != null) {
                        HistoryTextEvent("CANCEL");
                    }
                    break;
                case Key.Delete:
                    // Delete erases the current selection through the panel's editor and reports
                    // the now empty selection.
                    viewPanel.Editor.Erase();
                    MakeSelectionEndEvent();
                    break;
                case Key.Space:
                case Key.Enter:
                    // Space and Enter confirm. A waiting selection starts Erase or List, while
                    // Copy, Extend and Trim, which accept repeated picks, are ended.
                    if (this.SelectingForCommand) {
                        this.MouseMode = Modes.Selecting;
                        if (this.CommandType == CommandTypes.Erase) {
                            this.EditingStart(CommandTypes.Erase);
                        }
                        else if (this.CommandType == CommandTypes.List) {
                            this.CheckingStart(CommandTypes.List);
                        }
                        // Reset after the start call, so if the selection was still empty the
                        // command does not wait for another confirm.
                        this.SelectingForCommand = false;
                    }
                    else if (this.CommandType == CommandTypes.Copy || this.CommandType == CommandTypes.Extend || this.CommandType == CommandTypes.Trim) {
                        this.EditingEnd(CommandType);
                        this.DisableCommand();
                    }

                    // In Draw mode, confirm finishes the legacy tracker and then either the
                    // drawing control or the view overlay, the same as a right click.
                    if (this.MouseMode == Modes.Draw) {
                        this.DrawEnd(DrawCommand);
                        if (DrawingType != DrawingTypes.NONE) {
                            DrawingEnd(DrawingType);
                        }
                        else {
                            this.OverlayEnd(CommandType);
                        }
                            viewPanel?.Update();
                    }
                    break;
                case Key.Z:
                    // Ctrl+Z first undoes the last polyline vertex while drawing, or the last copy
                    // placement while copying. Only outside Draw and Selecting does it clear
                    // selection and grips and undo in the document.
                    if (special == 1) {
                        if (this.MouseMode == Modes.Draw) {
                            if (DrawingType == DrawingTypes.POLYLINE && polylineControl != null) {
                                this.polylineControl.OverlayUndo();
                                viewPanel?.Update();
                                return;
                            }
                        }
                        else if (this.MouseMode == Modes.Selecting) {
                            if (CommandType == CommandTypes.Copy && copyControl != null) {
                                copyControl.OverlayUndo();
                                viewPanel?.Update();
                                return;
                            }
                        }
                        else {
                            // Grips and selection are dropped before the document undo, so no grip
                            // stays attached to an entity that the undo changes or removes.
                            foreach (Teigha.DatabaseServices.ObjectId item in Selected) {
                                GripManager.RemoveEntityGrips(item, true);
                            }
                            Selected.Clear();
                            if (GripManager != null) { 
                                GripManager.InitilaizeShowGrip();
                            }
                            if (this.IsUseDocumentUndo) {
                                viewPanel.Document.Undo();
                                viewPanel?.Update();
                            }
                            viewPanel.Document.WheelMode = false;
                        }
                    }
                    break;
                case Key.Y:
                    // Ctrl+Y redoes in the document only when document undo is enabled.
                    if (special == 1 && this.IsUseDocumentUndo) {
                        viewPanel.Document.Redo();
                        viewPanel?.Update();
                    }
                    break;
                case Key.R:
                    if (special == 1) {
                        this.Regenerate();
                    }
                    break;
                case Key.E:
                    if (special == 1) {
                        this.Zoom();
                    }
                    break;
                case Key.S:
                    if (special == 1) {
                        viewPanel.Document.SaveAs();
                    }
                    break;
                case Key.O:
                    if (special == 1) {
                        this.OpenFile();
                    }
                    break;
                case Key.L:
                    if (this.MouseMode == Modes.Draw) {
                        // While drawing a polyline, L and A call the control's line and arc
                        // conversions for the segments that follow, then redraw.
                        if (DrawingType == DrawingTypes.POLYLINE && polylineControl != null) {
                            this.polylineControl.ConvertDrawingLine();
                            viewPanel?.Update();
                        }
                    }
                    break;
                case Key.A:
                    if (this.MouseMode == Modes.Draw) {
                        if (DrawingType == DrawingTypes.POLYLINE && polylineControl != null) {
                                this.polylineControl.ConvertDrawingArc();
                            viewPanel?.Update();
                        }
                    }
                    break;
                case Key.C:
                    if (special == 1) {//컨트롤
                        if (this.MouseMode == Modes.Quiescent) {
                            // The clipboard export starts only from idle, so Ctrl+C during a
                            // command does nothing.
                            Command(CommandTypes.ExportClipboard);
                        }
                    }
                    else {
                        // Without the modifier, C is an option key in Draw mode: it changes the
                        // input of an arc or closes a polyline.
                        if (this.MouseMode == Modes.Draw) {
                            if (DrawingType == DrawingTypes.ARC) {
                                // The arc input type can change only when exactly one point has
                                // been placed.
                                if (arcControl != null && arcControl.Points.Count == 1) {
                                    arcControl.ConvertDrawingType(DrawingArcTypes.StartCenterEndPoint);
                                        viewPanel?.Update();
                                    }
                            }
                            else if (DrawingType == DrawingTypes.POLYLINE) {
                                if (polylineControl != null) {
                                    // Closing the polyline is followed by DisableCommand, which
                                    // ends the drawing through DrawingEnd.
                                    polylineControl.Closed();
                                    this.DisableCommand();
                                }
                            }
                        }
                    }
                    break;
                case Key.P:
                    if (this.MouseMode == Modes.Draw) {
                        if (DrawingType == DrawingTypes.ARC) {
                            // P switches the arc to three-point input under the same one-point
                            // condition.
                            if (arcControl != null && arcControl.Points.Count == 1) {
                                arcControl.ConvertDrawingType(DrawingArcTypes.ThreePoints);
                                viewPanel?.Update();
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Entry for mouse presses. It converts the click to world, raises GetClickPoint, and
        /// dispatches on MouseMode to the handlers below. A middle press outside Orbit starts a pan
        /// that remembers the current mode, or is ignored when the preset disallows panning.
        /// </summary>
        public void MouseDownEvent(MouseButton i_button, int i_x, int i_y) {
            if (viewPanel.Graphics == null) {
                return;
            }
            if (viewPanel.Graphics.IsDisposed) {
                return;
            }
            HmGraphics graphics = viewPanel.Graphics;
            Teigha.GraphicsSystem.LayoutHelperDevice device = graphics.HelperDevice;
            if (device == null) {
                return;
            }
            if (this.MouseMode != Modes.RoadClick) {
                // The road flag is kept only across consecutive clicks in RoadClick mode.
                this.isPossibleAnyClickFlag = false;
            }
            if (this.MouseMode != Modes.Orbit && i_button == MouseButton.Middle) {
                if (viewPanel?.Preset?.IsUsePan ?? false) {
                    // An undo record with grouping off is started before the pan writes the view
                    // into the database.
                    viewPanel.Document.StartUndo(undoGrouping: false, undoActive: false);
                    // MouseUpEvent restores the saved mode; the switch below now sees Dolly and
                    // sets the pan anchor.
                    this.ReturnMode = this.MouseMode;
                    this.MouseMode = Modes.Dolly;
                }
                else {
                    return;
                }
            }
            Teigha.Geometry.Point3d point = LanriLix.Aux.EyeToWorld(device, i_x, i_y);
            // GetClickPoint is raised before the mode handler, so subscribers see the click before
            // any selection change it causes.
            this.MakeGetClickPointEvent(i_button, point);
            switch (MouseMode) {
                case LanriLix.Modes.Quiescent:
                    this.QuiescentModeExecute(i_button, i_x, i_y);
                    break;
                case LanriLix.Modes.Selection:
                    this.SelectionModeExecute(i_button, i_x, i_y);
                    break;
                case LanriLix.Modes.Selecting:
                    this.SelectingModeExecute(i_button, i_x, i_y);
                    break;
                case LanriLix.Modes.DragDrop:
                    this.DragDropModeExecute(i_button, i_x, i_y);
                    break;
                case LanriLix.Modes.Orbit:
                    // Orbit starts from the active view and the world point of the click.
                    this.OrbitTracker.init(graphics.GetActiveView(), LanriLix.Aux.EyeToWorld(device, i_x, i_y));
                    break;
                case LanriLix.Modes.Dolly:
                    this.StartSelPoint = new Teigha.Geometry.Point2d(i_x, i_y);
                    this.IsDolly = true;
                    break;
                case LanriLix.Modes.Draw:
                    this.DrawModeExecute(i_button, i_x, i_y);
                    break;
                case LanriLix.Modes.RoadClick:
                    this.RoadClickModeExecute(i_button, i_x, i_y);
                    break;
                case LanriLix.Modes.MustClick:
                    if (i_button == MouseButton.Left) {
                        // In MustClick mode a left click only records its world point for the
                        // osnap manager.
                        OsnapManager.LastPoint = point;
                    }
                    break;
                case LanriLix.Modes.KeyInputText: {
                        // In text editing mode clicks go to the text box with their world
                        // position.
                        TextBoxMouseDown?.Invoke(new HmGeometry.HmPoint3D(point.X, point.Y, point.Z));
                    }
                    break;
                case LanriLix.Modes.AutoCommand:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Idle-mode clicks. A middle double click zooms to extents. A right click confirms a
        /// command waiting for a selection and then the current command. A left click starts a grip
        /// drag, picks entities under the cursor, or starts a window selection on empty space.
        /// </summary>
        private void QuiescentModeExecute(MouseButton i_button, int i_x, int i_y) {
            HmGraphics graphics = this.viewPanel.Graphics;
            Teigha.Geometry.Point3d p = Aux.EyeToWorld(graphics.HelperDevice, i_x, i_y);
            if (i_button == LanriLix.MouseButton.MiddleDoubleClick) {
                this.viewPanel.ZoomExtents(-1, true);
            }
            else if (i_button == MouseButton.Right) {
                // A right click here does the same as Space or Enter in KeyDownEvent.
                if (SelectingForCommand) {
                    this.MouseMode = Modes.Selecting;
                    if (this.CommandType == CommandTypes.Erase) {
                        this.EditingStart(CommandTypes.Erase);

                    }
                    else if (this.CommandType == CommandTypes.List) {
                        this.CheckingStart(CommandTypes.List);
                    }
                    this.SelectingForCommand = false;
                }
                LanriLix.HmCommand.BaseCommand ecommand = GetCurrentCommand();
                if (ecommand != null) {
                    ecommand.Enter(LanriLix.EnterMode.OnlyEnter);
                }
            }
            else {
                // Clicking a hovered vertex grip of a polyline raises the document's vertex
                // selection event with that world point, before the grip logic below.
                if (i_button == MouseButton.Left && GripManager.IsHoverMode) {
                    var data = GripManager.SnapData;
                    if (data != null && data.pointType == GripPointType.VertexPoint) { 
                        var path = data.SubentityPath;
                        // The ids on the grip's subentity path are turned into handles to find the
                        // HmPolyline wrapper; the first polyline among them is used.
                        var handles = path.GetObjectIds().Select(id => id.Handle.Value).ToList();

                        var polylines = this.viewPanel.Document.Entities.GetHmEntityListByHandle(handles).OfType<Entities.HmPolyline>().FirstOrDefault();

                        if(polylines != null) { 
                            var point = new HmGeometry.HmPoint3D(data.Point.X, data.Point.Y, data.Point.Z);
                            this.viewPanel.Document.RaisePolylineVertexSelectionChangedEvent(polylines, new PolylineVertexSelectionChangedEventArgs(point));
                        }
                        
                    }
                }
                // On a grip hit, the HmEntity wrappers of the selection are copied into olds and
                // an undo record starts, then DragDrop mode moves the grip.
                if (GripManager.OnMouseDown(i_x, i_y)) {
                    this.olds = new List<LanriLix.Entities.HmEntity>();
                    foreach (Teigha.DatabaseServices.ObjectId id in this.Selected) {
                        LanriLix.Entities.HmEntity ent = this.viewPanel.Document.Entities.GetEntityByHandle(id.Handle.Value);
                        this.olds.Add(ent);
                    }
                    this.MouseMode = Modes.DragDrop;
                    this.viewPanel.Document.StartUndo(undoGrouping: false, undoActive: false);
                }
                else if (!this.viewPanel.Graphics.IsDrawSelectionRect) {
                    using (Teigha.GraphicsSystem.View view = graphics.GetActiveView()) {
                        Teigha.DatabaseServices.ObjectIdCollection ids = new Teigha.DatabaseServices.ObjectIdCollection();
                        view.Select(new Teigha.Geometry.Point2dCollection(new Teigha.Geometry.Point2d[] {
                                new Teigha.Geometry.Point2d(i_x - 1, i_y - 1),
                                new Teigha.Geometry.Point2d(i_x + 1, i_y + 1)
                            }), new LanriLix.SR(ids, this.viewPanel.Document.GetDatabase().CurrentSpaceId), Teigha.GraphicsSystem.SelectionMode.Point);
                    }
                    if (GetMouseDownPoint != null) {
                        GetMouseDownPoint(new HmGeometry.HmPoint3D(p.X, p.Y, p.Z));
                    }
                }
                else {
                    using (Teigha.GraphicsSystem.View view2 = graphics.GetActiveView()) {
                        Teigha.DatabaseServices.ObjectIdCollection ids2 = new Teigha.DatabaseServices.ObjectIdCollection();
                        view2.Select(new Teigha.Geometry.Point2dCollection(new Teigha.Geometry.Point2d[] {
                                new Teigha.Geometry.Point2d(i_x - this.SelectedPixelRange, i_y - this.SelectedPixelRange),
                                new Teigha.Geometry.Point2d(i_x + this.SelectedPixelRange, i_y + this.SelectedPixelRange)
                            }), new LanriLix.SR(ids2, this.viewPanel.Document.GetDatabase().CurrentSpaceId), Teigha.GraphicsSystem.SelectionMode.Point);
                        // Walks backwards so RemoveAt does not shift the ids that are still to be
                        // checked.
                        int index = ids2.Count - 1;
                        while (index >= 0) {
                            if (this.Unselectable.Contains(ids2[index])) {
                                ids2.RemoveAt(index);
                            }

                            index--;
                        }
                        if (ids2.Count > 0) {
                            // If any picked id is already selected, the method returns without
                            // changing the selection or refreshing grips, so a second click does
                            // not toggle an entity off.
                            if (this.Selected.Count > 0) {
                                foreach (Teigha.DatabaseServices.ObjectId id3 in ids2) {
                                    if (this.Selected.Contains(id3)) {
                                        return;
                                    }
                                }
                            }
                            // Each picked entity is replaced by every member of its groups,
                            // skipping ids already selected; an entity in no group is added by
                            // itself.
                            foreach (Teigha.DatabaseServices.ObjectId id4 in ids2) {
                                List<Teigha.DatabaseServices.ObjectId> groupIDs = this.viewPanel.Document.Groups.GetGroupIdsByEntityHandle(id4.Handle.Value);
                                if (groupIDs.Any()) {
                                    using (Teigha.DatabaseServices.Transaction tr = viewPanel.Document.GetDatabase().TransactionManager.StartTransaction()) {
                                        foreach (Teigha.DatabaseServices.ObjectId item in groupIDs) {
                                            using (Teigha.DatabaseServices.Group group = tr.GetObject(item, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.Group) {
                                                foreach (Teigha.DatabaseServices.ObjectId id2 in group.GetAllEntityIds()) {
                                                    if (!Selected.Contains(id2)) {
                                                        Selected.Add(id2);
                                                    }
                                                }
                                            }
                                        }
                                        tr.Commit();
                                    }
                                }
                                else {
                                    this.Selected.Add(id4);
                                }
                            }
                            // Selected was edited in place, so SelectionChanged is not raised on
                            // this path; UpdateSelection refreshes grips and raises
                            // GetSelectionEnd.
                            this.UpdateSelection(this.Selected);
                        }
                        else {
                            // A click on empty space starts a window selection anchored at that
                            // pixel.
                            this.GetCorner(i_x, i_y);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Second click of a window selection. The result is cleaned of null and erased ids, grown
        /// to whole groups, stripped of entities on locked layers, and assigned through the
        /// Selected setter before the mode returns to Quiescent.
        /// </summary>
        private void SelectionModeExecute(MouseButton i_button, int i_x, int i_y) {
            if (viewPanel.Graphics == null) {
                return;
            }
            if (viewPanel.Graphics.IsDisposed) {
                return;
            }
            HmGraphics graphics = viewPanel.Graphics;
            Teigha.GraphicsSystem.LayoutHelperDevice device = graphics.HelperDevice;
            Teigha.DatabaseServices.Database db = viewPanel.Document.GetDatabase();
            LanriLix.HmCommand.BaseCommand command = this.GetCurrentCommand();
            // A right click with a current command confirms that command instead of finishing the
            // window; MouseMode stays Selection.
            if (command != null && i_button == MouseButton.Right) {
                command.Enter(LanriLix.EnterMode.OnlyEnter);
            }
            else {
                using (Teigha.GraphicsSystem.View view = graphics.GetActiveView()) {
                    // Window when dragged left to right, Crossing otherwise. Example: anchor X 100
                    // and click X 300 give Window; click X 50 gives Crossing.
                    view.Select(new Teigha.Geometry.Point2dCollection(new Teigha.Geometry.Point2d[] {
                            this.StartSelPoint,
                            new Teigha.Geometry.Point2d(i_x, i_y)
                        }), new LanriLix.SR(this.Selected, db.CurrentSpaceId), (this.StartSelPoint.X < i_x) ? Teigha.GraphicsSystem.SelectionMode.Window : Teigha.GraphicsSystem.SelectionMode.Crossing);
                    Teigha.Geometry.Point3d point = LanriLix.Aux.EyeToWorld(device, i_x, i_y);
                    if (this.Unselectable.Count > 0) {
                        // Unselectable ids are removed from Selected in place before the command
                        // and the filtering below see it.
                        this.RemoveUnselectableFromSelection();
                    }
                }
                // The current command is told the selection is done before the editor filters it.
                if (command != null) {
                    command.Enter(LanriLix.EnterMode.Selection);
                }

                // A new collection is built: ids that are null or were erased meanwhile lose their
                // grips and are left out.
                Teigha.DatabaseServices.ObjectIdCollection selected = new Teigha.DatabaseServices.ObjectIdCollection();
                foreach (Teigha.DatabaseServices.ObjectId id in this.Selected) {
                    if (id.IsNull || id.IsErased) {
                        this.GripManager.RemoveEntityGrips(id, true);
                    }
                    else {
                        selected.Add(id);
                    }
                }

                List<long> handles = new List<long>();
                foreach (Teigha.DatabaseServices.ObjectId item in selected) {
                    handles.Add(item.Handle.Value);
                }

                // All kept handles are looked up in one call to find the groups they belong to.
                List<Teigha.DatabaseServices.ObjectId> groupIDs = this.viewPanel.Document.Groups.GetGroupIdsByEntityHandles(handles);
                using (Teigha.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction()) {
                    foreach (Teigha.DatabaseServices.ObjectId item in groupIDs) {
                        Teigha.DatabaseServices.Group group = tr.GetObject(item, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.Group;
                        // Ids that do not open as a Group are skipped.
                        if (group == null) {
                            continue;
                        }

                        foreach (Teigha.DatabaseServices.ObjectId id2 in group.GetAllEntityIds()) {
                            if (!selected.Contains(id2)) {
                                selected.Add(id2);
                            }
                        }
                    }
                    tr.Commit();
                }

                Teigha.DatabaseServices.ObjectIdCollection removalIDs = new Teigha.DatabaseServices.ObjectIdCollection();
                List<string> layers = new List<string>();
                using (Teigha.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction()) {
                    // Names of locked layers are gathered first; entities are opened to check
                    // their layer only when at least one layer is locked.
                    foreach (Teigha.DatabaseServices.ObjectId lid in tr.GetObject(viewPanel.Document.GetDatabase().LayerTableId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.LayerTable) {
                        Teigha.DatabaseServices.LayerTableRecord ltr = tr.GetObject(lid, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.LayerTableRecord;
                        if (ltr.IsLocked) {
                            layers.Add(ltr.Name);
                        }
                    }

                    if (layers.Any()) {
                        foreach (Teigha.DatabaseServices.ObjectId item in selected) {
                            // forceOpenOnLockedLayer is true because the entities being checked
                            // may be on locked layers.
                            using (Teigha.DatabaseServices.Entity en = tr.GetObject(item, Teigha.DatabaseServices.OpenMode.ForRead, false, true) as Teigha.DatabaseServices.Entity) {
                                if (layers.Contains(en.Layer)) { removalIDs.Add(item); };
                            }
                        }
                    }

                    tr.Commit();
                }

                // Removal happens after the transaction, not during the loop over selected, so the
                // collection is not changed while being enumerated.
                foreach (Teigha.DatabaseServices.ObjectId item in removalIDs) {
                    selected.Remove(item);
                }

                // The setter raises SelectionChanged with a copy of the previous ids, then
                // UpdateSelection refreshes grips.
                this.Selected = selected;
                UpdateSelection(selected);
                this.MouseMode = Modes.Quiescent;
                this.viewPanel.Update();
            }
        }

        /// <summary>
        /// Point picks for the editing and checking commands. A left click creates the command's
        /// control if needed, applies snap or ortho, and adds the point; commands with a fixed
        /// point count run EditEntity and end once it is reached. A right click ends the repeating
        /// commands Copy, Extend and Trim.
        /// </summary>
        private void SelectingModeExecute(MouseButton button, int x, int y) {
            if (viewPanel.Graphics == null) {
                return;
            }
            if (viewPanel.Graphics.IsDisposed) {
                return;
            }
            HmGraphics graphics = viewPanel.Graphics;
            Teigha.Geometry.Point3d point = Aux.EyeToWorld(graphics.HelperDevice, x, y);
            Teigha.Geometry.Point3d position = point;
            bool ortho = false;
            if (graphics.OsnapControl?.SnapPoint != null) {
                // The snapped point keeps the cursor's Z here, while MouseMoveEvent previews it at
                // Z 0.
                position = new Teigha.Geometry.Point3d(graphics.OsnapControl.SnapPoint.X, graphics.OsnapControl.SnapPoint.Y, point.Z);
            }
            else if (this.viewPanel.EnableOrtho) {
                ortho = true;
            }
            if (button == MouseButton.Left) {
                if (this.CommandType == CommandTypes.Move) {
                    if (this.moveControl == null) {
                        this.moveControl = new LanriLix.View.Wpf.Controls.EditingControls.MoveControl(graphics.GetActiveView(), viewPanel.Document);
                        this.moveControl.SelectedEntities = this.Selected;
                    }
                    // Ortho applies only from the second point onward, measured from the base
                    // point Points[0].
                    if (this.moveControl.Points.Count > 0 & ortho == true) {
                        position = this.viewPanel.GetOrthoPoint(this.moveControl.Points[0], position);
                    }
                    this.moveControl.AddPoint(position);
                    // Move needs a base point and a destination: the second point runs the edit,
                    // ends the command and clears the selection.
                    if (this.moveControl.Points.Count == 2) {
                        this.moveControl.EditEntity();
                        this.EditingEnd(CommandType);
                        this.DisableCommand();
                    }
                }
                else if (this.CommandType == CommandTypes.Copy) {
                    if (this.copyControl == null) {
                        this.copyControl = new LanriLix.View.Wpf.Controls.EditingControls.CopyControl(graphics.GetActiveView(), viewPanel.Document);
                        this.copyControl.SelectedEntities = this.Selected;
                    }
                    if (this.copyControl.Points.Count > 0 & ortho == true) {
                        position = this.viewPanel.GetOrthoPoint(this.copyControl.Points[0], position);
                    }
                    // Copy keeps adding destinations with no limit; Enter, Space or a right click
                    // ends it.
                    this.copyControl.AddPoint(position);
                }
                else if (this.CommandType == CommandTypes.Rotate) {
                    if (this.rotateControl == null) {
                        this.rotateControl = new LanriLix.View.Wpf.Controls.EditingControls.RotateControl(graphics.GetActiveView(), viewPanel.Document);
                        this.rotateControl.SelectedEntities = this.Selected;
                    }
                    if (this.rotateControl.Points.Count > 0 & ortho == true) {
                        position = this.viewPanel.GetOrthoPoint(this.rotateControl.Points[0], position);
                    }
                    this.rotateControl.AddPoint(position);
                    // Rotate also finishes on its second point.
                    if (this.rotateControl.Points.Count == 2) {
                        this.rotateControl.EditEntity();
                        this.EditingEnd(CommandType);
                        this.DisableCommand();
                    }
                }
                else if (this.CommandType == CommandTypes.Mirror) {
                    if (this.mirrorControl == null) {
                        this.mirrorControl = new LanriLix.View.Wpf.Controls.EditingControls.MirrorControl(graphics.GetActiveView(), viewPanel.Document);
                        this.mirrorControl.SelectedEntities = this.Selected;
                    }
                    if (this.mirrorControl.Points.Count > 0 & ortho == true) {
                        position = this.viewPanel.GetOrthoPoint(this.mirrorControl.Points[0], position);
                    }
                    this.mirrorControl.AddPoint(position);
                    // Mirror finishes on its second point.
                    if (this.mirrorControl.Points.Count == 2) {
                        this.mirrorControl.EditEntity();
                        this.EditingEnd(CommandType);
                        this.DisableCommand();
                    }
                }
                else if (this.CommandType == CommandTypes.Offset) {
                    if (this.offsetControl == null) {
                        this.offsetControl = new LanriLix.View.Wpf.Controls.EditingControls.OffsetControl(graphics.GetActiveView(), viewPanel.Document);
                        this.offsetControl.SelectedEntities = this.Selected;
                    }
                    this.offsetControl.AddPoint(position);
                    // Offset takes no ortho correction and finishes on its fourth point.
                    if (this.offsetControl.Points.Count == 4) {
                        this.offsetControl.EditEntity();
                        this.EditingEnd(this.CommandType);
                        this.DisableCommand();
                    }
                }
                else if (this.CommandType == CommandTypes.Trim) {
                    if (this.trimControl == null) {
                        this.trimControl = new LanriLix.View.Wpf.Controls.EditingControls.TrimControl(graphics.GetActiveView(), viewPanel.Document);
                        this.trimControl.SelectedEntities = this.Selected;
                    }
                    // Trim and Extend pick one curve inside the pick box on each click and edit it
                    // at once; they stay active for more picks.
                    if (this.trimControl.SelectCurve(x, y, graphics, this.SelectedPixelRange)) {
                        this.trimControl.EditEntity();
                        viewPanel.Update();
                    }
                }
                else if (this.CommandType == CommandTypes.Extend) {
                    if (this.extendControl == null) {
                        this.extendControl = new LanriLix.View.Wpf.Controls.EditingControls.ExtendControl(graphics.GetActiveView(), viewPanel.Document);
                        this.extendControl.SelectedEntities = this.Selected;
                    }
                    if (this.extendControl.SelectCurve(x, y, graphics, this.SelectedPixelRange)) {
                        this.extendControl.EditEntity();
                        viewPanel.Update();
                    }
                }
                else if (this.CommandType == CommandTypes.Dist) {
                    // Dist needs no selection; two points finish it through CheckingEnd.
                    if (this.distControl == null) {
                        this.distControl = new LanriLix.View.Wpf.Controls.CheckingControls.DistControl(graphics.GetActiveView(), viewPanel.Document);
                    }
                    if (this.distControl.Points.Count > 0 & ortho == true) {
                        position = this.viewPanel.GetOrthoPoint(this.distControl.Points[0], position);
                    }
                    this.distControl.AddPoint(position);
                    if (this.distControl.Points.Count == 2) {
                        this.CheckingEnd(this.CommandType);
                    }
                }
                else if (this.CommandType == CommandTypes.List) {

                }
                else if (this.CommandType == CommandTypes.MJoin) {
                    if (this.mjoinControl == null) {
                        this.mjoinControl = new LanriLix.View.Wpf.Controls.EditingControls.MJoinControl(graphics.GetActiveView(), viewPanel.Document);
                        this.mjoinControl.SelectedEntities = this.Selected;
                    }
                    this.mjoinControl.AddPoint(position);
                    // MJoin adds points without ortho and finishes on the second.
                    if (this.mjoinControl.Points.Count == 2) {
                        this.mjoinControl.EditEntity();
                        this.EditingEnd(CommandType);
                        this.DisableCommand();
                    }
                }
            }
            else if (button == MouseButton.Right) {
                // A right click ends only the repeating commands; other commands ignore it in this
                // mode.
                if (this.CommandType == CommandTypes.Copy ||
                            this.CommandType == CommandTypes.Extend ||
                            this.CommandType == CommandTypes.Trim) {
                    this.EditingEnd(this.CommandType);
                    this.viewPanel?.Update();
                    this.DisableCommand();
                }
            }
        }

        /// <summary>
        /// Draw-mode clicks. A left click feeds the legacy tracker for DrawCommand, then the
        /// overlay control for DrawingType, or the ZoomWindow or ExportClipboard overlay; each
        /// control finishes when its point count is reached. A right click ends whatever drawing or
        /// overlay is open and redraws.
        /// </summary>
        private void DrawModeExecute(MouseButton i_button, int i_x, int i_y) {
            if (viewPanel.Graphics == null) {
                return;
            }
            if (viewPanel.Graphics.IsDisposed) {
                return;
            }
            HmGraphics graphics = viewPanel.Graphics;
            Teigha.Geometry.Point3d position = Aux.EyeToWorld(graphics.HelperDevice, i_x, i_y);
            bool ortho = false;
            // The snap point replaces the cursor position and keeps its Z; ortho is used only
            // without a snap.
            if (graphics.OsnapControl?.SnapPoint != null) {
                position = new Teigha.Geometry.Point3d(graphics.OsnapControl.SnapPoint.X, graphics.OsnapControl.SnapPoint.Y, position.Z);
            }
            else if (this.viewPanel.EnableOrtho) {
                ortho = true;
            }
            if (i_button == MouseButton.Left) {
                if (DrawCommand == DrawCommandTypes.LINE) {
                    // Line tracker: the first click creates it with the start point, and the
                    // second adds the end and finishes through DrawEnd.
                    if (LineTracker == null) {
                        LineTracker = new LineTracker(graphics.GetActiveView(), viewPanel.Document);
                        LineTracker.AddPoint(position);
                        MoveNextStep(DrawSubCommandTypesForLine.AddStartPoint);
                    }
                    else {
                        LineTracker.AddPoint(position);
                        DrawEnd(DrawCommand);
                    }
                }
                else if (DrawCommand == DrawCommandTypes.POLYLINE) {
                    // The polyline tracker takes points until Enter, Space or a right click ends
                    // it.
                    if (PolylineTracker == null) {
                        PolylineTracker = new PolylineTracker(graphics.GetActiveView(), viewPanel.Document);
                    }
                    PolylineTracker.AddPoint(position);
                    MoveNextStep(DrawSubCommandTypesForPolyline.AddStartPoint);
                }
                else if (DrawCommand == DrawCommandTypes.CIRCLE) {
                    if (CircleTracker == null) {
                        CircleTracker = new CircleTracker(graphics.GetActiveView(), viewPanel.Document);
                        CircleTracker.AddPoint(position);
                        MoveNextStep(DrawSubCommandTypesForCircle.AddCenter);
                    }
                    else {
                        CircleTracker.AddPoint(position);
                        DrawEnd(DrawCommand);
                    }
                }
                if (DrawingType == LanriLix.DrawingTypes.LINE) {
                    if (lineControl == null) {
                        lineControl = new LanriLix.View.Wpf.Controls.DrawingControls.DrawingLineControl(graphics.GetActiveView(), viewPanel.Document);
                    }
                    // Line, ray and xline controls keep taking points until ended by confirm,
                    // right click or Escape.
                    if (lineControl.Points.Count > 0 & ortho == true) {
                        position = this.viewPanel.GetOrthoPoint(lineControl.Points[lineControl.Points.Count - 1], position);
                    }
                    lineControl.AddPoint(position);
                }
                else if (DrawingType == LanriLix.DrawingTypes.POLYLINE) {
                    if (polylineControl == null) {
                        polylineControl = new LanriLix.View.Wpf.Controls.DrawingControls.DrawingPolylineControl(graphics.GetActiveView(), viewPanel.Document);
                    }
                    // Ortho is taken from the last vertex whenever the control has a vertex list.
                    if (polylineControl.Vertices != null & ortho == true) {
                        position = this.viewPanel.GetOrthoPoint(polylineControl.Vertices[polylineControl.Vertices.Count - 1].Position, position);
                    }
                    polylineControl.AddPoint(position);
                    MoveNextStep(SubcommandTypesDrawingPolyline.AddStartPoint);
                }
                else if (DrawingType == LanriLix.DrawingTypes.CIRCLE) {
                    if (circleControl == null) {
                        circleControl = new LanriLix.View.Wpf.Controls.DrawingControls.DrawingCircleControl(graphics.GetActiveView(), viewPanel.Document);
                    }
                    if (circleControl.Points.Count > 0 & ortho == true) {
                        position = this.viewPanel.GetOrthoPoint(circleControl.Points[circleControl.Points.Count - 1], position);
                    }
                    circleControl.AddPoint(position);
                    // A circle completes on its second point; ellipse, arc and aligned dimension
                    // complete on their third.
                    if (circleControl.Points.Count > 1) {
                        circleControl.CreateModel();
                        DrawingEnd(DrawingType);
                    }
                }
                else if (DrawingType == LanriLix.DrawingTypes.ELLIPSE) {
                    if (ellipseControl == null) {
                        ellipseControl = new LanriLix.View.Wpf.Controls.DrawingControls.DrawingEllipseControl(graphics.GetActiveView(), viewPanel.Document);
                    }
                    if (ellipseControl.Points.Count > 0 & ortho == true) {
                        position = this.viewPanel.GetOrthoPoint(ellipseControl.Points[ellipseControl.Points.Count - 1], position);
                    }
                    ellipseControl.AddPoint(position);
                    if (ellipseControl.Points.Count > 2) {
                        ellipseControl.CreateModel();
                        DrawingEnd(DrawingType);
                    }
                }
                else if (DrawingType == LanriLix.DrawingTypes.ARC) {
                    if (arcControl == null) {
                        arcControl = new LanriLix.View.Wpf.Controls.DrawingControls.DrawingArcControl(graphics.GetActiveView(), viewPanel.Document);
                    }
                    if (arcControl.Points.Count > 0 & ortho == true) {
                        position = this.viewPanel.GetOrthoPoint(arcControl.Points[arcControl.Points.Count - 1], position);
                    }
                    arcControl.AddPoint(position);
                    if (arcControl.Points.Count > 2) {
                        arcControl.CreateModel();
                        DrawingEnd(DrawingType);
                    }
                }
                else if (DrawingType == LanriLix.DrawingTypes.RAY) {
                    if (rayControl == null) {
                        rayControl = new LanriLix.View.Wpf.Controls.DrawingControls.DrawingRayControl(graphics.GetActiveView(), viewPanel.Document);
                    }
                    if (rayControl.Points.Count > 0 & ortho == true) {
                        position = this.viewPanel.GetOrthoPoint(rayControl.Points[rayControl.Points.Count - 1], position);
                    }
                    rayControl.AddPoint(position);
                }
                else if (DrawingType == LanriLix.DrawingTypes.XLINE) {
                    if (xlineControl == null) {
                        xlineControl = new LanriLix.View.Wpf.Controls.DrawingControls.DrawingXlineControl(graphics.GetActiveView(), viewPanel.Document);
                    }
                    if (xlineControl.Points.Count > 0 & ortho == true) {
                        position = this.viewPanel.GetOrthoPoint(xlineControl.Points[xlineControl.Points.Count - 1], position);
                    }
                    xlineControl.AddPoint(position);
                }
                else if (DrawingType == LanriLix.DrawingTypes.ALIGNEDDIM) {
                    if (alignDimControl == null) {
                        alignDimControl = new LanriLix.View.Wpf.Controls.DrawingControls.DrawingAlignedDimensionControl(graphics.GetActiveView(), viewPanel.Document);
                    }
                    if (alignDimControl.Points.Count > 0 & ortho == true) {
                        position = this.viewPanel.GetOrthoPoint(alignDimControl.Points[alignDimControl.Points.Count - 1], position);
                    }
                    alignDimControl.AddPoint(position);
                    if (alignDimControl.Points.Count == 3) {
                        alignDimControl.CreateModel();
                        DrawingEnd(DrawingType);
                    }
                }
                else if (DrawingType == LanriLix.DrawingTypes.ARCDIM) {
                    if (arcDimControl == null) {
                        arcDimControl = new LanriLix.View.Wpf.Controls.DrawingControls.DrawingArcDimensionControl(graphics.GetActiveView(), viewPanel.Document);
                    }
                    // Arc dimension: clicks first try to pick an arc inside the pick box; once one
                    // is picked, the next click places the dimension and ends.
                    if (!arcDimControl.IsArcSelected) {
                        arcDimControl.SelectArc(i_x, i_y, this.SelectedPixelRange);
                    }
                    else {
                        arcDimControl.AddPoint(position);
                        arcDimControl.CreateModel();
                        DrawingEnd(DrawingType);
                    }
                }
                else if (DrawingType == LanriLix.DrawingTypes.RADIUSDIM) {
                    if (radiusDimControl == null) {
                        radiusDimControl = new LanriLix.View.Wpf.Controls.DrawingControls.DrawingDimRadiusControl(graphics.GetActiveView(), viewPanel.Document);
                    }
                    // Radius dimension works the same way, with a circle pick first.
                    if (!radiusDimControl.IsCircleSelected) {
                        radiusDimControl.SelectCircle(i_x, i_y, this.SelectedPixelRange);
                    }
                    else {
                        radiusDimControl.AddPoint(position);
                        radiusDimControl.CreateModel();
                        DrawingEnd(DrawingType);
                    }
                }
                else if (this.CommandType == CommandTypes.ZoomWindow) {
                    if (zoomWindowControl == null) {
                        zoomWindowControl = new LanriLix.View.Wpf.Controls.ViewingControls.ZoomWindowControl(graphics.GetActiveView(), viewPanel.Document);
                    }
                    zoomWindowControl.AddPoint(position);
                    // The two corners are sorted into min and max per axis before zooming.
                    // Example: (50,80) then (10,120) give min (10,80) and max (50,120).
                    if (zoomWindowControl.Points.Count > 1) {
                        double minX, minY, maxX, maxY;
                        minX = zoomWindowControl.Points[0].X;
                        minY = zoomWindowControl.Points[0].Y;
                        maxX = zoomWindowControl.Points[1].X;
                        maxY = zoomWindowControl.Points[1].Y;
                        if (minX > zoomWindowControl.Points[1].X) {
                            minX = zoomWindowControl.Points[1].X;
                            maxX = zoomWindowControl.Points[0].X;
                        }
                        if (minY > zoomWindowControl.Points[1].Y) {
                            minY = zoomWindowControl.Points[1].Y;
                            maxY = zoomWindowControl.Points[0].Y;
                        }
                        viewPanel.ZoomExtents(new HmGeometry.HmPoint3D(minX, minY), new HmGeometry.HmPoint3D(maxX, maxY), -1, true);
                        zoomWindowControl.OverlayEnd();
                        zoomWindowControl = null;
                        this.MouseMode = LanriLix.Modes.Quiescent;
                        // ZoomWindow ends here on its own, without going through OverlayEnd.
                        this.CommandType = CommandTypes.Default;
                    }
                }
                else if (this.CommandType == CommandTypes.ExportClipboard) {
                    if (imageClipboardControl == null) {
                        imageClipboardControl = new LanriLix.View.Wpf.Controls.SystemControls.ImageClipboardControl(graphics.GetActiveView(), viewPanel.Document);
                    }
                    imageClipboardControl.AddPoint(position);
                    // The export finishes on the second corner: Confirm runs before OverlayEnd,
                    // and CommandType is left as ExportClipboard.
                    if (imageClipboardControl.Points.Count > 1) {
                        imageClipboardControl.Confirm();
                        imageClipboardControl.OverlayEnd();
                        imageClipboardControl = null;
                        MouseMode = Modes.Quiescent;
                    }
                }
            }
            else if (i_button == MouseButton.Right) {
                // Right click finishes the legacy tracker and then the drawing control or view
                // overlay, the same as Enter in KeyDownEvent.
                this.DrawEnd(DrawCommand);
                if (DrawingType != DrawingTypes.NONE) {
                    DrawingEnd(DrawingType);
                }
                else {
                    this.OverlayEnd(CommandType);
                }
                    viewPanel?.Update();
            }
        }

        /// <summary>
        /// Road picking. A crossing box from x-5 to x+5 pixels is run against Selected, and the
        /// change in Selected.Count gives the number of new entities. CheckClothoidSelectionTypes
        /// keeps at most one accepted new entity and records the click. Two selected entities with
        /// two recorded clicks raise ClothoidSelectionEnd.
        /// </summary>
        private void RoadClickModeExecute(MouseButton i_button, int i_x, int i_y) {
            if (viewPanel.Graphics == null) {
                return;
            }
            if (viewPanel.Graphics.IsDisposed) {
                return;
            }
            HmGraphics graphics = viewPanel.Graphics;
            Teigha.Geometry.Point3d position = Aux.EyeToWorld(graphics.HelperDevice, i_x, i_y);
            if (i_button == MouseButton.Left) {
                int stCount = Selected.Count;
                log4netManager.StaticLogger.Debug("#### 원래 Select되있던것 : " + stCount);
                using (Teigha.GraphicsSystem.View view = graphics.GetActiveView()) {
                    view.Select(new Teigha.Geometry.Point2dCollection(new Teigha.Geometry.Point2d[] {
                            new Teigha.Geometry.Point2d(i_x - 5, i_y - 5),
                            new Teigha.Geometry.Point2d(i_x + 5, i_y + 5)
                        }), new LanriLix.SR(this.Selected, viewPanel.Document.GetDatabase().CurrentSpaceId), Teigha.GraphicsSystem.SelectionMode.Crossing);
                }
                int result = Selected.Count - stCount;
                log4netManager.StaticLogger.Debug("#### 추가적으로 Select된것 : " + result);
                if (result > 0) {
                    // Only ids past stCount are examined, so entities picked on earlier clicks
                    // stay selected.
                    this.isPossibleAnyClickFlag = this.CheckClothoidSelectionTypes(stCount, position); // position is clicked point
                    // Highlight only: grips are not shown for road picks.
                    UpdateSelection(Selected, true);
                    if (Selected.Count == 2) {
                        // Example with CommandRoad's types: the first click picks a Circle and
                        // records one point; the second picks a Line and records a second point,
                        // so Selected holds two ids and the event fires with both clicks.
                        if (ClothoidClickedPoints.Count == 2) {
                            MakeClothoidSelectionEndEvent(ClothoidClickedPoints[0], ClothoidClickedPoints[1]);
                        }
                        else {
                            log4netManager.StaticLogger.Debug("clothoidClickedPoints.Count = " + ClothoidClickedPoints.Count);
                        }
                    }
                }
                else if (isPossibleAnyClickFlag && ClothoidClickedPoints.Count > 0) {
                    MakeClothoidSelectionEndEvent(ClothoidClickedPoints[0], position);
                }
            }
        }


        /// <summary>
        /// Converts both Teigha points to HmPoint3D through their coordinate arrays and raises
        /// ClothoidSelectionEnd when subscribed.
        /// </summary>
        public void MakeClothoidSelectionEndEvent(Teigha.Geometry.Point3d i_firstPoint, Teigha.Geometry.Point3d i_secondPoint) {
            if (this.ClothoidSelectionEnd != null) {
                this.ClothoidSelectionEnd(new HmGeometry.HmPoint3D(i_firstPoint.ToArray()), new HmGeometry.HmPoint3D(i_secondPoint.ToArray()));
            }
        }

        /// <summary>
        /// Only raises Invalidated; the redraw is left to its subscribers.
        /// </summary>
        public void Invalidate() {
            if (this.Invalidated != null) {
                this.Invalidated();
            }
        }

        /// <summary>
        /// Only raises ZoomEvent; the zoom itself is done by whatever handles it.
        /// </summary>
        public void Zoom() {
            if (this.ZoomEvent != null) {
                this.ZoomEvent();
            }
        }

        /// <summary>
        /// Clears editor state and disposes the drawn cursor before the document opens, then
        /// rebuilds the graphics and zooms to extents when the file has entities.
        /// </summary>
        internal void OpenFile() {
            DravoTo document = this.viewPanel.Document;
            if (GetViewPanel().Editor != null) {
                GetViewPanel().Editor.DisableCommand();
                GetViewPanel().Editor.CursorControlDispose();
            }
            document.Open(false);
            viewPanel.NewGraphics();
            if (document.Entities.Count > 0) {
                GetViewPanel().ZoomExtents(-1, false);
            }
        }

        public bool IsAutoRegen { get; set; }

        public bool IsDrawCoordinate { get; set; }

        /// <summary>
        /// Returns the panel passed to the constructor.
        /// </summary>
        public LanriLix.View.Wpf.ViewPanel GetViewPanel() {
            return this.viewPanel;
        }

        /// <summary>
        /// Only HmText starts editing. A TextBoxControl is created over the text, the cursor is
        /// hidden, an undo group starts when no legacy draw command runs, and KeyInputText mode
        /// sends key and mouse input to the text box events.
        /// </summary>
        public void Edit(LanriLix.Entities.HmEntity hEnt) {
            HmGraphics graphics = viewPanel.Graphics;
            if (hEnt is LanriLix.Entities.HmText) {
                LanriLix.Entities.HmText text = hEnt as LanriLix.Entities.HmText;
                HmSymbolTableRecord textStyle = null;
                viewPanel.Document.TextStyles.GetItembyName(text.TextStyleName, ref textStyle);
                new LanriLix.GraphicsInterface.TextBoxControl(graphics, this, hEnt);
                viewPanel.HideCursor();
                if (viewPanel.Document.WheelMode) {
                    viewPanel.Document.WheelMode = false;
                }
                if (DrawCommand == DrawCommandTypes.NONE) {
                    viewPanel.Document.StartUndo(undoGrouping: true, undoActive: false);
                }
                this.MouseMode = Modes.KeyInputText;
                // With IsDrawCursor off, the panel stops drawing its cursor while the text is
                // edited.
                viewPanel.IsDrawCursor = false;
            }
        }

        /// <summary>
        /// Deletes the selected entities from the database and from the document's in-memory
        /// structures: the entity map, the quadtree and its hash, and the grips. Erased ids, Solid
        /// entities and entities on locked layers are skipped. Selected is cleared afterwards
        /// without raising SelectionChanged.
        /// </summary>
        public void Erase() {
            viewPanel.Document.StartUndo(undoGrouping: false, undoActive: false);

            using (Teigha.DatabaseServices.Transaction tran = viewPanel.Document.GetDatabase().TransactionManager.StartTransaction()) {
                foreach (Teigha.DatabaseServices.ObjectId id in Selected) {
                    if (id.IsErased) { continue; }
                    using (Teigha.DatabaseServices.Entity entity = tran.GetObject(id, Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.Entity) {
                        if (entity is Teigha.DatabaseServices.Solid) { continue; }
                        using (Teigha.DatabaseServices.LayerTableRecord ltr = tran.GetObject(entity.LayerId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.LayerTableRecord) {
                            if (ltr.IsLocked) { continue; }
                            LanriLix.Entities.HmEntity temp;
                            // Each erasable id is expected to have an HmEntity in
                            // EntityDictionary, because temp.Handle is read below.
                            viewPanel.Document.Entities.EntityDictionary.TryGetValue(id.Handle.Value, out temp);
                            viewPanel.Document.Entities.RemoveHmOnly(temp);
                            // The quadtree is scanned one object at a time for the entity's id,
                            // and only the first match is removed.
                            var tempTreeObject = viewPanel.Document.Entities.QTree.GetAllObjects();
                            if (tempTreeObject.Any()) {
                                QTreeObject deleteQTree = null;
                                foreach(QTreeObject tempTree in tempTreeObject) {
                                    if(tempTree.ObjectId == entity.ObjectId) {
                                        deleteQTree = tempTree;
                                        break;
                                    }
                                }
                                if (deleteQTree != null) viewPanel.Document.Entities.QTree.Remove(deleteQTree);
                            }
                            viewPanel.Document.Entities.QTreeObjectHash.Remove(temp.Handle);
                            GripManager.RemoveEntityGrips(id, true);
                            // The database erase comes last, after the in-memory structures and
                            // grips no longer refer to the entity.
                            entity.Erase();
                        }
                    }
                }
                tran.Commit();
            }
            Selected.Clear();
            viewPanel.Update();
        }

        /// <summary>
        /// Removes a pending selection frame from the active view and forgets it; with no frame it
        /// only sets the field to null.
        /// </summary>
        private void InterruptSelection() {
            if (SelectionRect != null && viewPanel.Graphics.GetActiveView() != null) {
                viewPanel.Graphics.GetActiveView().Erase(SelectionRect);
            }
            SelectionRect = null;
        }

        /// <summary>
        /// Common refresh after a selection change: removes the selection frame, updates grips (or
        /// only highlights, as road picking asks), invalidates the device and raises
        /// GetSelectionEnd.
        /// </summary>
        public void UpdateSelection(Teigha.DatabaseServices.ObjectIdCollection i_selected, bool i_isOnlyHighlight = false) {
            this.InterruptSelection();
            GripManager.UpdateSelection(i_selected, i_isOnlyHighlight);
            viewPanel.Graphics.HelperDevice.Invalidate();
            MakeSelectionEndEvent();
        }

        [System.Obsolete("이 메서드는 더 이상 사용되지 않음.")]
        public List<Teigha.DatabaseServices.Entity> GetSelectedEntities() {
            List<Teigha.DatabaseServices.Entity> list = new List<Teigha.DatabaseServices.Entity>();
            if (this.Selected == null) {
                return list;
            }
            foreach (Teigha.DatabaseServices.ObjectId id in this.Selected) {
                using (Teigha.DatabaseServices.Entity entity = id.GetObject(Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.Entity) {
                    list.Add((entity as Teigha.Runtime.RXObject).Clone() as Teigha.DatabaseServices.Entity);
                }
            }
            return list;
        }

        /// <summary>
        /// Hands out the live collection by reference, so changes made by the caller change the
        /// selection directly.
        /// </summary>
        public bool GetSelectedIds(ref Teigha.DatabaseServices.ObjectIdCollection i_collectionId) {
            i_collectionId = this.Selected;
            return true;
        }

        /// <summary>
        /// Also returns the live collection, not a copy.
        /// </summary>
        public Teigha.DatabaseServices.ObjectIdCollection GetSelectedIds() {
            return this.Selected;
        }


        [System.Obsolete("이 메서드는 더 이상 사용되지 않음.")]
        public Teigha.DatabaseServices.DBObject GetSelectedEntity() {
            if (this.Selected.Count > 0) {
                // The last id in Selected is taken as the selected entity.
                return this.Selected[this.Selected.Count - 1].GetObject(Teigha.DatabaseServices.OpenMode.ForWrite);
            }
            return null;
        }

        /// <summary>
        /// Returns null, not an empty list, when nothing is selected.
        /// </summary>
        public List<LanriLix.Entities.HmEntity> GetSelectedHmEntities() {
            if (this.Selected.Count > 0) {
                List<long> handles = new List<long>();
                foreach (Teigha.DatabaseServices.ObjectId item in this.Selected) {
                    handles.Add(item.Handle.Value);
                }
                return viewPanel.Document.Entities.GetHmEntityListByHandle(handles);
            }
            return null;
        }

        /// <summary>
        /// The list is created on the first id, so an empty selection returns null.
        /// </summary>
        public List<long> GetSelectedHandles() {
            List<long> ids = null;
            foreach (Teigha.DatabaseServices.ObjectId id in this.Selected) {
                if (ids == null) {
                    ids = new List<long>();
                }
                ids.Add(id.Handle.Value);
            }
            return ids;
        }

        /// <summary>
        /// Adds one id unless it is already present, raises SelectionChanged with a copy of the old
        /// ids and the live collection, then refreshes grips. The result is true in every path.
        /// </summary>
        public bool SetSelectionId(Teigha.DatabaseServices.ObjectId i_id) {
            if (Selected.Contains(i_id)) {
                return true;
            }
            Teigha.DatabaseServices.ObjectIdCollection old = new Teigha.DatabaseServices.ObjectIdCollection();
            foreach (Teigha.DatabaseServices.ObjectId id in Selected) {
                old.Add(id);
            }
            Selected.Add(i_id);
            if (this.SelectionChanged != null) {
                this.SelectionChanged(old, this.Selected);
            }
            UpdateSelection(this.Selected);
            return true;
        }

        public bool SetSelectionHandle(long i_handle) {
            // The false argument means a handle not in the database is not turned into a new id.
            Teigha.DatabaseServices.ObjectId id = viewPanel.Document.GetDatabase().GetObjectId(false, new Teigha.DatabaseServices.Handle(i_handle), 0);
            return this.SetSelectionId(id);
        }

        public void AddUnselectable(Teigha.DatabaseServices.ObjectId i_id) {
            if (!this.Unselectable.Contains(i_id)) {
                this.Unselectable.Add(i_id);
            }
        }

        /// <summary>
        /// Entities whose handle is not found in the database are ignored; with no database nothing
        /// happens.
        /// </summary>
        public void AddUnselectable(LanriLix.Entities.HmEntity entity) {
            Teigha.DatabaseServices.Database db = viewPanel?.Document?.GetDatabase();
            if (db != null) {
                Teigha.DatabaseServices.Handle value = new Teigha.DatabaseServices.Handle(entity.Handle);
                Teigha.DatabaseServices.ObjectId id;
                if (db.TryGetObjectId(value, out id)) {
                    this.AddUnselectable(id);
                }
            }
        }

        /// <summary>
        /// Removes every Unselectable id from Selected in place, raising no event.
        /// </summary>
        public void RemoveUnselectableFromSelection() {
            for (int i = 0; i < this.Unselectable.Count; i++) {
                if (Selected.Contains(this.Unselectable[i])) {
                    Selected.Remove(this.Unselectable[i]);
                }
            }
        }

        /// <summary>
        /// Pans the view by a pixel offset. The negated pixel vector goes through the inverse of
        /// the screen matrix times the projection matrix, turning pixels into view-space distance
        /// before View.Dolly. Example: Dolly(view, 30, 0) starts from the vector (-30,0,0).
        /// </summary>
        public void Dolly(Teigha.GraphicsSystem.View i_view, int i_x, int i_y) {
            Teigha.Geometry.Vector3d vector = new Teigha.Geometry.Vector3d(-i_x, -i_y, 0.0);
            vector = vector.TransformBy((i_view.ScreenMatrix * i_view.ProjectionMatrix).Inverse());
            i_view.Dolly(vector);
        }

        public LanriLix.RegenControl RegenControl { get; set; }

        /// <summary>
        /// Invalidates the whole graphics model so every entity is redrawn from the database; it
        /// does nothing without live graphics.
        /// </summary>
        public void Regenerate() {
            if (viewPanel.Graphics == null) {
                return;
            }
            if (viewPanel.Graphics.IsDisposed) {
                return;
            }
            this.viewPanel.Graphics.HelperDevice.Model.Invalidate(Teigha.GraphicsSystem.InvalidationHint.kInvalidateAll);
        }

        /// <summary>
        /// Mode to return to after a middle-button pan; Quiescent means there is none.
        /// </summary>
        public Modes ReturnMode { get; set; }

        internal void DollyMode() {
            this.MouseMode = LanriLix.Modes.Dolly;
        }

        public Modes GetMouseMode() {
            return this.MouseMode;
        }

        /// <summary>
        /// The point is in screen pixels, because StartSelPoint is stored in pixels.
        /// </summary>
        public HmGeometry.HmPoint3D GetStartSelHmPoint() {
            return new HmGeometry.HmPoint3D(this.StartSelPoint.X, this.StartSelPoint.Y);
        }

        /// <summary>
        /// Null when no window selection is in progress.
        /// </summary>
        public HmGeometry.HmPoint3D GetSelRectBaseHmPoint() {
            if (this.SelectionRect == null) {
                return null;
            }
            return new HmGeometry.HmPoint3D(this.SelectionRect.BasePoint.X, this.SelectionRect.BasePoint.Y);
        }

        /// <summary>
        /// Disposes the drawn cursor and forgets it; MouseMoveEvent recreates it on the next move.
        /// </summary>
        public void CursorControlDispose() {
            if (this.GetViewPanel().Graphics != null) {
                if (this.GetViewPanel().Graphics.CursorControl != null) {
                    this.GetViewPanel().Graphics.CursorControl.Dispose();
                    this.GetViewPanel().Graphics.CursorControl = null;
                }
            }
        }

        /// <summary>
        /// General cancel. It first unwinds the state of the current mode: finishes a grip drag,
        /// removes a selection frame, ends an editing command, erases the orbit glyph, ends a
        /// drawing or overlay, or leaves road mode. It then removes all grips, raises
        /// SelectionChanged toward an empty set, clears Selected and returns to Quiescent unless
        /// the mode is MustClick. Most commands call it first to start from a clean editor.
        /// </summary>
        public void DisableCommand() {
            switch (this.MouseMode) {
                case LanriLix.Modes.DragDrop:
                    using (viewPanel.Graphics.GetActiveView()) {
                        // Ends the grip drag through DragFinal at the origin with false, then
                        // regenerates so the entities are redrawn.
                        this.GripManager.DragFinal(Teigha.Geometry.Point3d.Origin, false);
                        this.Regenerate();
                    }
                    break;
                case LanriLix.Modes.Selection:
                    this.InterruptSelection();
                    break;
                case LanriLix.Modes.Selecting:
                    if (this.CommandType != CommandTypes.Default) {
                        // EditingEnd resets CommandType to Default, so the Extend check below runs
                        // only if EditingEnd was skipped.
                        this.EditingEnd(this.CommandType);
                    }
                    if (this.CommandType == CommandTypes.Extend) {
                        this.InterruptSelection();
                        viewPanel.Update();
                    }
                    break;
                case LanriLix.Modes.Orbit:
                    if (this.OrbitTracker != null) {
                        using (Teigha.GraphicsSystem.View view = viewPanel.Graphics.GetActiveView()) {
                            // The orbit glyph is erased from the view before the tracker is reset
                            // and dropped.
                            if (this.OrbitTracker.Orbit != null) {
                                view.Erase(this.OrbitTracker.Orbit);
                                this.OrbitTracker.Orbit = null;
                            }
                            if (this.OrbitTracker != null) {
                                this.OrbitTracker.reset();
                                this.OrbitTracker = null;
                            }
                        }
                    }
                    break;
                case LanriLix.Modes.Draw:
                    // Same choice as the right-click path: a drawing control when DrawingType is
                    // set, else the view overlays.
                    if (DrawingType != DrawingTypes.NONE) {
                        DrawingEnd(DrawingType);
                    }
                    else {
                        this.OverlayEnd(CommandType);
                    }
                    break;


                case LanriLix.Modes.RoadClick:
                    this.InterruptSelection();
                    // Leaves road mode; RoadAlignmentModeEnd inside it calls this method again
                    // after setting Quiescent.
                    this.CommandClothoidEnd();
                    break;
                case LanriLix.Modes.MustClick:
                    this.InterruptSelection();
                    break;
            }
            int num = this.Selected.Count;
            foreach (Teigha.DatabaseServices.ObjectId id in this.Selected) {
                GripManager.RemoveEntityGrips(id, true);
            }

            if (SelectionChanged != null) {
                // Handlers get the live Selected as the old set, and it is cleared right after
                // they return.
                SelectionChanged(Selected, new Teigha.DatabaseServices.ObjectIdCollection());
            }

            Selected.Clear();
            if (GripManager != null) {
                GripManager.InitilaizeShowGrip();
            }
            this.drawSubCommand = 0;
            // MustClick survives a cancel; it ends only when another mode is set.
            if (this.MouseMode != Modes.MustClick) {
                this.MouseMode = LanriLix.Modes.Quiescent;
            }
            this.DrawCommand = LanriLix.DrawCommandTypes.NONE;
            if (this.SelectingForCommand) {
                this.SelectingForCommand = false;
            }
            viewPanel.Update();
        }

        /// <summary>
        /// IsOff is the stored flag, so turning a layer on passes false.
        /// </summary>
        public void LayerTurnOn(string i_name) {
            this.LayerTurnOnOff(i_name, false);
        }

        public void LayerTurnOff(string i_name) {
            this.LayerTurnOnOff(i_name, true);
        }

        /// <summary>
        /// Sets IsOff on each layer record with the given name and commits even when none matched,
        /// then invalidates the device, updates the panel and regenerates so the change shows.
        /// </summary>
        private void LayerTurnOnOff(string i_name, bool i_isOnOff) {
            Teigha.DatabaseServices.Database db = viewPanel.Document.GetDatabase();
            HmGraphics graphics = viewPanel.Graphics;
            if (db == null) {
                return;
            }
            using (Teigha.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction()) {
                using (Teigha.DatabaseServices.LayerTable layerTable = (Teigha.DatabaseServices.LayerTable)tr.GetObject(db.LayerTableId, Teigha.DatabaseServices.OpenMode.ForWrite, false)) {
                    foreach (Teigha.DatabaseServices.ObjectId id in layerTable) {
                        using (Teigha.DatabaseServices.LayerTableRecord tRecord = (Teigha.DatabaseServices.LayerTableRecord)tr.GetObject(id, Teigha.DatabaseServices.OpenMode.ForWrite)) {
                            if (tRecord.Name == i_name) { tRecord.IsOff = i_isOnOff; }
                        }
                    }
                }
                tr.Commit();
            }
            if (!graphics.HelperDevice.IsDisposed) {
                graphics.HelperDevice.Invalidate();
            }
            this.viewPanel.Update();
            this.Regenerate();
        }

        public void LayerFreezeOn(string i_name) {
            this.LayerFreezeOnOff(i_name, true);
        }

        public void LayerFreezeOff(string i_name) {
            this.LayerFreezeOnOff(i_name, false);
        }


        /// <summary>
        /// Freezes or thaws the named layer. The transaction commits and the view regenerates only
        /// when a layer with that name exists; otherwise the transaction is aborted and nothing is
        /// redrawn.
        /// </summary>
        private void LayerFreezeOnOff(string i_name, bool i_isOnOff) {
            Teigha.DatabaseServices.Database db = viewPanel.Document.GetDatabase();
            if (db == null) {
                return;
            }
            bool flag = false;
            using (Teigha.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction()) {
                using (Teigha.DatabaseServices.LayerTable layerTable = tr.GetObject(db.LayerTableId, Teigha.DatabaseServices.OpenMode.ForWrite, false) as Teigha.DatabaseServices.LayerTable) {
                    foreach (Teigha.DatabaseServices.ObjectId id in layerTable) {
                        using (Teigha.DatabaseServices.LayerTableRecord tRecord = tr.GetObject(id, Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.LayerTableRecord) {
                            if (tRecord.Name == i_name) {
                                tRecord.IsFrozen = i_isOnOff;
                                flag = true;
                            }
                        }
                    }
                }
                if (flag) {
                    tr.Commit();
                }
                else {
                    tr.Abort();
                }
            }
            if (flag) {
                this.Regenerate();
            }
        }

        /// <summary>
        /// Only switches the mode; the orbit starts on the next mouse press.
        /// </summary>
        internal void Orbit() {
            this.MouseMode = LanriLix.Modes.Orbit;
        }

        /// <summary>
        /// Filters the selection after a road pick. Ids before i_startCount are kept. Among the new
        /// ids, the first whose exact runtime type is in mustSelections is kept and the click point
        /// is added to ClothoidClickedPoints; the others are dropped. Returns true when the kept
        /// entity is a Line, and assigns the result through Selected, which raises
        /// SelectionChanged.
        /// </summary>
        public bool CheckClothoidSelectionTypes(int i_startCount, Teigha.Geometry.Point3d i_point) {
            Teigha.DatabaseServices.ObjectIdCollection notSelectedItems = new Teigha.DatabaseServices.ObjectIdCollection();
            bool result = false;
            int count = 0;
            using (Teigha.DatabaseServices.Transaction tran = viewPanel.Document.GetDatabase().TransactionManager.StartTransaction()) {
                foreach (Teigha.DatabaseServices.ObjectId id in this.Selected) {
                    if (count >= i_startCount) {
                        using (Teigha.DatabaseServices.Entity entity = tran.GetObject(id, Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.Entity) {
                            // Exact type match, so a subclass of a listed type does not qualify;
                            // with mustSelections null nothing does.
                            if (mustSelections?.Find(x => x.EntityType == entity.GetType()) != null) {
                                if (entity.GetType() == typeof(Teigha.DatabaseServices.Line)) {
                                    result = true;
                                }

                                notSelectedItems.Add(id);
                                this.ClothoidClickedPoints.Add(i_point);
                                // The break ends the scan, so later new ids are dropped even if
                                // they would match.
                                break;
                            }
                        }
                    }
                    else {
                        notSelectedItems.Add(id);
                    }
                    count++;
                }
            }
            // Example: start count 1, Selected [A, B (Arc), C (Line)], types Circle and Line: A is
            // kept, B dropped, C kept with the click point, and the result is true.
            this.Selected = notSelectedItems;
            return result;
        }

        /// <summary>
        /// Rebuilds a polyline from curves whose direction and arc bulges were found earlier by the
        /// overload that returns them. For each handle it adds the start point (order true) or end
        /// point (order false), taking the next stored bulge when the curve is an Arc, then the
        /// interior vertices of a source polyline in that direction, and for the last curve its far
        /// end. The vertices are also copied into i_polyline, and the polyline is appended to the
        /// current space with color index 1.
        /// </summary>
        public Teigha.DatabaseServices.ObjectId MakePolyline(List<long> i_handles, List<bool> i_orders, List<double> i_bulgeValues, ref HmGeometry.HmPolyline2D i_polyline) {
            Teigha.DatabaseServices.Database db = viewPanel.Document.GetDatabase();
            Teigha.DatabaseServices.Polyline polyline = new Teigha.DatabaseServices.Polyline();

            Teigha.DatabaseServices.ObjectId result;
            using (Teigha.DatabaseServices.Transaction tran = db.TransactionManager.StartTransaction()) {
                using (Teigha.DatabaseServices.BlockTableRecord blo = tran.GetObject(db.CurrentSpaceId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.BlockTableRecord) {
                    int valueIndex = 0;
                    for (int i = 0; i < i_handles.Count; i++) {
                        // false means an unknown handle is not turned into a new id.
                        Teigha.DatabaseServices.ObjectId id = db.GetObjectId(false, new Teigha.DatabaseServices.Handle(i_handles[i]), 0);
                        using (Teigha.DatabaseServices.Entity entity = tran.GetObject(id, Teigha.DatabaseServices.OpenMode.ForRead, false, false) as Teigha.DatabaseServices.Entity) {
                            double bulgeValue = 0.0;
                            Teigha.DatabaseServices.Curve curve = entity as Teigha.DatabaseServices.Curve;
                            // One stored bulge is consumed for each Arc, in handle order; other
                            // curve types get 0.
                            if (entity as Teigha.DatabaseServices.Arc != null) { bulgeValue = i_bulgeValues[valueIndex++]; }
                            if (i_orders[i]) {
                                this.AddVertex(polyline, new Teigha.Geometry.Point2d(curve.StartPoint.X, curve.StartPoint.Y), bulgeValue, 0, 0);
                            }
                            else {
                                this.AddVertex(polyline, new Teigha.Geometry.Point2d(curve.EndPoint.X, curve.EndPoint.Y), bulgeValue, 0, 0);
                            }
                            // Interior vertices only (indexes 1 to count-2); the end vertices come
                            // from the curve's own start and end points.
                            if (entity as Teigha.DatabaseServices.Polyline != null) {
                                Teigha.DatabaseServices.Polyline polylines = entity as Teigha.DatabaseServices.Polyline;
                                if (i_orders[i]) {
                                    for (int j = 1; j < polylines.NumberOfVertices - 1; j++) {
                                        Teigha.Geometry.Point2d point = polylines.GetPoint2dAt(j);
                                        this.AddVertex(polyline, new Teigha.Geometry.Point2d(point.X, point.Y), 0, 0, 0);
                                    }
                                }
                                else {
                                    for (int j = polylines.NumberOfVertices - 2; j > 0; j--) {
                                        Teigha.Geometry.Point2d point = polylines.GetPoint2dAt(j);
                                        this.AddVertex(polyline, new Teigha.Geometry.Point2d(point.X, point.Y), 0, 0, 0);
                                    }
                                }
                            }
                            // Only the last curve adds its far endpoint; for earlier curves the
                            // next curve's near point closes the segment, and AddVertex merges
                            // points that coincide.
                            if (i == i_handles.Count - 1) {
                                if (i_orders[i]) {
                                    this.AddVertex(polyline, new Teigha.Geometry.Point2d(curve.EndPoint.X, curve.EndPoint.Y), 0, 0, 0);
                                }
                                else { 
                                    this.AddVertex(polyline, new Teigha.Geometry.Point2d(curve.StartPoint.X, curve.StartPoint.Y), 0, 0, 0);
                                }
                            }
                        }
                    }
                }
                // The reading transaction is aborted because nothing in the database changed; the
                // new polyline exists only in memory until the append below.
                tran.Abort();
            }
            // The returned HmPolyline2D copies each vertex with its bulge before the polyline is
            // added to the database.
            i_polyline = new HmGeometry.HmPolyline2D();
            for (int i = 0; i < polyline.NumberOfVertices; i++) {
                Teigha.Geometry.Point2d point = polyline.GetPoint2dAt(i);
                double bulge = polyline.GetBulgeAt(i);
                i_polyline.AddVertex(new HmGeometry.HmVertex2D(new HmGeometry.HmPoint2D(point.X, point.Y), bulge));
            }
            Teigha.DatabaseServices.ObjectId newId = Teigha.DatabaseServices.ObjectId.Null;
            using (Teigha.DatabaseServices.Transaction tran2 = db.TransactionManager.StartTransaction()) {
                using (Teigha.DatabaseServices.BlockTableRecord blo = tran2.GetObject(db.CurrentSpaceId, Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.BlockTableRecord) {
                    // Database defaults are applied before appending, and the generation flag and
                    // color index 1 are set inside the same committed transaction.
                    polyline.SetDatabaseDefaults(db);
                    newId = blo.AppendEntity(polyline);
                    polyline.Plinegen = true;
                    polyline.ColorIndex = 1;
                    polyline.Dispose();
                }
                tran2.Commit();
            }
            result = newId;
            return result;
        }

        /// <summary>
        /// Chains curves given in any direction into one polyline. The first curve's direction is
        /// settled when the second is seen, by which of its endpoints touches the second curve;
        /// each later curve is oriented by whether its start meets the running end point. It
        /// returns per-curve direction in i_orders, signed arc bulges in i_bulgeValues, vertices in
        /// i_polyline and the length, appends the polyline to the current space, and returns its
        /// handle.
        /// </summary>
        public long MakePolyline(List<long> i_handles, ref double i_length, ref List<bool> i_orders, ref List<double> i_bulgeValues, ref HmGeometry.HmPolyline2D i_polyline) {
            Teigha.DatabaseServices.Database db = viewPanel.Document.GetDatabase();
            // All ref outputs are replaced, so values passed in are discarded.
            i_orders = new List<bool>();
            i_bulgeValues = new List<double>();
            i_length = 0.0;
            Teigha.DatabaseServices.Polyline polyline = new Teigha.DatabaseServices.Polyline();
            using (Teigha.DatabaseServices.Transaction tran = db.TransactionManager.StartTransaction()) {
                using (Teigha.DatabaseServices.BlockTableRecord blo = tran.GetObject(db.CurrentSpaceId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.BlockTableRecord) {
                    HmGeometry.HmPoint2D firstStartPoint = null;
                    HmGeometry.HmPoint2D firstEndPoint = null;
                    List<HmGeometry.HmPoint2D> innerPoint = new List<HmGeometry.HmPoint2D>();
                    double firstBulgeValue = 0;
                    HmGeometry.HmPoint2D currentEndPoint = null;

                    for (int i = 0; i < i_handles.Count; i++) {
                        Teigha.DatabaseServices.ObjectId id = db.GetObjectId(false, new Teigha.DatabaseServices.Handle(i_handles[i]), 0);
                        using (Teigha.DatabaseServices.Entity entity = tran.GetObject(id, Teigha.DatabaseServices.OpenMode.ForRead, false, false) as Teigha.DatabaseServices.Entity) {
                            double bulgeValue = 0.0;
                            Teigha.DatabaseServices.Curve curve = entity as Teigha.DatabaseServices.Curve;
                            // Entities that are not curves are skipped before any vertex or order
                            // is recorded for them.
                            if (curve == null) {
                                continue;
                            }
                            Teigha.Geometry.Point3d startPoint = curve.StartPoint;
                            Teigha.Geometry.Point3d endPoint = curve.EndPoint;
                            // The first curve is only remembered here: its endpoints and interior
                            // vertices wait until the second curve shows which way it runs.
                            if (i == 0) {
                                firstStartPoint = new HmGeometry.HmPoint2D(startPoint.X, startPoint.Y);
                                firstEndPoint = new HmGeometry.HmPoint2D(endPoint.X, endPoint.Y);
                                Teigha.DatabaseServices.Polyline plList = entity as Teigha.DatabaseServices.Polyline;
                                if (plList != null) {
                                    for (int j = 1; j < plList.NumberOfVertices - 1; j++) {
                                        Teigha.Geometry.Point3d point = plList.GetPoint3dAt(j);
                                        innerPoint.Add(new HmGeometry.HmPoint2D(point.X, point.Y));
                                    }
                                }
                            }
                            else if (i_handles[i] == i_handles[i - 1]) {
                                log4netManager.StaticLogger.Debug("이전과 ID가 같음");
                            }

                            Teigha.DatabaseServices.Arc arc = entity as Teigha.DatabaseServices.Arc;
                            if (arc != null) {
                                // Bulge is tan of a quarter of the arc's included angle, the
                                // standard polyline arc encoding. Example: a quarter circle has
                                // TotalAngle π/2, giving tan(π/8) ≈ 0.414; a half circle gives
                                // tan(π/4) = 1.
                                bulgeValue = Math.Tan(arc.TotalAngle / 4);
                                if (i == 0) { firstBulgeValue = Math.Tan(arc.TotalAngle / 4); }
                            }

                            if (i == 0) {
                                // A single curve is emitted start to end at once, and its bulge is
                                // recorded even when it is 0; i_orders stays empty in this case.
                                if (i_handles.Count == 1) {
                                    AddVertex(polyline, new Teigha.Geometry.Point2d(firstStartPoint.X, firstStartPoint.Y), firstBulgeValue, 0, 0);
                                    AddVertex(polyline, new Teigha.Geometry.Point2d(firstEndPoint.X, firstEndPoint.Y), 0, 0, 0);
                                    i_bulgeValues.Add(firstBulgeValue);
                                }
                                continue;
                            }

                            // firstOrder true means the first curve's end touches the second
                            // curve, so it runs start to end.
                            if (i == 1) {
                                bool firstOrder = false;
                                firstOrder = IsFirstStartPointisStart(firstStartPoint, firstEndPoint, startPoint.ToArray(), endPoint.ToArray());
                                if (firstOrder) {
                                    AddVertex(polyline, new Teigha.Geometry.Point2d(firstStartPoint.X, firstStartPoint.Y), firstBulgeValue, 0, 0);
                                    currentEndPoint = firstEndPoint;
                                    for (int j = 0; j < innerPoint.Count; j++) {
                                        AddVertex(polyline, new Teigha.Geometry.Point2d(innerPoint[j].X, innerPoint[j].Y), 0, 0, 0);
                                    }
                                }
                                else {
                                    // Running the first arc backwards flips the sign of its bulge,
                                    // because the sign gives the direction of the turn.
                                    firstBulgeValue = firstBulgeValue * -1;
                                    AddVertex(polyline, new Teigha.Geometry.Point2d(firstEndPoint.X, firstEndPoint.Y), firstBulgeValue, 0, 0);
                                    currentEndPoint = firstStartPoint;
                                    for (int j = innerPoint.Count - 1; j >= 0; j--) {
                                        AddVertex(polyline, new Teigha.Geometry.Point2d(innerPoint[j].X, innerPoint[j].Y), 0, 0, 0);
                                    }
                                }
                                i_orders.Add(firstOrder);
                                // For the first curve, only a non-zero bulge is recorded, so
                                // straight curves add nothing to i_bulgeValues.
                                if (firstBulgeValue != 0) {
                                    i_bulgeValues.Add(firstBulgeValue);
                                }
                            }

                            // currentPoint is the joint with the previous curve and becomes this
                            // curve's first vertex; currentEndPoint moves on to this curve's far
                            // end.
                            HmGeometry.HmPoint2D currentPoint = new HmGeometry.HmPoint2D(currentEndPoint.X, currentEndPoint.Y);
                            bool order = false;
                            // order true means the curve starts at the joint and is walked
                            // forward. Example: joint (10,0) with a curve from (10,0) to (20,5)
                            // gives order true and next joint (20,5).
                            if (IsPointisSameStart(currentEndPoint, startPoint.ToArray(), endPoint.ToArray())) {
                                currentEndPoint = new HmGeometry.HmPoint2D(endPoint.X, endPoint.Y);
                                order = true;
                            }
                            else {
                                currentEndPoint = new HmGeometry.HmPoint2D(startPoint.X, startPoint.Y);
                            }
                            i_orders.Add(order);
                            if (bulgeValue != 0) {
                                // A reversed arc gets a negated bulge, the same rule as for the
                                // first curve.
                                if (!order) { bulgeValue *= -1; }
                                i_bulgeValues.Add(bulgeValue);
                            }

                            // The bulge goes on the segment's start vertex, where lightweight
                            // polylines store it.
                            AddVertex(polyline, new Teigha.Geometry.Point2d(currentPoint.X, currentPoint.Y), bulgeValue, 0, 0);

                            Teigha.DatabaseServices.Polyline polylines = entity as Teigha.DatabaseServices.Polyline;
                            if (polylines != null) {
                                // Interior vertices of a source polyline follow the chosen
                                // direction and carry bulge 0.
                                if (order) {
                                    for (int j = 1; j < polylines.NumberOfVertices - 1; j++) {
                                        Teigha.Geometry.Point2d point = polylines.GetPoint2dAt(j);
                                        AddVertex(polyline, point, 0, 0, 0);
                                    }
                                }
                                else {
                                    for (int j = polylines.NumberOfVertices - 2; j > 0; j--) {
                                        Teigha.Geometry.Point2d point = polylines.GetPoint2dAt(j);
                                        AddVertex(polyline, point, 0, 0, 0);
                                    }
                                }
                            }

                            // The last curve also adds its far end, which closes the chain.
                            if (i == i_handles.Count - 1) {
                                AddVertex(polyline, new Teigha.Geometry.Point2d(currentEndPoint.X, currentEndPoint.Y), 0, 0, 0);
                            }
                        }
                    }
                }
                tran.Abort();
            }

            i_polyline = new HmGeometry.HmPolyline2D();
            for (int i = 0; i < polyline.NumberOfVertices; i++) {
                Teigha.Geometry.Point2d point = polyline.GetPoint2dAt(i);
                double bulge = polyline.GetBulgeAt(i);
                i_polyline.AddVertex(new HmGeometry.HmVertex2D(new HmGeometry.HmPoint2D(point.X, point.Y), bulge));
            }
            Teigha.DatabaseServices.ObjectId newId = Teigha.DatabaseServices.ObjectId.Null;
            using (Teigha.DatabaseServices.Transaction tran2 = db.TransactionManager.StartTransaction()) {
                using (Teigha.DatabaseServices.BlockTableRecord blo = tran2.GetObject(db.CurrentSpaceId, Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.BlockTableRecord) {
                    polyline.SetDatabaseDefaults(db);
                    newId = blo.AppendEntity(polyline);
                    polyline.Plinegen = true;
                    polyline.ColorIndex = 1;
                    // The length is read after the polyline has every vertex and has been
                    // appended.
                    i_length = polyline.Length;
                    polyline.Dispose();
                }
                tran2.Commit();
            }
            // The handle value of the new entity is returned, not its ObjectId.
            return newId.Handle.Value;
        }

        /// <summary>
        /// Same chaining as the overload above; only the order of the two list parameters differs,
        /// which keeps the two signatures distinct.
        /// </summary>
        public long MakePolyline(List<long> i_handles, ref double i_length, ref List<double> i_bulgeValues, ref List<bool> i_orders, ref HmGeometry.HmPolyline2D i_polyline) {
            Teigha.DatabaseServices.Database db = viewPanel.Document.GetDatabase();
            i_length = 0.0;
            i_orders = new List<bool>();
            i_bulgeValues = new List<double>();
            Teigha.DatabaseServices.Polyline polyline = new Teigha.DatabaseServices.Polyline();
            using (Teigha.DatabaseServices.Transaction tran = db.TransactionManager.StartTransaction()) {
                using (Teigha.DatabaseServices.BlockTableRecord blo = tran.GetObject(db.CurrentSpaceId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.BlockTableRecord) {
                    HmGeometry.HmPoint2D firstStartPoint = null;
                    HmGeometry.HmPoint2D firstEndPoint = null;
                    List<HmGeometry.HmPoint2D> innerPoint = new List<HmGeometry.HmPoint2D>();
                    double firstBulgeValue = 0;
                    HmGeometry.HmPoint2D currentEndPoint = null;

                    for (int i = 0; i < i_handles.Count; i++) {
                        Teigha.DatabaseServices.ObjectId id = db.GetObjectId(false, new Teigha.DatabaseServices.Handle(i_handles[i]), 0);
                        using (Teigha.DatabaseServices.Entity entity = tran.GetObject(id, Teigha.DatabaseServices.OpenMode.ForRead, false, false) as Teigha.DatabaseServices.Entity) {
                            double bulgeValue = 0.0;
                            Teigha.DatabaseServices.Curve curve = entity as Teigha.DatabaseServices.Curve;
                            if (curve == null) {
                                continue;
                            }
                            Teigha.Geometry.Point3d startPoint = curve.StartPoint;
                            Teigha.Geometry.Point3d endPoint = curve.EndPoint;
                            if (i == 0) {
                                firstStartPoint = new HmGeometry.HmPoint2D(startPoint.X, startPoint.Y);
                                firstEndPoint = new HmGeometry.HmPoint2D(endPoint.X, endPoint.Y);
                                Teigha.DatabaseServices.Polyline plList = entity as Teigha.DatabaseServices.Polyline;
                                if (plList != null) {
                                    for (int j = 1; j < plList.NumberOfVertices - 1; j++) {
                                        Teigha.Geometry.Point3d point = plList.GetPoint3dAt(j);
                                        innerPoint.Add(new HmGeometry.HmPoint2D(point.X, point.Y));
                                    }
                                }
                            }
                            else if (i_handles[i] == i_handles[i - 1]) {
                                log4netManager.StaticLogger.Debug("이전과 ID가 같음");
                            }

                            Teigha.DatabaseServices.Arc arc = entity as Teigha.DatabaseServices.Arc;
                            if (arc != null) {
                                // Same bulge rule: tan of a quarter of the included angle.
                                bulgeValue = Math.Tan(arc.TotalAngle / 4);
                                if (i == 0) { firstBulgeValue = Math.Tan(arc.TotalAngle / 4); }
                            }

                            if (i == 0) {
                                if (i_handles.Count == 1) {
                                    AddVertex(polyline, new Teigha.Geometry.Point2d(firstStartPoint.X, firstStartPoint.Y), firstBulgeValue, 0, 0);
                                    AddVertex(polyline, new Teigha.Geometry.Point2d(firstEndPoint.X, firstEndPoint.Y), 0, 0, 0);
                                    i_bulgeValues.Add(firstBulgeValue);
                                }
                                continue;
                            }

                            if (i == 1) {
                                // true when the first curve's end meets the second curve, so it is
                                // walked start to end.
                                bool firstOrder = IsFirstStartPointisStart(firstStartPoint, firstEndPoint, startPoint.ToArray(), endPoint.ToArray());
                                if (firstOrder) {
                                    AddVertex(polyline, new Teigha.Geometry.Point2d(firstStartPoint.X, firstStartPoint.Y), firstBulgeValue, 0, 0);
                                    currentEndPoint = firstEndPoint;
                                    for (int j = 0; j < innerPoint.Count; j++) {
                                        AddVertex(polyline, new Teigha.Geometry.Point2d(innerPoint[j].X, innerPoint[j].Y), 0, 0, 0);
                                    }
                                }
                                else {
                                    firstBulgeValue = firstBulgeValue * -1;
                                    AddVertex(polyline, new Teigha.Geometry.Point2d(firstEndPoint.X, firstEndPoint.Y), firstBulgeValue, 0, 0);
                                    currentEndPoint = firstStartPoint;
                                    for (int j = innerPoint.Count - 1; j >= 0; j--) {
                                        AddVertex(polyline, new Teigha.Geometry.Point2d(innerPoint[j].X, innerPoint[j].Y), 0, 0, 0);
                                    }
                                }
                                i_orders.Add(firstOrder);
                                if (firstBulgeValue != 0) {
                                    i_bulgeValues.Add(firstBulgeValue);
                                }
                            }

                            HmGeometry.HmPoint2D currentPoint = new HmGeometry.HmPoint2D(currentEndPoint.X, currentEndPoint.Y);
                            bool order = false;
                            // Orientation of each later curve is decided by which of its ends
                            // meets the running joint.
                            if (IsPointisSameStart(currentEndPoint, startPoint.ToArray(), endPoint.ToArray())) {
                                currentEndPoint = new HmGeometry.HmPoint2D(endPoint.X, endPoint.Y);
                                order = true;
                            }
                            else {
                                currentEndPoint = new HmGeometry.HmPoint2D(startPoint.X, startPoint.Y);
                            }
                            i_orders.Add(order);
                            if (bulgeValue != 0) {
                                if (!order) { bulgeValue *= -1; }
                                i_bulgeValues.Add(bulgeValue);
                            }

                            AddVertex(polyline, new Teigha.Geometry.Point2d(currentPoint.X, currentPoint.Y), bulgeValue, 0, 0);

                            Teigha.DatabaseServices.Polyline polylines = entity as Teigha.DatabaseServices.Polyline;
                            if (polylines != null) {
                                if (order) {
                                    for (int j = 1; j < polylines.NumberOfVertices - 1; j++) {
                                        Teigha.Geometry.Point2d point = polylines.GetPoint2dAt(j);
                                        AddVertex(polyline, point, 0, 0, 0);
                                    }
                                }
                                else {
                                    for (int j = polylines.NumberOfVertices - 2; j > 0; j--) {
                                        Teigha.Geometry.Point2d point = polylines.GetPoint2dAt(j);
                                        AddVertex(polyline, point, 0, 0, 0);
                                    }
                                }
                            }

                            if (i == i_handles.Count - 1) {
                                AddVertex(polyline, new Teigha.Geometry.Point2d(currentEndPoint.X, currentEndPoint.Y), 0, 0, 0);
                            }
                        }
                    }
                }
                tran.Abort();
            }

            i_polyline = new HmGeometry.HmPolyline2D();
            for (int i = 0; i < polyline.NumberOfVertices; i++) {
                Teigha.Geometry.Point2d point = polyline.GetPoint2dAt(i);
                double bulge = polyline.GetBulgeAt(i);
                i_polyline.AddVertex(new HmGeometry.HmVertex2D(new HmGeometry.HmPoint2D(point.X, point.Y), bulge));
            }
            Teigha.DatabaseServices.ObjectId newId = Teigha.DatabaseServices.ObjectId.Null;
            using (Teigha.DatabaseServices.Transaction tran2 = db.TransactionManager.StartTransaction()) {
                using (Teigha.DatabaseServices.BlockTableRecord blo = tran2.GetObject(db.CurrentSpaceId, Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.BlockTableRecord) {
                    polyline.SetDatabaseDefaults(db);
                    newId = blo.AppendEntity(polyline);
                    polyline.Plinegen = true;
                    polyline.ColorIndex = 1;
                    // Length is taken from the completed polyline after appending, as in the other
                    // overload.
                    i_length = polyline.Length;
                    polyline.Dispose();
                }
                tran2.Commit();
            }
            return newId.Handle.Value;
        }

        /// <summary>
        /// Appends a vertex, but when the point equals the last vertex it replaces that vertex, so
        /// the joint between two chained curves appears once. On a merge a non-zero new bulge wins;
        /// otherwise the old bulge is kept. Example: last vertex (5,0) with bulge 0.4, adding (5,0)
        /// with bulge 0, leaves (5,0) with bulge 0.4.
        /// </summary>
        private void AddVertex(Teigha.DatabaseServices.Polyline i_polyline, Teigha.Geometry.Point2d i_point, double i_bulge, double i_startWidth, double i_endWidth) {
            int count = i_polyline.NumberOfVertices;
            double bulge = i_bulge;
            bool isFirst = false;
            if (count > 0) {
                Teigha.Geometry.Point2d point = i_polyline.GetPoint2dAt(count - 1);
                double prevBulge = i_polyline.GetBulgeAt(count - 1);
                // Equality is tested with the Point2d == operator on the last stored vertex.
                if (i_point == point) {
                    bulge = prevBulge;
                    if (i_bulge != 0) {
                        bulge = i_bulge;
                    }
                    // A lone first vertex is replaced by adding the new one and then removing
                    // index 0, instead of removing it before the add.
                    if (i_polyline.NumberOfVertices == 1) {
                        isFirst = true;
                    }
                    else {
                        i_polyline.RemoveVertexAt(count - 1);
                    }
                }
            }
            i_polyline.AddVertexAt(i_polyline.NumberOfVertices, i_point, bulge, i_startWidth, i_endWidth);
            if (isFirst) {
                i_polyline.RemoveVertexAt(0);
            }
        }

        /// <summary>
        /// True only when point1 is strictly nearer to i_point than point2; a tie returns false.
        /// </summary>
        private bool IsPoint1ClosestPoint(HmGeometry.HmPoint2D i_point, double[] i_point1, double[] i_point2) {
            bool result = false;
            HmGeometry.HmPoint2D point1 = new HmGeometry.HmPoint2D(i_point1[0], i_point1[1]);
            HmGeometry.HmPoint2D point2 = new HmGeometry.HmPoint2D(i_point2[0], i_point2[1]);
            if (point1.GetDistance(i_point) < point2.GetDistance(i_point)) {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Decides the first curve's direction by matching its endpoints against the second curve's
        /// at coarser and coarser precision: 2 decimals, 1, 0, then tens, hundreds and thousands.
        /// The first level where exactly one of its ends touches the second curve decides. If both
        /// or neither touch at every level, the result is false.
        /// </summary>
        private bool IsFirstStartPointisStart(HmGeometry.HmPoint2D i_firstStartPoint, HmGeometry.HmPoint2D i_firstEndPoint, double[] i_startPoint, double[] i_endPoint) {
            double[] firstStartPoint = new double[] { i_firstStartPoint.X, i_firstStartPoint.Y };
            double[] firstEndPoint = new double[] { i_firstEndPoint.X, i_firstEndPoint.Y };
            for (int i = 2; i >= -3; i--) {
                bool firstStartStart = IsSame(firstStartPoint, i_startPoint, i);
                bool firstStartEnd = IsSame(firstStartPoint, i_endPoint, i);
                bool firstEndStart = IsSame(firstEndPoint, i_startPoint, i);
                bool firstEndEnd = IsSame(firstEndPoint, i_endPoint, i);
                // Only the first start touches, so the first curve runs end to start and the
                // result is false.
                if ((firstStartStart || firstStartEnd) && !(firstEndStart || firstEndEnd)) {
                    return false;
                }

                if (!(firstStartStart || firstStartEnd) && (firstEndStart || firstEndEnd)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when i_point meets the curve at its start. Precision coarsens as in
        /// IsFirstStartPointisStart, and a level where the point matches both ends or neither is
        /// skipped. If no level decides, the Manhattan distances decide, with a tie favoring the
        /// start. Example: point (0,0), start (0.004,0), end (9,9): at 2 decimals the start rounds
        /// to (0,0) and matches, so the result is true.
        /// </summary>
        private bool IsPointisSameStart(HmGeometry.HmPoint2D i_point, double[] i_startPoint, double[] i_endPoint) {
            double[] point = new double[] { i_point.X, i_point.Y };
            for (int i = 2; i >= -3; i--) {
                bool isEqualStart = IsSame(point, i_startPoint, i);
                bool isEqualEnd = IsSame(point, i_endPoint, i);
                if (!(isEqualStart & isEqualEnd)) {
                    if (isEqualStart) {
                        return true;
                    }
                    else if (isEqualEnd) {
                        return false;
                    }
                }

            }
            // Fallback: sum of absolute X and Y differences to each end.
            double startValue = Math.Abs(point[0] - i_startPoint[0]) + Math.Abs(point[1] - i_startPoint[1]);
            double endValue = Math.Abs(point[0] - i_endPoint[0]) + Math.Abs(point[1] - i_endPoint[1]);
            return startValue <= endValue ? true : false;
        }

        /// <summary>
        /// Compares two points after rounding every coordinate. A non-negative digit count rounds
        /// to that many decimals; a negative one divides by 10^|n| and rounds to whole units.
        /// Math.Round rounds halves to even by default. Example: n = -2 turns 151 and 249 into
        /// 1.51→2 and 2.49→2, which match, while 149 and 151 become 1 and 2, which do not.
        /// </summary>
        private bool IsSame(double[] i_point1, double[] i_point2, int i_roundDigit) {
            double x1 = 0;
            double y1 = 0;
            double x2 = 0;
            double y2 = 0;
            if (i_roundDigit < 0) {
                double dPow = Math.Pow(10, Math.Abs(i_roundDigit));
                x1 = Math.Round(i_point1[0] / dPow);
                y1 = Math.Round(i_point1[1] / dPow);
                x2 = Math.Round(i_point2[0] / dPow);
                y2 = Math.Round(i_point2[1] / dPow);
            }
            else {
                x1 = Math.Round(i_point1[0], i_roundDigit);
                y1 = Math.Round(i_point1[1], i_roundDigit);
                x2 = Math.Round(i_point2[0], i_roundDigit);
                y2 = Math.Round(i_point2[1], i_roundDigit);
            }
            if (x1 == x2 && y1 == y2) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Samples a lightweight polyline: the start point, then points at i_firstGap, i_firstGap +
        /// i_gap and so on while below the total length, then the end point. Other entity types, or
        /// polylines with fewer than two vertices, give an empty collection. i_gap must be positive
        /// for the loop to end. Example: length 10, first gap 3, gap 4 gives start, 3, 7, end.
        /// </summary>
        public Point3dCollection GetPointsByLength(Teigha.DatabaseServices.ObjectId i_id, double i_firstGap, double i_gap) {
            Teigha.DatabaseServices.Database db = viewPanel.Document.GetDatabase();
            Point3dCollection point3Dcollection = new Point3dCollection();
            using (Teigha.DatabaseServices.Transaction tran = db.TransactionManager.StartTransaction()) {
                using (Teigha.DatabaseServices.BlockTableRecord blo = tran.GetObject(db.CurrentSpaceId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.BlockTableRecord) {
                    using (Teigha.DatabaseServices.Entity entity = tran.GetObject(i_id, Teigha.DatabaseServices.OpenMode.ForRead, false, false) as Teigha.DatabaseServices.Entity) {
                        Teigha.DatabaseServices.Polyline poly = entity as Teigha.DatabaseServices.Polyline;
                        if (poly != null && poly.NumberOfVertices > 1) {
                            double dLength = poly.Length;
                            double dWalk = i_firstGap;
                            point3Dcollection.Add(new Point3d(poly.StartPoint.ToArray()));
                            while (dLength > dWalk) {
                                point3Dcollection.Add(poly.GetPointAtDist(dWalk));
                                dWalk += i_gap;
                            }
                            point3Dcollection.Add(new Point3d(poly.EndPoint.ToArray()));
                        }
                        entity.Dispose();
                    }
                }
                // The transaction only read data, so it is aborted.
                tran.Abort();
            }
            return point3Dcollection;
        }

        /// <summary>
        /// Converts the handle to an id through the document and samples that entity.
        /// </summary>
        public Point3dCollection GetPointsByLength(long i_handle, double i_firstGap, double i_gap) {
            return this.GetPointsByLength(viewPanel.Document.ChangeHandleToObjectId(i_handle), i_firstGap, i_gap);
        }

        /// <summary>
        /// Looks for a vertex equal to the given point after both are rounded to 3 decimals and
        /// returns its distance from the start through i_findValue. Returns false when the id is
        /// erased, the entity is not a Polyline, or no vertex matches.
        /// </summary>
        public bool GetLengthByPointInVertex(Teigha.DatabaseServices.ObjectId i_id, double[] i_point, ref double i_findValue) {
            Teigha.DatabaseServices.Database db = viewPanel.Document.GetDatabase();
            using (Teigha.DatabaseServices.Transaction tran = db.TransactionManager.StartTransaction()) {
                if (!i_id.IsErased) {
                    using (Teigha.DatabaseServices.BlockTableRecord blo = tran.GetObject(db.CurrentSpaceId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.BlockTableRecord) {
                        using (Teigha.DatabaseServices.Entity entity = tran.GetObject(i_id, Teigha.DatabaseServices.OpenMode.ForRead, false, false) as Teigha.DatabaseServices.Entity) {
                            Teigha.DatabaseServices.Polyline poly = entity as Teigha.DatabaseServices.Polyline;
                            if (poly != null) {
                                // Example: (12.3456, 7.0004) rounds to (12.346, 7.0) and matches a
                                // vertex stored at (12.346, 7.0).
                                double pointX = Math.Round(i_point[0], 3);
                                double pointY = Math.Round(i_point[1], 3);
                                int num = poly.NumberOfVertices;
                                for (int i = 0; i < num; i++) {
                                    Teigha.Geometry.Point3d temp = poly.GetPoint3dAt(i);
                                    double tempX = Math.Round(temp.X, 3);
                                    double tempY = Math.Round(temp.Y, 3);
                                    if (tempX == pointX && tempY == pointY) {
                                        i_findValue = poly.GetDistAtPoint(temp);
                                        return true;
                                    }
                                }
                            }
                            entity.Dispose();
                        }
                    }
                }
                tran.Abort();
            }
            return false;
        }

        public bool GetLengthByPointInVertex(long i_handle, double[] i_point, ref double i_findValue) {
            return this.GetLengthByPointInVertex(viewPanel.Document.ChangeHandleToObjectId(i_handle), i_point, ref i_findValue);
        }

        /// <summary>
        /// Distance along a lightweight polyline to a point on one of its segments. Returns -1 when
        /// the id is erased, the entity is not a Polyline, the point is off the curve, or
        /// GetDistAtPoint throws.
        /// </summary>
        public double GetLengthByPoint(Teigha.DatabaseServices.ObjectId i_id, double[] i_point) {
            Teigha.DatabaseServices.Database db = viewPanel.Document.GetDatabase();
            double dLength = -1;
            using (Teigha.DatabaseServices.Transaction tran = db.TransactionManager.StartTransaction()) {
                if (!i_id.IsErased) {
                    using (Teigha.DatabaseServices.BlockTableRecord blo = tran.GetObject(db.CurrentSpaceId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.BlockTableRecord) {
                        using (Teigha.DatabaseServices.Entity entity = tran.GetObject(i_id, Teigha.DatabaseServices.OpenMode.ForRead, false, false) as Teigha.DatabaseServices.Entity) {
                            Teigha.DatabaseServices.Polyline poly = entity as Teigha.DatabaseServices.Polyline;
                            if (poly != null) {
                                // The on-curve test runs first, so points off the polyline give -1
                                // without calling GetDistAtPoint.
                                if (this.IsPointOnPolyline(poly, new Teigha.Geometry.Point3d(i_point.ToArray()))) {
                                    try {
                                        dLength = poly.GetDistAtPoint(new Teigha.Geometry.Point3d(i_point.ToArray()));
                                    }
                                    catch (Exception e) {
                                        log4netManager.StaticLogger.Debug(e.Message);
                                        dLength = -1;
                                    }
                                }
                            }
                            entity.Dispose();
                        }
                    }
                }
                tran.Abort();
            }
            return dLength;
        }

        public double GetLengthByPoint(long i_handle, double[] i_point) {
            return this.GetLengthByPoint(viewPanel.Document.ChangeHandleToObjectId(i_handle), i_point);
        }

        /// <summary>
        /// Tests each vertex's segment, arc or line, with the geometry IsOn check and stops at the
        /// first hit; segments of other types are skipped.
        /// </summary>
        private bool IsPointOnPolyline(Teigha.DatabaseServices.Polyline i_polyline, Teigha.Geometry.Point3d i_point) {
            bool result = false;
            for (int i = 0; i < i_polyline.NumberOfVertices; i++) {
                Teigha.Geometry.Curve3d curve3D = null;
                if (i_polyline.GetSegmentType(i) == Teigha.DatabaseServices.SegmentType.Arc) {
                    curve3D = i_polyline.GetArcSegmentAt(i);
                }
                else if (i_polyline.GetSegmentType(i) == Teigha.DatabaseServices.SegmentType.Line) {
                    curve3D = i_polyline.GetLineSegmentAt(i);
                }
                if (curve3D != null) {
                    result = curve3D.IsOn(i_point);
                    if (result) {
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Distance from the start for each given point, on a lightweight Polyline or a Polyline3d;
        /// other entity types give an empty list. Points go to GetDistAtPoint as given, without an
        /// on-curve test.
        /// </summary>
        public List<double> GetLengthByPoints(Teigha.DatabaseServices.ObjectId i_id, List<double[]> i_points) {
            Teigha.DatabaseServices.Database db = viewPanel.Document.GetDatabase();
            List<double> dLengthList = new List<double>();
            using (Teigha.DatabaseServices.Transaction tran = db.TransactionManager.StartTransaction()) {
                using (Teigha.DatabaseServices.BlockTableRecord blo = tran.GetObject(db.CurrentSpaceId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.BlockTableRecord) {
                    using (Teigha.DatabaseServices.Entity entity = tran.GetObject(i_id, Teigha.DatabaseServices.OpenMode.ForRead, false, false) as Teigha.DatabaseServices.Entity) {
                        Teigha.DatabaseServices.Polyline poly = entity as Teigha.DatabaseServices.Polyline;
                        if (poly != null) {
                            for (int i = 0; i < i_points.Count; i++) {
                                double dLength = poly.GetDistAtPoint(new Teigha.Geometry.Point3d(i_points[i].ToArray()));
                                dLengthList.Add(dLength);
                            }
                            poly.GetOffsetCurves(10);
                        }
                        else {
                            Teigha.DatabaseServices.Polyline3d poly3D = entity as Teigha.DatabaseServices.Polyline3d;
                            if (poly3D != null) {
                                for (int i = 0; i < i_points.Count; i++) {
                                    double dLength = poly3D.GetDistAtPoint(new Teigha.Geometry.Point3d(i_points[i].ToArray()));
                                    dLengthList.Add(dLength);
                                }
                                poly3D.GetOffsetCurves(10);
                            }
                        }
                        entity.Dispose();
                    }
                }
                tran.Abort();
            }
            return dLengthList;
        }

        /// <summary>
        /// Reverses the direction of a 2D or 3D polyline in place and commits. Other entity types
        /// are left unchanged, but the transaction still commits.
        /// </summary>
        public void ReversePolyline(Teigha.DatabaseServices.ObjectId i_id) {
            Teigha.DatabaseServices.Database db = viewPanel.Document.GetDatabase();
            using (Teigha.DatabaseServices.Transaction tran = db.TransactionManager.StartTransaction()) {
                using (Teigha.DatabaseServices.BlockTableRecord blo = tran.GetObject(db.CurrentSpaceId, Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.BlockTableRecord) {
                    using (Teigha.DatabaseServices.Entity entity = tran.GetObject(i_id, Teigha.DatabaseServices.OpenMode.ForWrite, false, false) as Teigha.DatabaseServices.Entity) {
                        Teigha.DatabaseServices.Polyline poly = entity as Teigha.DatabaseServices.Polyline;
                        if (poly != null) {
                            poly.ReverseCurve();
                        }
                        else {
                            Teigha.DatabaseServices.Polyline3d poly3D = entity as Teigha.DatabaseServices.Polyline3d;
                            if (poly3D != null) {
                                poly3D.ReverseCurve();
                            }
                        }
                        entity.Dispose();
                    }
                }
                tran.Commit();
            }
        }

    }
}
