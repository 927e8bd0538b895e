/*
 * Hosts a native child window that the graphics device draws into and connects it to the editor.
 * CreateGraphics builds the editor once and the graphics for each document. Update, ResizeEnd and
 * the zoom methods act only while HasGraphics holds. WndProc passes window messages on and raises
 * the mouse events WPF cannot raise over the native window. OnKeyDown and OnTextInput turn WPF
 * keys and text into editor key calls. The object snap settings are kept in fields and copied to
 * each new OsnapControl.
 */
using HmGeometry;
using System;
using System.Runtime.InteropServices;
using System.Windows.Input;
using System.Windows.Interop;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace LanriLix.View.Wpf
{
    /// <summary>
    /// The control in ViewControl.xaml that hosts the graphics window. It creates the editor, the graphics, the grip manager and the
    /// object snap control, routes the window's mouse messages to <see cref="ViewControl.ApplicationMessageFilter"/> and keys to
    /// <see cref="HmEditor.KeyDownEvent"/>, and keeps the ortho and object snap settings the ViewControl writes.
    /// </summary>
    public class ViewPanel : HwndHost
    {
        /// <summary>
        /// Style of the hosted static window: a visible child that does not paint over its own
        /// children and that reports mouse clicks.
        /// </summary>
        private const int WS_CHILD = 0x40000000, WS_VISIBLE = 0x10000000, WS_CLIPCHILDREN = 0x02000000, SS_NOTIFY = 0x00000100;
        /// <summary>
        /// Asks Windows to post WM_MOUSELEAVE when the cursor leaves the window.
        /// </summary>
        private const int TME_LEAVE = 0x00000002;

        /// <summary>
        /// Must match the native TRACKMOUSEEVENT layout field for field; cbSize has to hold the
        /// struct's size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct TRACKMOUSEEVENT
        {
            public int cbSize;
            public int dwFlags;
            public IntPtr hwndTrack;
            public int dwHoverTime;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateWindowEx(int exStyle, string className, string windowName, int style, int x, int y, int width, int height, IntPtr parent, IntPtr menu, IntPtr instance, IntPtr param);

        [DllImport("user32.dll")]
        private static extern bool DestroyWindow(IntPtr hwnd);

        [DllImport("user32.dll")]
        private static extern bool TrackMouseEvent(ref TRACKMOUSEEVENT eventTrack);

        /// <summary>
        /// A copy of the view's position, target, up vector and field size taken by SetLastView.
        /// </summary>
        private ViewInfo lastView;
        /// <summary>
        /// True while a leave notice is pending; Windows drops the request once it posts
        /// WM_MOUSELEAVE, so a later move has to ask again.
        /// </summary>
        private bool isTrackingLeave;
        /// <summary>
        /// The snap settings live here so they outlast each graphics rebuild; ApplyOsnapSettings
        /// copies them to the current OsnapControl.
        /// </summary>
        private OsnapMode osnapMode = OsnapMode.Vertex;
        private int osnapDistance = 15;
        private int osnapSize = 8;
        private System.Windows.Media.Color osnapColor = System.Windows.Media.Colors.Red;
        private bool enableOsnap;

        /// <summary>Whether the view is redrawn after each change (ViewControl.AutoUpdate).</summary>
        public bool autoUpdate = true;

        public ViewPanel()
        {
            // Without focus the panel gets no OnKeyDown or OnTextInput.
            Focusable = true;
        }

        public event Action FileOpened;

        public DravoTo Document { get; set; }

        public HmEditor Editor { get; private set; }

        public HmGraphics Graphics { get; private set; }

        public ViewPanelPreset Preset { get; set; } = new ViewPanelPreset();

        public bool EnableOrtho { get; set; }

        public bool IsLayoutUpdate { get; set; }

        /// <summary>Whether the crosshair is drawn; the graphics read the same setting from <see cref="Preset"/>.</summary>
        public bool IsDrawCursor
        {
            get { return Preset.IsDrawCursor; }
            set { Preset.IsDrawCursor = value; }
        }

        /// <summary>
        /// Turning snapping off also clears the current snap point, so code that prefers
        /// OsnapControl.SnapPoint, such as the grip drop, falls back to the cursor.
        /// </summary>
        public bool EnableOsnap
        {
            get { return enableOsnap; }
            set
            {
                enableOsnap = value;
                if (!value && Graphics?.OsnapControl != null)
                {
                    Graphics.OsnapControl.SnapPoint = null;
                }
            }
        }

        /// <summary>
        /// Each snap setter stores its value and applies it at once if an OsnapControl exists;
        /// otherwise CreateGraphics applies it later.
        /// </summary>
        public OsnapMode OsnapMode
        {
            get { return osnapMode; }
            set { osnapMode = value; ApplyOsnapSettings(); }
        }

        public int OsnapDistance
        {
            get { return osnapDistance; }
            set { osnapDistance = value; ApplyOsnapSettings(); }
        }

        public System.Windows.Media.Color OsnapColor
        {
            get { return osnapColor; }
            set { osnapColor = value; ApplyOsnapSettings(); }
        }

        public int OsnapSize
        {
            get { return osnapSize; }
            set { osnapSize = value; ApplyOsnapSettings(); }
        }

        #region graphics
        /// <summary>Creates the editor (once), the grip manager, the graphics of <paramref name="document"/> and the object snap control.</summary>
        public void CreateGraphics(DravoTo document, NewTypes newType)
        {
            Document = document;
            // The editor and its grip manager are made only once and survive NewGraphics, while
            // the graphics object is new on every call.
            if (Editor == null)
            {
                Editor = new HmEditor(this);
            }

            if (Editor.GripManager == null)
            {
                Editor.GripManager = new ExGripManager();
            }

            Graphics = new HmGraphics(this);
            Graphics.InitializeGraphics(Preset);
            // If the device could not be created, there is no snap control and no resize.
            // HasGraphics stays false, so updates and zooms do nothing.
            if (Graphics.HelperDevice == null)
            {
                return;
            }

            Graphics.OsnapControl = new OsnapControl(Editor);
            ApplyOsnapSettings();
            // Gives the new device the panel's size and draws it for the first time.
            ResizeEnd();
        }

        /// <summary>Builds the graphics again for the document's (new) database.</summary>
        public void NewGraphics()
        {
            // Rebuilds the graphics for the same Document object, for example after its database
            // was replaced.
            RemoveGraphics();
            CreateGraphics(Document, NewTypes.FromDocument);
        }

        public void RemoveGraphics()
        {
            if (Graphics == null)
            {
                return;
            }

            // ViewControl marks the graphics disposed before it removes them; the device and the drawables are released here.
            Graphics.IsDisposed = false;
            // The Graphics property keeps referring to the disposed object until CreateGraphics
            // replaces it.
            Graphics.Dispose();
        }

        private void ApplyOsnapSettings()
        {
            // Before the graphics exist the settings stay in the fields only.
            OsnapControl osnap = Graphics?.OsnapControl;
            if (osnap == null)
            {
                return;
            }

            osnap.SnapMode = osnapMode;
            osnap.SnapDistance = osnapDistance;
            osnap.SnapColor = osnapColor;
            osnap.SnapSize = osnapSize;
        }

        /// <summary>
        /// All four checks are needed: the graphics or the device may be missing, or may already be
        /// disposed while still referenced.
        /// </summary>
        private bool HasGraphics => Graphics != null && !Graphics.IsDisposed && Graphics.HelperDevice != null && !Graphics.HelperDevice.IsDisposed;

        /// <summary>Redraws the view.</summary>
        public void Update()
        {
            // With autoUpdate off, nothing redraws here, including ResizeEnd and ZoomExtents,
            // which end by calling Update.
            if (autoUpdate && HasGraphics)
            {
                Graphics.HelperDevice.Update();
            }
        }

        /// <summary>Gives the device the panel's current size and redraws.</summary>
        public void ResizeEnd()
        {
            if (!HasGraphics)
            {
                return;
            }

            // Width and Height are NaN unless set explicitly, so the laid-out size is used
            // instead; fractions are cut off.
            int width = (int)(double.IsNaN(Width) ? ActualWidth : Width);
            int height = (int)(double.IsNaN(Height) ? ActualHeight : Height);
            // A zero size, such as before layout, skips the resize but still redraws.
            if (width > 0 && height > 0)
            {
                Graphics.HelperDevice.OnSize(new System.Drawing.Rectangle(0, 0, width, height));
            }

            Update();
        }

        /// <summary>Removes the drawn crosshair (it is drawn again on the next mouse move).</summary>
        public void HideCursor()
        {
            if (Graphics?.CursorControl == null)
            {
                return;
            }

            // Without a live device the crosshair is only disposed, not erased from a view.
            if (HasGraphics)
            {
                using (Teigha.GraphicsSystem.View view = Graphics.GetActiveView())
                {
                    view.Erase(Graphics.CursorControl);
                }
            }

            Graphics.CursorControl.Dispose();
            Graphics.CursorControl = null;
            Update();
        }

        public void MakeFileOpenEvent()
        {
            FileOpened?.Invoke();
        }
        #endregion

        #region view
        /// <summary>Zooms to the extents of the entities of the current space.</summary>
        public void ZoomExtents(double extentsCoef, bool regenerate)
        {
            Database database = Document?.GetDatabase();
            if (database == null || !HasGraphics)
            {
                return;
            }

            // Extents stays null until the first entity with bounds; entities without bounds are
            // skipped, and with none the view is left unchanged.
            Extents3d? extents = null;
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                BlockTableRecord space = tr.GetObject(database.CurrentSpaceId, OpenMode.ForRead) as BlockTableRecord;
                foreach (ObjectId id in space)
                {
                    Extents3d? bounds = (tr.GetObject(id, OpenMode.ForRead) as Entity)?.Bounds;
                    if (bounds == null)
                    {
                        continue;
                    }

                    if (extents == null)
                    {
                        extents = bounds;
                    }
                    else
                    {
                        // Extents3d is a struct and Value returns a copy, so the copy is widened
                        // and then stored back.
                        Extents3d all = extents.Value;
                        all.AddExtents(bounds.Value);
                        extents = all;
                    }
                }

                tr.Commit();
            }

            if (extents != null)
            {
                Point3d min = extents.Value.MinPoint, max = extents.Value.MaxPoint;
                ZoomExtents(new HmPoint3D(min.X, min.Y, min.Z), new HmPoint3D(max.X, max.Y, max.Z), extentsCoef, regenerate);
            }
        }

        /// <summary>Zooms so that the box from <paramref name="minPoint"/> to <paramref name="maxPoint"/> fills the view, enlarged by <paramref name="extentsCoef"/> when it is positive.</summary>
        public void ZoomExtents(HmPoint3D minPoint, HmPoint3D maxPoint, double extentsCoef, bool regenerate)
        {
            if (!HasGraphics)
            {
                return;
            }

            // A coefficient of 0 or less means no margin; 1.1 on the box (0,0)-(100,50) gives
            // target (50,25), width 110 and height 55.
            double coef = extentsCoef > 0 ? extentsCoef : 1;
            Point3d target = new Point3d((minPoint.X + maxPoint.X) / 2, (minPoint.Y + maxPoint.Y) / 2, (minPoint.Z + maxPoint.Z) / 2);
            // The 1e-6 floor stops a single point or a straight horizontal or vertical extent from
            // giving a zero field size.
            double width = Math.Max(Math.Abs(maxPoint.X - minPoint.X), 1e-6) * coef;
            double height = Math.Max(Math.Abs(maxPoint.Y - minPoint.Y), 1e-6) * coef;
            using (Teigha.GraphicsSystem.View view = Graphics.GetActiveView())
            {
                // The current viewing direction is kept and the eye is put one unit from the new
                // target along it; if eye and target coincide, the Z axis is used.
                Vector3d direction = view.Position - view.Target;
                direction = direction.IsZeroLength() ? Vector3d.ZAxis : direction.GetNormal();
                view.SetView(target + direction, target, view.UpVector, width, height);
                Aux.StoreView(Document.GetDatabase(), view);
            }

            if (regenerate)
            {
                // Regeneration comes before the redraw so the redraw shows the regenerated
                // drawing.
                Editor?.Regenerate();
            }

            Update();
        }

        /// <summary>Zooms the active view by <paramref name="factor"/> (greater than 1 zooms in).</summary>
        public void Zoom(double factor, bool afterUpdate)
        {
            if (!HasGraphics)
            {
                return;
            }

            using (Teigha.GraphicsSystem.View view = Graphics.GetActiveView())
            {
                view.Zoom(factor);
                Aux.StoreView(Document.GetDatabase(), view);
            }

            // Callers that change the view again right away can skip the redraw here.
            if (afterUpdate)
            {
                Update();
            }
        }

        /// <summary>The point the cursor gives with ortho on: moved onto the horizontal or vertical through <paramref name="basePoint"/>, whichever is nearer.</summary>
        public Point3d GetOrthoPoint(Point3d basePoint, Point3d point)
        {
            // Ties go to the horizontal. From base (0,0), the point (3,5) gives (0,5) and (5,3)
            // gives (5,0); Z comes from the cursor point.
            return Math.Abs(point.X - basePoint.X) >= Math.Abs(point.Y - basePoint.Y)
                ? new Point3d(point.X, basePoint.Y, point.Z)
                : new Point3d(basePoint.X, point.Y, point.Z);
        }

        public void SetLastView(Teigha.GraphicsSystem.View view)
        {
            // The values are copied, so later changes to the view, or its disposal, leave the
            // stored view as it was; null clears it.
            lastView = view == null ? null : new ViewInfo(view.Position, view.Target, view.UpVector, view.FieldWidth, view.FieldHeight);
        }

        public ViewInfo GetLastView()
        {
            return lastView;
        }
        #endregion

        #region input
        /// <summary>The editor's mouse button for a WPF mouse button event.</summary>
        public MouseButton ChangeMouse(MouseButtonEventArgs e)
        {
            switch (e.ChangedButton)
            {
                case System.Windows.Input.MouseButton.Left:
                    return MouseButton.Left;
                case System.Windows.Input.MouseButton.Middle:
                    // Only the middle button reports a double click here; a left or right second
                    // press maps to the plain button.
                    return e.ClickCount > 1 ? MouseButton.MiddleDoubleClick : MouseButton.Middle;
                case System.Windows.Input.MouseButton.Right:
                    return MouseButton.Right;
                case System.Windows.Input.MouseButton.XButton1:
                    return MouseButton.XButton1;
                case System.Windows.Input.MouseButton.XButton2:
                    return MouseButton.XButton2;
                default:
                    return MouseButton.None;
            }
        }

        /// <summary>The editor's key for a WPF key; keys the editor does not handle give None.</summary>
        public static Key ChangeKey(System.Windows.Input.Key key)
        {
            // Any key not listed maps to None, and OnKeyDown drops it.
            switch (key)
            {
                case System.Windows.Input.Key.Escape: return Key.Escape;
                case System.Windows.Input.Key.Delete: return Key.Delete;
                case System.Windows.Input.Key.Enter: return Key.Enter;
                case System.Windows.Input.Key.Space: return Key.Space;
                case System.Windows.Input.Key.Back: return Key.BackSpace;
                case System.Windows.Input.Key.Left: return Key.Left;
                case System.Windows.Input.Key.Right: return Key.Right;
                case System.Windows.Input.Key.ImeProcessed: return Key.IME;
                case System.Windows.Input.Key.A: return Key.A;
                case System.Windows.Input.Key.C: return Key.C;
                case System.Windows.Input.Key.E: return Key.E;
                case System.Windows.Input.Key.L: return Key.L;
                case System.Windows.Input.Key.O: return Key.O;
                case System.Windows.Input.Key.P: return Key.P;
                case System.Windows.Input.Key.R: return Key.R;
                case System.Windows.Input.Key.S: return Key.S;
                case System.Windows.Input.Key.Y: return Key.Y;
                case System.Windows.Input.Key.Z: return Key.Z;
                default: return Key.None;
            }
        }

        /// <summary>The modifier code HmEditor.KeyDownEvent expects: 1 with Ctrl, 2 with Shift, else 0.</summary>
        private static int Special()
        {
            // Ctrl takes precedence over Shift, so Ctrl+Shift gives 1.
            if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
            {
                return 1;
            }

            return (Keyboard.Modifiers & ModifierKeys.Shift) != 0 ? 2 : 0;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // While Alt is held, WPF reports Key.System and puts the real key in SystemKey.
            Key key = ChangeKey(e.Key == System.Windows.Input.Key.System ? e.SystemKey : e.Key);
            if (Editor != null && key != Key.None)
            {
                // Backspace also goes to the editor as the character that deletes typed input
                Editor.KeyDownEvent(key, Special(), key == Key.BackSpace ? '\b' : '\0');
            }
        }

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            base.OnTextInput(e);
            if (Editor == null || string.IsNullOrEmpty(e.Text))
            {
                return;
            }

            // Characters below space, such as carriage return, tab and backspace, are dropped
            // here. Enter and Backspace reach the editor from OnKeyDown instead.
            foreach (char chr in e.Text)
            {
                if (chr >= ' ')
                {
                    Editor.KeyDownEvent(Key.None, Special(), chr);
                }
            }
        }

        protected override IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // The ViewControl is looked up for every message; without one, or before the editor
            // exists, messages get only the default handling.
            ViewControl viewControl = ViewControl.FindParent<ViewControl>(this);
            if (viewControl != null && Editor != null)
            {
                // The first move after the cursor enters asks for a leave notice; the leave resets
                // the flag so the next entry asks again.
                if (msg == (int)WM.MOUSEMOVE && !isTrackingLeave)
                {
                    TRACKMOUSEEVENT track = new TRACKMOUSEEVENT { cbSize = Marshal.SizeOf(typeof(TRACKMOUSEEVENT)), dwFlags = TME_LEAVE, hwndTrack = hwnd };
                    isTrackingLeave = TrackMouseEvent(ref track);
                }
                else if (msg == (int)WM.MOUSELEAVE)
                {
                    isTrackingLeave = false;
                }

                // The window class has CS_DBLCLKS, so a quick second press comes as a double click: the editor gets it as a press
                // (the middle one as MiddleDoubleClick, which zooms to the extents), ViewControl as its MouseDoubleClick.
                if (msg == (int)WM.MBUTTONDBLCLK)
                {
                    // The low and high words of lParam are x and y. Casting them to short keeps
                    // the sign for points left of or above the window.
                    Editor.MouseDownEvent(MouseButton.MiddleDoubleClick, (short)((long)lParam & 0xffff), (short)(((long)lParam >> 16) & 0xffff));
                    handled = true;
                }
                else
                {
                    bool doubleClick = msg == (int)WM.LBUTTONDBLCLK || msg == (int)WM.RBUTTONDBLCLK;
                    // A double-click message is 2 above its button-down message (WM_LBUTTONDBLCLK
                    // 0x203, WM_LBUTTONDOWN 0x201), so the filter gets a second press as a plain
                    // press.
                    viewControl.ApplicationMessageFilter(hwnd, doubleClick ? msg - 2 : msg, wParam, lParam, ref handled);
                }

                // Routed events are raised even for messages the filter handled.
                RaiseMouseEvent(viewControl, msg, wParam);
                if (handled)
                {
                    // A handled message does not reach the default window procedure.
                    return IntPtr.Zero;
                }
            }

            return base.WndProc(hwnd, msg, wParam, lParam, ref handled);
        }

        /// <summary>
        /// WPF raises no mouse events over the hosted window: the ones ViewControl listens to (PreviewMouseMove and MouseWheel, which
        /// reach it from this panel, and its own MouseDoubleClick) are raised here from the window's messages.
        /// </summary>
        private void RaiseMouseEvent(ViewControl viewControl, int msg, IntPtr wParam)
        {
            switch ((WM)msg)
            {
                case WM.MOUSEMOVE:
                    RaiseEvent(new MouseEventArgs(Mouse.PrimaryDevice, Environment.TickCount) { RoutedEvent = PreviewMouseMoveEvent });
                    break;
                case WM.MOUSEWHEEL:
                    // The signed high word of wParam is the wheel delta, 120 per notch with the
                    // usual mouse, positive when rolled away from the user.
                    RaiseEvent(new MouseWheelEventArgs(Mouse.PrimaryDevice, Environment.TickCount, (short)(((long)wParam >> 16) & 0xffff)) { RoutedEvent = MouseWheelEvent });
                    break;
                case WM.LBUTTONDBLCLK:
                case WM.RBUTTONDBLCLK:
                    System.Windows.Input.MouseButton button = msg == (int)WM.LBUTTONDBLCLK ? System.Windows.Input.MouseButton.Left : System.Windows.Input.MouseButton.Right;
                    // Raised on the ViewControl itself rather than on this panel.
                    viewControl.RaiseEvent(new MouseButtonEventArgs(Mouse.PrimaryDevice, Environment.TickCount, button) { RoutedEvent = System.Windows.Controls.Control.MouseDoubleClickEvent });
                    break;
            }
        }

        protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            // SS_NOTIFY: without it a static window is transparent to the mouse (HTTRANSPARENT) and its clicks go to the parent window
            IntPtr hwnd = CreateWindowEx(0, "static", string.Empty, WS_CHILD | WS_VISIBLE | WS_CLIPCHILDREN | SS_NOTIFY,
                0, 0, Math.Max(1, (int)ActualWidth), Math.Max(1, (int)ActualHeight), hwndParent.Handle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            return new HandleRef(this, hwnd);
        }

        protected override void DestroyWindowCore(HandleRef hwnd)
        {
            DestroyWindow(hwnd.Handle);
        }

        protected override void OnRenderSizeChanged(System.Windows.SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            // With autoUpdate off, the device keeps its old size until ResizeEnd is called.
            if (autoUpdate)
            {
                ResizeEnd();
            }
        }
        #endregion
    }
}
