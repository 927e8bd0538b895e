/*
 * Hosts a CAD drawing view inside a WPF control. Dependency properties push their changes into the
 * ViewPanel held in viewPanel, and public methods for hit-testing, coordinate conversion, zoom,
 * pan, files and commands delegate to that panel's Document, Editor and Graphics, or to the Teigha
 * database behind them. Start-up runs from Loaded, or from a dispatcher callback, into
 * ComponentLoaded, which calls StartNew to create or reuse the document, build graphics, route
 * editor and document events to this control's events, and load the symbol tables. Unloaded with
 * AutoRemoveGraphics saves the active view, removes graphics and sets isDisposedFlag, so the next
 * load rebuilds from the same document and restores that view. Raw window messages reach the
 * editor through ApplicationMessageFilter, which unpacks wParam and lParam into coordinates, wheel
 * deltas and buttons. Many members dereference viewPanel, its Editor or its Graphics without
 * checks, so they expect ComponentLoaded to have finished.
 */
using Airhack;
using LanriLix.Entities;
using LanriLix.HmCommand;
using LanriLix.IService;
using HmGeometry;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;

namespace LanriLix.View.Wpf
{
    public partial class ViewControl : UserControl, IDisposable
    {
        #region 변수
        /// <summary>
        /// Set to true only in ViewControl_Unloaded when AutoRemoveGraphics is on. ComponentLoaded
        /// reads it to skip both of its early returns, clears it, and rebuilds graphics from the
        /// existing document with NewTypes.FromDocument instead of creating a new DravoTo.
        /// </summary>
        private bool isDisposedFlag;

        /// <summary>
        /// Has no change callback, so a new value matters only on the next Loaded. In that handler,
        /// true queues ComponentLoaded on the dispatcher at Loaded priority instead of calling it
        /// directly. ComponentLoaded then returns early while graphics exist and no unload has
        /// happened.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static readonly DependencyProperty IsDispatcherLoadProperty =
            DependencyProperty.Register("IsDispatcherLoad", typeof(bool), typeof(ViewControl));
        /// <summary>
        /// A plain public field, not a dependency property, so it cannot be a binding target.
        /// ViewControl_IsVisibleChanged reads it only when the control becomes visible, so a change
        /// made while visible shows up only after the next visibility change.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsVisibleOverlapFlag = false;
        #endregion

        #region DLLimport
        /// <summary>
        /// window 관련 부분 import
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="hWndInsertAfter"></param>
        /// <param name="x"></param>
        /// <param name="Y"></param>
        /// <param name="cx"></param>
        /// <param name="cy"></param>
        /// <param name="wFlags"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        public static extern IntPtr SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int Y, int cx, int cy, int wFlags);

        [DllImport("user32")]
        public static extern int SendMessage(IntPtr hWnd, int uMsg, IntPtr WParam, IntPtr LParam);

        [DllImport("user32.dll")]
        internal static extern IntPtr BeginPaint(IntPtr hwnd, out PAINTSTRUCT lpPaint);

        [DllImport("user32.dll")]
        internal static extern bool EndPaint(IntPtr hWnd, [In] ref PAINTSTRUCT lpPaint);

        [DllImport("user32.dll")]
        internal static extern int FillRect(int hdc, ref RECT lpRect, int hBrush);

        [DllImport("gdi32.dll")]
        internal static extern int CreateSolidBrush(int crColor);

        [DllImport("user32.dll")]
        internal static extern RECT GetClientRect(IntPtr hWnd);

        /// <summary>
        /// A C# struct defaults to sequential layout, so BeginPaint and EndPaint marshal these
        /// fields in declaration order. Reordering, removing or retyping a field shifts every field
        /// after it in the native view.
        /// </summary>
        internal struct PAINTSTRUCT
        {
            internal int hdc;
            internal int fErase;
            internal RECT rcPaint;
            internal int fRestore;
            internal int fIncUpdate;
            internal byte rgbReserved;
        }

        /// <summary>
        /// Same sequential-layout rule as PAINTSTRUCT. The four ints must stay in Left, Top, Right,
        /// Bottom order because FillRect and GetClientRect use this layout directly.
        /// </summary>
        internal struct RECT
        {
            internal int Left;
            internal int Top;
            internal int Right;
            internal int Bottom;
        }
        #endregion

        #region Event
        /// <summary>
        /// Raised only by ComponentLoaded, and only on a NewTypes.Default load. A reload from the
        /// existing document after Unloaded does not raise it again.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public delegate void LoadCompleteEventHandler();
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public event LoadCompleteEventHandler LoadComplete;

        /// <summary>
        /// Raised right after LoadComplete with this control's GetHashCode, so a listener shared by
        /// several controls can tell which one finished.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public delegate void WhoisLoadCompleteEventHandler(int hashcode);
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public event WhoisLoadCompleteEventHandler WhoisLoadComplete;

        /// <summary>
        /// Raised at the end of every ComponentLoaded run that gets past the early returns,
        /// including reloads with NewTypes.FromDocument, unlike LoadComplete.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public delegate void LoadEventHandler();
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public event LoadEventHandler Load;

        /// <summary>
        /// Raised from ViewControl_GetSelectionEnd after the routed SelectionEnd event, whenever
        /// the editor reports that a selection finished.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public delegate void GetSelectionEndEventHandler();
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public event GetSelectionEndEventHandler GetSelectionEnd;

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public delegate void GetMouseDoubleClickEventHandler();
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public event GetMouseDoubleClickEventHandler GetMouseDoubleClick;

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public delegate void GetClickForUIEventHandler(long handle, HmPoint3D pointGlobal, HmPoint3D pointScreen, HmBounds2D bounds, double rotation, string text);

        /// <summary>
        /// Raised by ViewControl_GetClickPoint with the button and point exactly as the editor
        /// passed them.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public delegate void GetClickPointEventHandler(MouseButton mouseButton, HmPoint3D point);
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public event GetClickPointEventHandler GetClickPoint;

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public delegate void GetMouseLocationEventHandler(HmPoint3D i_point);

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public delegate void DrawLineEndEventHandler(long i_handle, HmPoint3DCollection i_points);

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public delegate void DrawCircleEndEventHandler(HmPoint3D i_center, double i_radius);

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public delegate void BSplineControlPointMoveEventHandler(HmEntity entity);
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public event BSplineControlPointMoveEventHandler BSplineControlPointMove;

        /// <summary>
        /// Raised by ViewControl_ClothoidSelectionEnd with the editor's two points, unchanged and
        /// in the same order.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public delegate void ClothoidSelectionEndEventHandler(HmPoint3D i_firstPoint, HmPoint3D i_secondPoint);
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public event ClothoidSelectionEndEventHandler ClothoidSelectionEnd;

        public event EventHandler ResizeEnd;
        #endregion

        #region property

        /// <summary>
        /// IsDispatcherLoad
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDispatcherLoad
        {
            get { return (bool)GetValue(IsDispatcherLoadProperty); }
            set { SetValue(IsDispatcherLoadProperty, value); }
        }

        /// <summary>
        /// AutoUpdate
        /// </summary>
        public static readonly DependencyProperty AutoUpdateProperty =
            DependencyProperty.Register("AutoUpdate", typeof(bool), typeof(ViewControl), new PropertyMetadata(true, (d, e) =>
            {
                // Default is true. Because WPF runs this callback only when the value changes, the
                // default never reaches the panel; only later assignments do. Setting true also
                // calls the panel's ResizeEnd once, while setting false only stores the flag.
                // ViewControl_MouseDoubleClick also ignores double clicks while this is false.
                ViewControl con = d as ViewControl;
                if (con != null)
                {
                    con.GetViewPanel().autoUpdate = (bool)e.NewValue;
                    if ((bool)e.NewValue)
                    {
                        con.GetViewPanel().ResizeEnd();
                    }
                }
            }));

        /// <summary>
        /// AutoUpdate
        /// </summary>
        public bool AutoUpdate
        {
            get
            {
                return (bool)GetValue(AutoUpdateProperty);
            }
            set
            {
                SetValue(AutoUpdateProperty, value);
            }
        }

        /// <summary>
        /// AutoRemoveGraphics
        /// </summary>
        public static readonly DependencyProperty AutoRemoveGraphicsProperty =
            DependencyProperty.Register("AutoRemoveGraphics", typeof(bool), typeof(ViewControl), new PropertyMetadata(false));

        /// <summary>
        /// AutoRemoveGraphics
        /// </summary>
        public bool AutoRemoveGraphics
        {
            get
            {
                return (bool)GetValue(AutoRemoveGraphicsProperty);
            }
            set
            {
                SetValue(AutoRemoveGraphicsProperty, value);
            }
        }

        /// <summary>
        /// EnableOrtho
        /// </summary>
        public static readonly DependencyProperty EnableOrthoProperty =
            DependencyProperty.Register("EnableOrtho", typeof(bool), typeof(ViewControl), new PropertyMetadata((d, e) =>
            {
                // Registered without a default, so the property starts false. The panel's
                // EnableOrtho is written only when a different value is assigned.
                ViewControl con = d as ViewControl;
                if (con != null)
                {
                    con.GetViewPanel().EnableOrtho = (bool)e.NewValue;
                }
            }));

        /// <summary>
        /// EnableOrtho
        /// </summary>
        public bool EnableOrtho
        {
            get
            {
                return (bool)GetValue(EnableOrthoProperty);
            }
            set
            {
                SetValue(EnableOrthoProperty, value);
            }
        }

        /// <summary>
        /// EnableOsnap
        /// </summary>
        public static readonly DependencyProperty EnableOsnapProperty =
            DependencyProperty.Register("EnableOsnap", typeof(bool), typeof(ViewControl), new PropertyMetadata((d, e) =>
            {
                // Starts false; the constructor then assigns true, which fires this callback and
                // pushes true into the panel. The mouse-move and wheel handlers read this
                // property, not the panel's, to decide whether to update the snap point.
                ViewControl con = d as ViewControl;
                if (con != null)
                {
                    con.GetViewPanel().EnableOsnap = (bool)e.NewValue;
                }
            }));

        /// <summary>
        /// EnableOsnap
        /// </summary>
        public bool EnableOsnap
        {
            get
            {
                return (bool)GetValue(EnableOsnapProperty);
            }
            set
            {
                SetValue(EnableOsnapProperty, value);
            }
        }

        /// <summary>
        /// OsnapMode
        /// </summary>
        public static readonly DependencyProperty OsnapModeProperty =
            DependencyProperty.Register("OsnapMode", typeof(OsnapMode), typeof(ViewControl), new PropertyMetadata(OsnapMode.Vertex, (d, e) =>
            {
                // The Vertex default lives only in this metadata. The callback runs on change, so
                // the panel's OsnapMode is set only after an explicit assignment to a different
                // value.
                ViewControl con = d as ViewControl;
                if (con != null)
                {
                    con.GetViewPanel().OsnapMode = (OsnapMode)e.NewValue;
                }
            }));

        /// <summary>
        /// OsnapMode
        /// </summary>
        public OsnapMode OsnapMode
        {
            get
            {
                return (OsnapMode)GetValue(OsnapModeProperty);
            }
            set
            {
                SetValue(OsnapModeProperty, value);
            }
        }

        /// <summary>
        /// OsnapDistance
        /// </summary>
        public static readonly DependencyProperty OsnapDistanceProperty =
            DependencyProperty.Register("OsnapDistance", typeof(int), typeof(ViewControl), new PropertyMetadata(15, (d, e) =>
            {
                // Default 15, passed on unchanged. As with the other callbacks, assigning the
                // current value again does nothing, because WPF skips the callback when old and
                // new values are equal.
                ViewControl con = d as ViewControl;
                if (con != null)
                {
                    con.GetViewPanel().OsnapDistance = (int)e.NewValue;
                }
            }));

        /// <summary>
        /// OsnapDistance
        /// </summary>
        public int OsnapDistance
        {
            get
            {
                return (int)GetValue(OsnapDistanceProperty);
            }
            set
            {
                SetValue(OsnapDistanceProperty, value);
            }
        }

        /// <summary>
        /// OsnapControlColor
        /// </summary>
        public static readonly DependencyProperty OsnapControlColorProperty =
            DependencyProperty.Register("OsnapControlColor", typeof(System.Windows.Media.Color), typeof(ViewControl), new PropertyMetadata(System.Windows.Media.Colors.Red, (d, e) =>
            {
                // Default Red. The colour is forwarded as a WPF Color to the panel's OsnapColor
                // property, which has a different name from this one.
                ViewControl con = d as ViewControl;
                if (con != null)
                {
                    con.GetViewPanel().OsnapColor = (System.Windows.Media.Color)e.NewValue;
                }
            }));

        /// <summary>
        /// OsnapControlColor
        /// </summary>
        public System.Windows.Media.Color OsnapControlColor
        {
            get
            {
                return (System.Windows.Media.Color)GetValue(OsnapControlColorProperty);
            }
            set
            {
                SetValue(OsnapControlColorProperty, value);
            }
        }

        /// <summary>
        /// OsnapControlSize
        /// </summary>
        public static readonly DependencyProperty OsnapControlSizeProperty =
            DependencyProperty.Register("OsnapControlSize", typeof(int), typeof(ViewControl), new PropertyMetadata(8, (d, e) =>
            {
                // Default 8, forwarded to the panel's OsnapSize, which also has a different name
                // from this property.
                ViewControl con = d as ViewControl;
                if (con != null)
                {
                    con.GetViewPanel().OsnapSize = (int)e.NewValue;
                }
            }));

        /// <summary>
        /// OsnapControlSize
        /// </summary>
        public int OsnapControlSize
        {
            get
            {
                return (int)GetValue(OsnapControlSizeProperty);
            }
            set
            {
                SetValue(OsnapControlSizeProperty, value);
            }
        }

        /// <summary>
        /// IsLayoutUpdate
        /// </summary>
        public static readonly DependencyProperty IsLayoutUpdateProperty =
            DependencyProperty.Register("IsLayoutUpdate", typeof(bool), typeof(ViewControl), new PropertyMetadata(false, (d, e) =>
            {
                // Default false. AddVertex_Click sets the panel's IsLayoutUpdate directly without
                // going through this property, so the two values can differ after that click.
                ViewControl con = d as ViewControl;
                if (con != null)
                {
                    con.GetViewPanel().IsLayoutUpdate = (bool)e.NewValue;
                }
            }));

        /// <summary>
        /// IsLayoutUpdate
        /// </summary>
        public bool IsLayoutUpdate
        {
            get
            {
                return (bool)GetValue(IsLayoutUpdateProperty);
            }
            set
            {
                SetValue(IsLayoutUpdateProperty, value);
            }
        }

        /// <summary>
        /// 선택완료
        /// </summary>
        public static readonly RoutedEvent SelectionEndEvent = EventManager.RegisterRoutedEvent("SelectionEnd", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ViewControl));

        /// <summary>
        /// 선택완료
        /// </summary>
        public event RoutedEventHandler SelectionEnd
        {
            // The routed event bubbles, so handlers on ancestor elements also receive it after
            // this control raises it.
            add { AddHandler(SelectionEndEvent, value); }
            remove { RemoveHandler(SelectionEndEvent, value); }
        }

        /// <summary>
        /// 선택완료
        /// </summary>
        void RaiseSelectionEndEvent()
        {
            // Called only from ViewControl_GetSelectionEnd. The args carry SelectionEndEvent so
            // WPF routes them to this event's handlers.
            RoutedEventArgs newArgs = new RoutedEventArgs(SelectionEndEvent);
            RaiseEvent(newArgs);
        }

        /// <summary>
        /// 객체 변경시 발생하는 이벤트
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public delegate void EntityChangedEventHandler(object sender, EntityChangedEventArgs e);
        /// <summary>
        /// Uses the generic EventHandler form, so subscribers get EntityChangedEventArgs without
        /// the EntityChangedEventHandler delegate declared above.
        /// </summary>
        public event EventHandler<EntityChangedEventArgs> EntityChanged;
        /// <summary>
        /// 객체 변경시 발생하는 이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEntityChanged(object sender, EntityChangedEventArgs e)
        {
            // Replaces the document's sender with this control, so subscribers see the ViewControl
            // as the source rather than the DravoTo that raised the change.
            EntityChanged?.Invoke(this, e);
        }

        /// <summary>
        /// polyline의 꼭짓점이 변경되면 발생하는 이벤트이다.
        /// </summary>
        public event EventHandler<PolylineVertexSelectionChangedEventArgs> PolylineVertexSelectionChanged;
        /// <summary>
        /// polyline의 꼭짓점이 변경되면 발생하는 이벤트이다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPolylineVertexSelectionChanged(object sender, PolylineVertexSelectionChangedEventArgs e)
        {
            // Unlike OnEntityChanged, this passes the original sender (the document) through
            // unchanged.
            this.PolylineVertexSelectionChanged?.Invoke(sender, e);
        }
        #endregion

        #region 좌표 변환, 객체 검색
        /// <summary>
        /// 화면 좌표를 월드 좌표로 변환한다.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public HmPoint3D EyeToWorld(double x, double y)
        {
            // Goes through the graphics helper device, so it needs viewPanel.Graphics to exist,
            // which is the case after StartNew. The Teigha Point3d is copied component by
            // component into an HmPoint3D.
            Teigha.Geometry.Point3d point = Aux.EyeToWorld(viewPanel.Graphics.HelperDevice, x, y, true);
            return new HmPoint3D(point.X, point.Y, point.Z);
        }

        /// <summary>
        /// 월드 좌표를 화면 좌표로 변환한다.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public HmPoint3D WorldToEye(double x, double y)
        {
            // Only the world X and Y are inputs, and all three result components come from the
            // helper device's conversion.
            Teigha.Geometry.Point3d point = Aux.WorldToEye(viewPanel.Graphics.HelperDevice, x, y, true);
            return new HmPoint3D(point.X, point.Y, point.Z);
        }

        /// <summary>
        /// 화면 좌표에서 가장 위에 그려진 객체를 가져온다.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public HmEntity GetTopEntityByPoint(double x, double y)
        {
            // Picks with a small box around the screen point in Point mode, looks up each hit's
            // sort handle in the current space's draw-order table, and returns the hit with the
            // largest sort handle as the top one. Example: hits with sort handles 10, 42 and 7 are
            // ordered 42, 10, 7, and the entity for the id paired with 42 is returned.
            HmGraphics graphics = viewPanel.Graphics;
            Teigha.DatabaseServices.Database database = GetDatabase();
            List<KeyValuePair<long, Teigha.DatabaseServices.ObjectId>> sortedIds = new List<KeyValuePair<long, Teigha.DatabaseServices.ObjectId>>();
            using (Teigha.GraphicsSystem.View view = graphics.GetActiveView())
            {
                Teigha.DatabaseServices.ObjectIdCollection ids = new Teigha.DatabaseServices.ObjectIdCollection();
                // The pick box is one unit on each side of the point: for (100, 50) the corners
                // are (99, 49) and (101, 51). Hits land in ids through SR, together with the
                // current space id.
                view.Select(new Teigha.Geometry.Point2dCollection(new Teigha.Geometry.Point2d[] { new Teigha.Geometry.Point2d(x - 1, y - 1), new Teigha.Geometry.Point2d(x + 1, y + 1) }), new SR(ids, database.CurrentSpaceId), Teigha.GraphicsSystem.SelectionMode.Point);
                using (Teigha.DatabaseServices.Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    using (Teigha.DatabaseServices.BlockTableRecord space = transaction.GetObject(database.CurrentSpaceId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.BlockTableRecord)
                    {
                        using (Teigha.DatabaseServices.DrawOrderTable drawOrder = transaction.GetObject(space.DrawOrderTableId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.DrawOrderTable)
                        {
                            foreach (Teigha.DatabaseServices.ObjectId id in ids)
                            {
                                // The key is the numeric value of the draw-order sort handle, not
                                // the entity handle. The id is kept alongside the key so the
                                // entity can be looked up after sorting.
                                sortedIds.Add(new KeyValuePair<long, Teigha.DatabaseServices.ObjectId>(drawOrder.GetSortHandle(id).Value, id));
                            }
                        }
                    }
                }
            }

            // OrderByDescending is a stable sort, so entities with equal sort handles keep the
            // order in which the selection returned them.
            sortedIds = sortedIds.OrderByDescending(p => p.Key).ToList();
            // Returns null when nothing was hit, so callers must check before using the result.
            if (sortedIds.Count == 0)
            {
                return null;
            }

            return Entities.GetEntityByHandle(sortedIds[0].Value.Handle.Value);
        }

        /// <summary>
        /// 화면 좌표에 있는 객체 목록을 가져온다.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="hitThickness"></param>
        /// <param name="findTextByBoundary">문자는 영역 안에 있으면 선택한다.</param>
        /// <returns></returns>
        public List<HmEntity> GetEntityListByPoint(double x, double y, double hitThickness = 1, bool findTextByBoundary = false)
        {
            // hitThickness sets the half-size of the pick box: with the default 1, the point (100,
            // 50) gives (99, 49) to (101, 51); with 3 it gives (97, 47) to (103, 53).
            HmGraphics graphics = viewPanel.Graphics;
            List<HmEntity> entities = new List<HmEntity>();
            Teigha.DatabaseServices.Database database = viewPanel.Document.GetDatabase();
            using (Teigha.GraphicsSystem.View view = graphics.GetActiveView())
            {
                Teigha.DatabaseServices.ObjectIdCollection ids = new Teigha.DatabaseServices.ObjectIdCollection();
                ids.Clear();
                view.Select(new Teigha.Geometry.Point2dCollection(new Teigha.Geometry.Point2d[] { new Teigha.Geometry.Point2d(x - hitThickness, y - hitThickness), new Teigha.Geometry.Point2d(x + hitThickness, y + hitThickness) }), new SR(ids, database.CurrentSpaceId), Teigha.GraphicsSystem.SelectionMode.Point);
                using (Teigha.DatabaseServices.Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    HashSet<Teigha.DatabaseServices.ObjectId> textIds = new HashSet<Teigha.DatabaseServices.ObjectId>();
                    // Every hit is mapped to its HmEntity by handle and added in selection order.
                    // When findTextByBoundary is set, hit DBText and MText ids are recorded so the
                    // boundary pass below does not add them a second time.
                    foreach (Teigha.DatabaseServices.ObjectId id in ids)
                    {
                        using (Teigha.DatabaseServices.Entity entity = transaction.GetObject(id, Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.Entity)
                        {
                            HmEntity hmEntity = Entities.GetEntityByHandle(entity.Handle.Value);
                            entities.Add(hmEntity);
                            if (findTextByBoundary && (entity is Teigha.DatabaseServices.DBText || entity is Teigha.DatabaseServices.MText))
                            {
                                textIds.Add(id);
                            }
                        }
                    }

                    // Second pass for text: the screen point is converted to world once, and each
                    // DBText or MText in the current space that was not already hit is added when
                    // the point lies strictly inside its bounds. Example: bounds (0, 0) to (10, 2)
                    // include the world point (5, 1) but not (10, 1), because the comparisons
                    // exclude the edges.
                    if (findTextByBoundary)
                    {
                        HmPoint3D worldPoint = EyeToWorld(x, y);
                        using (Teigha.DatabaseServices.BlockTableRecord space = transaction.GetObject(database.CurrentSpaceId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.BlockTableRecord)
                        {
                            foreach (Teigha.DatabaseServices.ObjectId id in space)
                            {
                                using (Teigha.DatabaseServices.Entity entity = transaction.GetObject(id, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.Entity)
                                {
                                    // Objects that are not entities come back null from the 'as'
                                    // cast; the 'is' tests are false for null, so such objects are
                                    // skipped, and a using block on null is allowed.
                                    if (!textIds.Contains(id) && (entity is Teigha.DatabaseServices.DBText || entity is Teigha.DatabaseServices.MText))
                                    {
                                        Teigha.Geometry.Point3d minPoint = entity.Bounds.Value.MinPoint;
                                        Teigha.Geometry.Point3d maxPoint = entity.Bounds.Value.MaxPoint;
                                        if (worldPoint.X > minPoint.X && worldPoint.X < maxPoint.X && worldPoint.Y > minPoint.Y && worldPoint.Y < maxPoint.Y)
                                        {
                                            entities.Add(Entities.GetEntityByHandle(entity.Handle.Value));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return entities;
        }

        /// <summary>
        /// 화면 범위 안의 객체 목록을 가져온다.
        /// </summary>
        /// <param name="x">첫번째 점</param>
        /// <param name="y">두번째 점</param>
        /// <param name="isCrossing"></param>
        /// <returns></returns>
        public List<HmEntity> GetEntityListByRange(HmPoint2D x, HmPoint2D y, bool isCrossing)
        {
            // x and y are the two corners of a screen rectangle. isCrossing chooses Teigha's
            // Crossing selection mode over Window mode, so the same rectangle can return more
            // entities when it is true.
            HmGraphics graphics = viewPanel.Graphics;
            List<HmEntity> entities = new List<HmEntity>();
            Teigha.DatabaseServices.Database database = viewPanel.Document.GetDatabase();
            using (Teigha.GraphicsSystem.View view = graphics.GetActiveView())
            {
                Teigha.DatabaseServices.ObjectIdCollection ids = new Teigha.DatabaseServices.ObjectIdCollection();
                ids.Clear();
                view.Select(new Teigha.Geometry.Point2dCollection(new Teigha.Geometry.Point2d[] { new Teigha.Geometry.Point2d(x.X, x.Y), new Teigha.Geometry.Point2d(y.X, y.Y) }), new SR(ids, database.CurrentSpaceId), isCrossing ? Teigha.GraphicsSystem.SelectionMode.Crossing : Teigha.GraphicsSystem.SelectionMode.Window);
                // id.GetObject opens through the database's top transaction, so this unnamed
                // transaction has to stay open around the loop.
                using (database.TransactionManager.StartTransaction())
                {
                    foreach (Teigha.DatabaseServices.ObjectId id in ids)
                    {
                        using (Teigha.DatabaseServices.Entity entity = id.GetObject(Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.Entity)
                        {
                            HmEntity hmEntity = Entities.GetEntityByHandle(entity.Handle.Value);
                            entities.Add(hmEntity);
                        }
                    }
                }
            }

            return entities;
        }
        #endregion

        #region 화면 이동, 확대
        /// <summary>
        /// 화면을 이동한다.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void Pan(double x, double y)
        {
            // Moves the camera by the screen offset (x, y): the negated vector is taken back
            // through the inverse of ScreenMatrix times ProjectionMatrix into view space, applied
            // with Dolly, and then copied into the current viewport record.
            Teigha.DatabaseServices.Database database = GetDatabase();
            HmGraphics graphics = viewPanel.Graphics;
            using (Teigha.DatabaseServices.Transaction transaction = database.TransactionManager.StartTransaction())
            {
                using (Teigha.DatabaseServices.AbstractViewTableRecord viewRecord = transaction.GetObject(database.CurrentViewportTableRecordId, Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.AbstractViewTableRecord)
                {
                    Teigha.DatabaseServices.AbstractViewportData viewportData = new Teigha.DatabaseServices.AbstractViewportData(viewRecord);
                    using (Teigha.GraphicsSystem.View view = graphics.GetActiveView())
                    {
                        Teigha.Geometry.Vector3d offset = new Teigha.Geometry.Vector3d(-x, -y, 0);
                        offset = offset.TransformBy((view.ScreenMatrix * view.ProjectionMatrix).Inverse());
                        view.Dolly(offset);
                        viewportData.SetView(view);
                    }
                }

                // The commit keeps the new view in the viewport record. A Teigha transaction
                // disposed without a commit is aborted and would drop that change.
                transaction.Commit();
            }
        }

        /// <summary>
        /// 전체 객체가 보이도록 확대한다.
        /// </summary>
        /// <param name="extentsCoef"></param>
        /// <param name="regenerate"></param>
        public void ZoomExtents(double extentsCoef = -1, bool regenerate = false)
        {
            // Returns without zooming when the drawing has no entities. extentsCoef and regenerate
            // go to the panel unchanged.
            if (Entities.Count == 0)
            {
                return;
            }

            GetViewPanel().ZoomExtents(extentsCoef, regenerate);
        }

        /// <summary>
        /// 지정한 객체들이 보이도록 확대한다.
        /// </summary>
        /// <param name="Entities"></param>
        /// <param name="extentsCoef"></param>
        public void ZoomExtents(List<HmEntity> Entities, double extentsCoef = -1)
        {
            // The parameter Entities hides the Entities property inside this method. The box
            // starts from the first entity's bounds and each later entity's bounds are added into
            // it before the panel zooms to its LowerLeft and UpperRight, without regenerating.
            if (Entities == null || Entities.Count == 0)
            {
                return;
            }

            HmBounds3D bounds = new HmBounds3D(HmEntityExt.GetBounds(Entities[0]));
            for (int i = 1; i < Entities.Count; i++)
            {
                bounds.Add(HmEntityExt.GetBounds(Entities[i]));
            }

            GetViewPanel().ZoomExtents(bounds.LowerLeft, bounds.UpperRight, extentsCoef, false);
        }

        /// <summary>
        /// 지정한 범위가 보이도록 확대한다.
        /// </summary>
        /// <param name="minPoint"></param>
        /// <param name="maxPoint"></param>
        /// <param name="extentsCoef"></param>
        /// <param name="regenerate"></param>
        public void ZoomExtents(HmPoint3D minPoint, HmPoint3D maxPoint, double extentsCoef = -1, bool regenerate = false)
        {
            GetViewPanel().ZoomExtents(minPoint, maxPoint, extentsCoef, regenerate);
        }

        /// <summary>
        /// 중심점에서 크기만큼의 범위가 보이도록 확대한다.
        /// </summary>
        /// <param name="center"></param>
        /// <param name="size"></param>
        public void ZoomExtents(HmPoint3D center, double size)
        {
            // size is a half-extent around the centre and Z is forced to 0: center (50, 20) with
            // size 10 zooms to (40, 10) through (60, 30).
            GetViewPanel().ZoomExtents(new HmPoint3D(center.X - size, center.Y - size, 0), new HmPoint3D(center.X + size, center.Y + size, 0), -1, false);
        }

        /// <summary>
        /// 재생성 후 전체 객체가 보이도록 확대한다.
        /// </summary>
        /// <param name="extentCoef"></param>
        public void ZoomExtentsWithRegenerate(double extentCoef = -1)
        {
            // Scales by the larger of the view's field width and height before regenerating.
            // Example: FieldWidth 200 and FieldHeight 100 call ZoomScale(200, false), which zooms
            // by 1/200 = 0.005. Regenerate and Update then run before the final extents zoom.
            Teigha.GraphicsSystem.View view = viewPanel.Graphics.GetActiveView();
            if (view.FieldWidth > view.FieldHeight)
            {
                ZoomScale(view.FieldWidth, false);
            }
            else
            {
                ZoomScale(view.FieldHeight, false);
            }

            viewPanel.Editor.Regenerate();
            viewPanel.Update();
            GetViewPanel().ZoomExtents(extentCoef, false);
        }

        /// <summary>
        /// 배율로 확대한다.
        /// </summary>
        /// <param name="dScale"></param>
        /// <param name="afterUpdate"></param>
        public void ZoomScale(double dScale, bool afterUpdate = true)
        {
            // The factor is inverted before reaching the panel: dScale 2 zooms by 0.5, and dScale
            // 4 by 0.25. dScale 0 gives positive infinity in double arithmetic rather than an
            // exception.
            GetViewPanel().Zoom(1 / dScale, afterUpdate);
        }

        /// <summary>
        /// ZoomScale2D
        /// </summary>
        /// <param name="i_min"></param>
        /// <param name="i_max"></param>
        public void ZoomScale2D(HmPoint2D i_min, HmPoint2D i_max)
        {
            // Lifts both 2D corners to Z = 0 and reuses the extents zoom with coefficient -1 and
            // no regeneration.
            GetViewPanel().ZoomExtents(new HmPoint3D(i_min.X, i_min.Y, 0), new HmPoint3D(i_max.X, i_max.Y, 0), -1, false);
        }
        #endregion

        #region 파일
        /// <summary>
        /// 파일을 연다.
        /// </summary>
        /// <param name="i_filename"></param>
        /// <param name="bZoomExtents"></param>
        /// <param name="viewingMode"></param>
        /// <param name="isFixECS"></param>
        /// <returns></returns>
        public bool Open(string i_filename = "", bool bZoomExtents = true, bool viewingMode = false, bool isFixECS = false)
        {
            // Any running editor command is disabled and the editor's cursor control disposed
            // before the document is replaced. After the open, graphics are rebuilt, the view
            // zooms when bZoomExtents is set and entities exist, and MakeFileOpenEvent fires. Both
            // the zoom and the event run whatever document.Open returned.
            DravoTo document = GetDocument();
            if (GetViewPanel().Editor != null)
            {
                GetViewPanel().Editor.DisableCommand();
                GetViewPanel().Editor.CursorControlDispose();
            }

            bool result = document.Open(false, i_filename, viewingMode, isFixECS);
            viewPanel.NewGraphics();
            if (bZoomExtents && document.Entities.Count > 0)
            {
                GetViewPanel().ZoomExtents(-1, false);
            }

            viewPanel.MakeFileOpenEvent();
            return result;
        }

        /// <summary>
        /// 그래픽을 다시 생성한다.
        /// </summary>
        /// <param name="bZoomExtents"></param>
        public void Repaint(bool bZoomExtents = true)
        {
            // Rebuilds graphics for the current document with NewTypes.Default. Unlike StartNew,
            // it does not re-route editor or document events and does not reload the tables.
            viewPanel.RemoveGraphics();
            viewPanel.CreateGraphics(GetDocument(), NewTypes.Default);
            if (bZoomExtents && GetDocument().Entities.Count > 0)
            {
                viewPanel.ZoomExtents(-1, false);
            }
        }

        /// <summary>
        /// 새 도면을 만든다.
        /// </summary>
        /// <param name="fileName"></param>
        public void New(string fileName = "")
        {
            // Same sequence as Open without the file-open event. The zoom has no flag here and
            // runs whenever the new document already has entities.
            DravoTo document = GetDocument();
            if (GetViewPanel().Editor != null)
            {
                GetViewPanel().Editor.DisableCommand();
                GetViewPanel().Editor.CursorControlDispose();
            }

            document.New(false, fileName);
            viewPanel.NewGraphics();
            if (document.Entities.Count > 0)
            {
                GetViewPanel().ZoomExtents(-1, false);
            }
        }

        /// <summary>
        /// 저장한다.
        /// </summary>
        public void Save()
        {
            GetDocument().Save();
        }

        /// <summary>
        /// 다른 이름으로 저장한다.
        /// </summary>
        /// <param name="fileName"></param>
        public void SaveAs(string fileName = "")
        {
            // A null or empty name takes the parameterless SaveAs overload; any other name is
            // passed on as given.
            if (string.IsNullOrEmpty(fileName))
            {
                GetDocument().SaveAs();
                return;
            }

            GetDocument().SaveAs(fileName);
        }

        /// <summary>
        /// 이미지로 내보낸다.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="bgColor"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="bitPerPixel"></param>
        public void ExportImage(string fileName, System.Drawing.Color bgColor, int width, int height, int bitPerPixel = 24)
        {
            GetDocument().ExportImage(fileName, bgColor, width, height, bitPerPixel, false);
        }
        #endregion

        #region 명령
        /// <summary>
        /// 선 그리기 명령
        /// </summary>
        public void DrawLine()
        {
            // Starts the editor's line command; viewPanel.Editor has to exist, so this works only
            // after ComponentLoaded.
            viewPanel.Editor.CommandDrawLine();
        }

        /// <summary>
        /// 재생성
        /// </summary>
        public void Regenerate()
        {
            viewPanel.Editor.Regenerate();
        }

        /// <summary>
        /// 파일 이름을 가져온다.
        /// </summary>
        /// <returns></returns>
        public string GetFileName()
        {
            // Has no null guard, so it needs a loaded document; it returns the file name stored in
            // the Teigha database.
            return GetDocument().GetDatabase().Filename;
        }

        /// <summary>
        /// 외부 참조를 붙인다.
        /// </summary>
        /// <param name="i_fileName"></param>
        /// <param name="i_blockName"></param>
        /// <param name="i_insertPoint"></param>
        /// <param name="i_layerName"></param>
        public void AttachXRef(string i_fileName, string i_blockName, HmPoint3D i_insertPoint, string i_layerName)
        {
            GetDocument().AttachXRef(i_fileName, i_blockName, i_insertPoint, i_layerName);
        }

        /// <summary>
        /// 사용하지 않는 항목을 정리한다.
        /// </summary>
        public void Purge()
        {
            GetDocument().Purge("All");
        }

        /// <summary>
        /// 화면 갱신
        /// </summary>
        public void Update()
        {
            GetViewPanel().Update();
        }

        /// <summary>
        /// 명령을 실행한다.
        /// </summary>
        /// <param name="i_command"></param>
        /// <param name="i_params"></param>
        public void Command(CommandTypes i_command, params object[] i_params)
        {
            // The parameters are forwarded unchanged, so their number and types must match what
            // the editor expects for i_command.
            viewPanel.Editor.Command(i_command, i_params);
        }

        /// <summary>
        /// Document를 바꾼다.
        /// </summary>
        /// <param name="document"></param>
        public void ChangeDocument(DravoTo document)
        {
            // Old graphics are removed before the swap. The new document's own database is passed
            // back through SetDatabase, and StartNew(FromDocument) builds graphics and routes
            // events without reloading the tables. ResizeEnd then runs, and the current
            // IEditableService is selected by the document's FileName.
            GetViewPanel().RemoveGraphics();
            GetViewPanel().Document = document;
            GetViewPanel().Document.SetDatabase(document.GetDatabase());
            StartNew(NewTypes.FromDocument);
            GetViewPanel().ResizeEnd();
            HmServiceLocator.SetCurrentService<IEditableService>(document.FileName);
        }

        /// <summary>
        /// 선종류 축척을 설정한다.
        /// </summary>
        /// <param name="ltScale"></param>
        /// <returns></returns>
        public bool SetLineTypeScale(double ltScale)
        {
            return GetDocument().SetLineTypeScale(ltScale);
        }

        /// <summary>
        /// 선종류 축척을 가져온다.
        /// </summary>
        /// <returns></returns>
        public double GetLineTypeScale()
        {
            return GetDocument().GetLineTypeScale();
        }

        /// <summary>
        /// 화면에 보이는 월드 범위를 가져온다.
        /// </summary>
        /// <returns></returns>
        public HmBounds2D GetWorldBounds()
        {
            // Converts the screen corners (0, 0) and (ActualWidth, ActualHeight) to world space
            // and hands them to HmBounds2D in that order. Which of the two holds the smaller
            // coordinates depends on the view transform.
            HmPoint3D lowerPoint = EyeToWorld(0, 0);
            HmPoint3D upperPoint = EyeToWorld(ActualWidth, ActualHeight);
            return new HmBounds2D(lowerPoint.ToPoint2D, upperPoint.ToPoint2D);
        }
        #endregion

        /// <summary>
        /// 블록 리스트
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BlockList Blocks
        {
            get
            {
                // This accessor and the other table accessors below return null instead of
                // throwing while the panel or its document is absent, for example before
                // ComponentLoaded has run.
                return GetViewPanel()?.Document?.Blocks;
            }
        }

        /// <summary>
        /// 치수 스타일 리스트
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DimStyleList DimStyles
        {
            get
            {
                return GetViewPanel()?.Document?.DimStyles;
            }
        }

        /// <summary>
        /// 층 리스트
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LayerList Layers
        {
            get
            {
                return GetViewPanel()?.Document?.Layers;
            }
        }

        /// <summary>
        /// 층 그룹 리스트
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LayerGroupList LayerGroups
        {
            get
            {
                return GetViewPanel()?.Document?.LayerGroups;
            }
        }

        /// <summary>
        /// 선종류 리스트
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LineTypeList LineTypes
        {
            get
            {
                return GetViewPanel()?.Document?.LineTypes;
            }
        }

        /// <summary>
        /// RegApp 리스트
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RegAppList RegApps
        {
            get
            {
                return GetViewPanel()?.Document?.RegApps;
            }
        }

        /// <summary>
        /// 문자 스타일 리스트
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TextStyleList TextStyles
        {
            get
            {
                return GetViewPanel()?.Document?.TextStyles;
            }
        }

        /// <summary>
        /// 외부 참조 리스트
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XrefList Xrefs
        {
            get
            {
                return GetViewPanel()?.Document?.Xrefs;
            }
        }

        /// <summary>
        /// UCS 리스트
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UcsList Ucss
        {
            get
            {
                return GetViewPanel()?.Document?.Ucss;
            }
        }

        /// <summary>
        /// 뷰포트 리스트
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ViewportList Viewports
        {
            get
            {
                return GetViewPanel()?.Document?.Viewports;
            }
        }

        /// <summary>
        /// 객체 리스트
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EntityList Entities
        {
            get
            {
                return GetViewPanel()?.Document?.Entities;
            }
        }

        /// <summary>
        /// 그룹 사전
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GroupDictionary Groups
        {
            get
            {
                return GetViewPanel()?.Document?.Groups;
            }
        }

        /// <summary>
        /// 지시선 스타일 사전
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LeaderLineStyleDictionary LeaderLineStyles
        {
            get
            {
                return GetViewPanel()?.Document?.LeaderLineStyles;
            }
        }

        /// <summary>
        /// 렌더 모드
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RenderModes RenderMode
        {
            get
            {
                // Returns RenderModes.None while no graphics exist. The setter drops the value in
                // that case, so it is not applied once graphics are created later.
                return viewPanel?.Graphics?.RenderMode ?? RenderModes.None;
            }
            set
            {
                if (viewPanel?.Graphics != null)
                {
                    viewPanel.Graphics.RenderMode = value;
                }
            }
        }

        /// <summary>
        /// 선가중치 표시
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool LineWeightDisplay
        {
            get
            {
                // Both directions go through GetDatabase without a null check. The setter also
                // pushes a fixed line weight to the graphics: 0.55 when display is on, 0 when it
                // is off.
                return GetDatabase().LineWeightDisplay;
            }
            set
            {
                GetDatabase().LineWeightDisplay = value;
                double lineWeight = value ? 0.55 : 0;
                GetViewPanel().Graphics.SetLineWeights(lineWeight);
            }
        }

        /// <summary>
        /// 측정 단위
        /// </summary>
        public HmMeasurementValue Measurement
        {
            get
            {
                // Both directions cast between HmMeasurementValue and Teigha's MeasurementValue,
                // which relies on the two enums sharing their underlying values.
                return (HmMeasurementValue)GetDatabase().Measurement;
            }
            set
            {
                GetDatabase().Measurement = (Teigha.DatabaseServices.MeasurementValue)value;
            }
        }

        /// <summary>
        /// 로드가 완료되었는지 변수
        /// </summary>
        /// <see cref="LoadCompleteEventHandler"/>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLoadedComplete
        {
            // Its setter is private and it is set only after a Default load in ComponentLoaded,
            // after LoadComplete and WhoisLoadComplete have run. Nothing in this class sets it
            // back to false.
            get;
            private set;
        }

        /// <summary>
        /// IsVisibleCoordinate
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsVisibleCoordinate
        {
            get
            {
                // Forwards straight to the panel preset's IsDrawCoordinate with no local copy, so
                // it needs the panel to exist.
                return GetViewPanel().Preset.IsDrawCoordinate;
            }
            set
            {
                GetViewPanel().Preset.IsDrawCoordinate = value;
            }
        }

        /// <summary>
        /// 설정한 픽셀 범위 내의 모든 객체가 선택된다.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedPixelRange
        {
            get
            {
                return viewPanel.Editor.SelectedPixelRange;
            }
            set
            {
                // Zero and negative values are ignored and the editor keeps its previous range:
                // assigning 0 changes nothing, while assigning 5 sets the editor's range to 5.
                if (value > 0)
                {
                    viewPanel.Editor.SelectedPixelRange = value;
                }
            }
        }

        /// <summary>
        /// Created on demand in ViewControl_IsVisibleChanged as an HmAirControl whose Front is an
        /// OverlapControl tied to viewPanel, then kept and reused.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HmAirControl OverlapControl { get; set; }

        /// <summary>
        /// Defaults to true. When it is false, ViewControl_CreatePEditMenu returns before the PEdit
        /// context menu opens.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsPEditMenuVisible { get; set; } = true;

        #region constructor, destructor
        /// <summary>
        /// constructor
        /// </summary>
        public ViewControl()
        {
            // In the designer this paints a GreenYellow background and returns before
            // InitializeComponent, so no panel exists and no handlers are attached there.
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
            {
                this.Background = new SolidColorBrush(System.Windows.Media.Colors.GreenYellow);
                return;
            }

            InitializeComponent();

            PreviewMouseMove += ViewControl_PreviewMouseMove;

            MouseWheel += ViewControl_MouseWheel;

            LayoutUpdated += ViewControl_LayoutUpdated;

            IsVisibleChanged += ViewControl_IsVisibleChanged;
            Loaded += ViewControl_Loaded;
            Unloaded += ViewControl_Unloaded;
            MouseDoubleClick += ViewControl_MouseDoubleClick;

            // The handler is static, but it is added once per constructed control, so with several
            // controls alive it runs once for each of them per unhandled exception.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            // Assigned after InitializeComponent so the change callback finds viewPanel and pushes
            // true into the panel.
            EnableOsnap = true;
        }

        /// <summary>
        /// With snapping on, the snap point is recomputed at the pointer position relative to this
        /// control within the current space, then the view is refreshed. This needs graphics and a
        /// database to exist.
        /// </summary>
        private void ViewControl_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (EnableOsnap)
            {
                GetGraphics().OsnapControl.UpdateSnapPoint(e.GetPosition(this), GetDatabase().CurrentSpaceId);
                Update();
            }
        }

        /// <summary>
        /// Same snap update as the wheel handler. The refresh is skipped while the panel draws its
        /// own cursor, so only the snap point changes in that case.
        /// </summary>
        private void ViewControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (EnableOsnap)
            {
                GetGraphics().OsnapControl.UpdateSnapPoint(e.GetPosition(this), GetDatabase().CurrentSpaceId);

                if (!viewPanel.IsDrawCursor)
                {
                    Update();
                }
            }
        }

        /// <summary>
        /// ViewControl_MouseDoubleClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Ignored while AutoUpdate is false. Otherwise the position relative to this control
            // and the converted mouse arguments go to the editor's double-click handling.
            if (!AutoUpdate || sender == null)
                return;

            System.Windows.Point ptCurrent = e.GetPosition(this);
            viewPanel.Editor.MouseDoubleClickEvent(viewPanel.ChangeMouse(e), ptCurrent.X, ptCurrent.Y);
        }

        /// <summary>
        /// CurrentDomain_UnhandledException
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Kills the process immediately when the exception came from GCHandle.FromIntPtr,
            // identified by comparing its TargetSite text. Process.Kill skips any remaining
            // handlers and finally blocks. Every other exception passes through with nothing done
            // here.
            if (e.ExceptionObject is Exception ex)
            {
                if (ex.TargetSite.ToString() == "System.Runtime.InteropServices.GCHandle FromIntPtr(IntPtr)")
                {
                    Process.GetCurrentProcess().Kill();
                }
            }

            bool isTerminating = e.IsTerminating;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Releases only the graphics, and only when they exist. The document, the event
            // subscriptions and the static UnhandledException subscription stay in place.
            if (viewPanel?.Graphics != null)
            {
                viewPanel.RemoveGraphics();
            }
        }

        /// <summary>
        /// ViewControl_IsVisibleChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Exceptions from any step are logged at Debug level and swallowed, so a failure
            // leaves the later steps undone without telling the caller.
            try
            {
                if ((bool)e.NewValue)
                {
                    if (GetViewPanel() != null)
                    {
                        //도면 전환시 화살표가 제대로 지워지지 않는 현상 해결을 위해 추가
                        if (viewPanel.Graphics?.CursorControl != null)
                        {
                            viewPanel.HideCursor();
                        }
                    }

                    // The overlap host is created once and kept across later visibility changes.
                    if (this.OverlapControl == null)
                    {
                        this.OverlapControl = new HmAirControl()
                        {
                            Front = new OverlapControl() { ViewPanel = this.viewPanel },
                        };
                    }

                    // The host is added to the grid only when the grid has no child of type
                    // OverlapControl.
                    if (!this.grid.Children.OfType<OverlapControl>().Where(r => r != null).Any())
                    {
                        this.grid.Children.Add(this.OverlapControl);
                    }

                    // Takes IsVisibleOverlapFlag at this moment; Hidden keeps the host's layout
                    // space, unlike Collapsed.
                    this.OverlapControl.Visibility = this.IsVisibleOverlapFlag ? Visibility.Visible : Visibility.Hidden;
                }
                else
                {
                    // On hiding, any running editor command is stopped and the overlap host is
                    // taken out of the grid.
                    GetEditor().DisableCommand();
                    this.grid.Children.Remove(this.OverlapControl);
                }
            }
            catch (Exception ex)
            {
                log4netManager.StaticLogger.Debug(ex.Message);
            }
        }

        /// <summary>
        /// ViewControl_LayoutUpdated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewControl_LayoutUpdated(object sender, EventArgs e)
        {
            // Scales the panel to device pixels using the desktop DPI: at DpiX 144 the factor is
            // 1.5, so an ActualWidth of 800 gives a panel Width of 1200. This runs on every layout
            // pass and creates a GDI+ Graphics each time.
            double dpiFactor = 1;
            using (System.Drawing.Graphics gp = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            {
                dpiFactor = gp.DpiX / 96.0f;
            }

            GetViewPanel().Width = ActualWidth * dpiFactor;
            GetViewPanel().Height = ActualHeight * dpiFactor;
        }

        /// <summary>
        /// ViewControl_Unloaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Acts only when AutoRemoveGraphics is set. While the graphics are still alive, the
            // active view is saved for ComponentLoaded to restore, provided the database is not
            // disposed. The graphics are then flagged disposed and removed. isDisposedFlag is set
            // even when the graphics were already gone.
            if (AutoRemoveGraphics)
            {
                if (GetViewPanel().Graphics != null &&
                    !GetViewPanel().Graphics.IsDisposed &&
                    GetViewPanel().Graphics.GraphicHandle != IntPtr.Zero)
                {
                    if (!GetDatabase().IsDisposed)
                    {
                        GetViewPanel()?.SetLastView(GetGraphics().GetActiveView());
                    }

                    // The IsDisposed flag is set before RemoveGraphics runs; ViewControl_Loaded
                    // checks it when deciding whether to call ComponentLoaded.
                    GetViewPanel().Graphics.IsDisposed = true;

                    GetViewPanel()?.RemoveGraphics();
                }

                isDisposedFlag = true;
            }
        }

        /// <summary>
        /// Removes the Line and RasterImage overrules while overruling is active, then disposes the
        /// cursor control before the device graphics, and the helper device last.
        /// </summary>
        private void GraphicsEnd()
        {
            if (Teigha.Runtime.Overrule.Overruling)
            {
                Teigha.Runtime.Overrule.RemoveOverrule(Teigha.Runtime.RXObject.GetClass(typeof(Teigha.DatabaseServices.Line)), LineOverrule.overrule);
                Teigha.Runtime.Overrule.RemoveOverrule(Teigha.Runtime.RXObject.GetClass(typeof(Teigha.DatabaseServices.RasterImage)), RasterImageOverrule.overrule);
            }

            if (viewPanel.Graphics.Graphics != null)
            {
                if (viewPanel.Graphics.CursorControl != null)
                {
                    viewPanel.Graphics.CursorControl.Dispose();
                }

                viewPanel.Graphics.Graphics.Dispose();
            }

            if (viewPanel.Graphics.HelperDevice != null)
            {
                viewPanel.Graphics.HelperDevice.Dispose();
            }
        }

        /// <summary>
        /// 로드가 완료될때
        /// </summary>
        public void ComponentLoaded()
        {
            // Two guards: in dispatcher mode an existing graphics object ends the call, and after
            // a completed first load the call also ends, unless an unload happened in between.
            // Trace: the first load uses Default, raises LoadComplete and sets IsLoadedComplete. A
            // later Loaded with no unload returns at the second guard. After Unloaded with
            // AutoRemoveGraphics, the run uses FromDocument and restores the saved view.
            if (IsDispatcherLoad && GetGraphics() != null && !isDisposedFlag)
            {
                return;
            }

            if (IsLoadedComplete && !isDisposedFlag)
            {
                return;
            }

            NewTypes newType = NewTypes.Default;
            if (isDisposedFlag)
            {
                isDisposedFlag = false;
                newType = NewTypes.FromDocument;
            }

            StartNew(newType);

            // On the first load nothing has been saved, so info is null and the default view
            // stays. After an unload it holds the view stored by SetLastView in
            // ViewControl_Unloaded.
            ViewInfo info = GetViewPanel().GetLastView();
            if (info != null)
            {
                GetGraphics().GetActiveView().SetView(info.Position, info.Target, info.UpVector, info.FieldWidth, info.FieldHeight);
                viewPanel.Update();
            }

            // Only a fresh Default load announces completion. IsLoadedComplete is set after both
            // events, so their handlers still read false.
            if (newType == NewTypes.Default)
            {
                LoadComplete?.Invoke();
                WhoisLoadComplete?.Invoke(this.GetHashCode());
                IsLoadedComplete = true;
            }

            // Runs for both Default and FromDocument loads, after any saved view has been
            // restored.
            Load?.Invoke();
        }

        /// <summary>
        /// 새 클래스 초기화
        /// </summary>
        /// <param name="i_newType">새 타입</param>
        public void StartNew(NewTypes i_newType = NewTypes.Default)
        {
            // Default disposes the current graphics and document and creates a new DravoTo. Any
            // other type reuses the current document and returns without doing anything when there
            // is none.
            DravoTo document = null;
            if (i_newType == NewTypes.Default)
            {
                viewPanel.Graphics?.Dispose();
                GetDocument()?.Dispose();

                document = new DravoTo();
            }
            else
            {
                document = GetDocument();
                if (document == null)
                {
                    return;
                }
            }

            // The document is prepared before graphics are built from it; CreateGraphics receives
            // the same newType.
            document.StartNew(i_newType);

            viewPanel.CreateGraphics(document, i_newType);

            // Each handler is removed before it is added, so repeated StartNew calls on the same
            // editor or document leave exactly one subscription. Without the removals, every
            // reload would raise the forwarded events once more.
            GetEditor().ZoomEvent -= ViewControl_ZoomEvent;
            GetEditor().GetSelectionEnd -= ViewControl_GetSelectionEnd;
            GetEditor().GetClickPoint -= ViewControl_GetClickPoint;
            GetEditor().ClothoidSelectionEnd -= ViewControl_ClothoidSelectionEnd;
            GetEditor().CreatePEditMenu -= ViewControl_CreatePEditMenu;
            GetDocument().EntityChanged -= OnEntityChanged;
            GetDocument().PolylineVertexSelectionChanged -= this.OnPolylineVertexSelectionChanged;
            GetEditor().ZoomEvent += ViewControl_ZoomEvent;
            GetEditor().GetSelectionEnd += ViewControl_GetSelectionEnd;
            GetEditor().GetClickPoint += ViewControl_GetClickPoint;
            GetEditor().ClothoidSelectionEnd += ViewControl_ClothoidSelectionEnd;
            GetEditor().CreatePEditMenu += ViewControl_CreatePEditMenu;
            GetDocument().EntityChanged += OnEntityChanged;
            GetDocument().PolylineVertexSelectionChanged += this.OnPolylineVertexSelectionChanged;

            // With FromDocument the document's lists are kept as they are. Otherwise ten lists
            // reload from the database; LayerGroups, Groups and LeaderLineStyles are not among
            // them.
            if (i_newType != NewTypes.FromDocument)
            {
                document.Entities.LoadDatabase(false);
                document.Blocks.LoadDatabase();
                document.DimStyles.LoadDatabase();
                document.Layers.LoadDatabase();
                document.LineTypes.LoadDatabase();
                document.RegApps.LoadDatabase();
                document.TextStyles.LoadDatabase();
                document.Ucss.LoadDatabase();
                document.Viewports.LoadDatabase();
                document.Xrefs.LoadDatabase();
            }
        }

        /// <summary>
        /// ViewControl_TextEdit
        /// </summary>
        /// <param name="basePointX"></param>
        /// <param name="basePointY"></param>
        /// <param name="length"></param>
        /// <param name="height"></param>
        /// <param name="text"></param>
        private void ViewControl_TextEdit(double basePointX, double basePointY, double length, double height, string text)
        {
            // Uses the resource named popup, whose child must be a TextBox. It opens the popup,
            // then returns early if the popup still has no HwndSource, leaving it open at its old
            // offsets.
            System.Windows.Controls.Primitives.Popup pop = FindResource("popup") as System.Windows.Controls.Primitives.Popup;
            TextBox textBox = pop.Child as TextBox;

            HmSymbolTableRecord layer = null;
            HmSymbolTableRecord style = null;
            bool isLayerGet = Layers.GetItembyName("CZ-LIN4", ref layer);
            bool isTextStyleGet = TextStyles.GetItembyName("Standard", ref style);

            pop.PlacementTarget = this;
            pop.IsOpen = true;
            pop.Placement = System.Windows.Controls.Primitives.PlacementMode.Absolute;

            var source = PresentationSource.FromVisual(pop.Child) as HwndSource;
            if (source == null)
            {
                return;
            }

            var handle = source.Handle;

            // Offsets are absolute screen positions: with the control's screen origin at (200,
            // 100) and a base point of (30, 40), the popup goes to (230, 140).
            System.Windows.Point ptPos = PointToScreen(new System.Windows.Point(0, 0));
            pop.HorizontalOffset = ptPos.X + basePointX; //x,y must be relative upto the screen coordinates.
            pop.VerticalOffset = ptPos.Y + basePointY;
            textBox.Width = length;
            textBox.Height = height;
            textBox.Text = text;
            // The font size is derived so that one line fills the box height: a height of 24 with
            // a LineSpacing of 1.2 gives 20.
            textBox.FontSize = textBox.Height / textBox.FontFamily.LineSpacing;
            textBox.Opacity = 1.0;
            textBox.FontFamily = new System.Windows.Media.FontFamily("Dotum");
            SolidColorBrush scb = new SolidColorBrush();
            scb.Color = System.Windows.Media.Color.FromArgb(255, 255, 0, 255);
            textBox.Background = null;
            textBox.Foreground = scb;
        }

        /// <summary>
        /// PEdit 메뉴로 분기처리
        /// </summary>
        /// <param name="type"></param>
        private void ViewControl_CreatePEditMenu(GripPointType type)
        {
            // Depends on item positions in the pEditMenu resource: item 2 holds the
            // type-conversion entry and item 3 is shown only for vertex grips. A MidPoint grip
            // sets item 2's header to Convert to arc and any other non-vertex grip to Convert to
            // line. ChangeType_Click compares against the latter text, so the two strings must
            // stay identical.
            if (!IsPEditMenuVisible)
                return;

            ContextMenu pedit = FindResource("pEditMenu") as ContextMenu;

            pedit.PlacementTarget = this;

            pedit.IsOpen = true;

            if (type != GripPointType.VertexPoint)
            {
                (pedit.Items[2] as MenuItem).Visibility = Visibility.Visible;
                (pedit.Items[3] as MenuItem).Visibility = Visibility.Collapsed;
                if (type == GripPointType.MidPoint)
                {
                    (pedit.Items[2] as MenuItem).Header = "Convert to arc";
                }
                else
                {
                    (pedit.Items[2] as MenuItem).Header = "Convert to line";
                }
            }
            else
            {
                (pedit.Items[2] as MenuItem).Visibility = Visibility.Collapsed;
                (pedit.Items[3] as MenuItem).Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// ViewControl_ZoomEvent
        /// </summary>
        private void ViewControl_ZoomEvent()
        {
            // Zooms to all entities without regenerating, and does nothing on an empty drawing.
            ZoomExtents(-1, false);
        }

        /// <summary>
        /// ViewControl_ClothoidSelectionEnd
        /// </summary>
        /// <param name="i_firstPoint"></param>
        /// <param name="i_secondPoint"></param>
        private void ViewControl_ClothoidSelectionEnd(HmPoint3D i_firstPoint, HmPoint3D i_secondPoint)
        {
            // Passes the editor's two points on to ClothoidSelectionEnd unchanged, in the same
            // order.
            ClothoidSelectionEnd?.Invoke(i_firstPoint, i_secondPoint);
        }

        /// <summary>
        /// ViewControl_GetClickPoint
        /// </summary>
        /// <param name="mouseButton"></param>
        /// <param name="point"></param>
        private void ViewControl_GetClickPoint(MouseButton mouseButton, HmPoint3D point)
        {
            GetClickPoint?.Invoke(mouseButton, point);
        }

        /// <summary>
        /// ViewControl_GetSelectionEnd
        /// </summary>
        private void ViewControl_GetSelectionEnd()
        {
            // The routed SelectionEnd event goes out first, then the plain GetSelectionEnd
            // delegate.
            RaiseSelectionEndEvent();
            GetSelectionEnd?.Invoke();
        }

        /// <summary>
        /// ViewControl_LocationChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewControl_LocationChanged(object sender, EventArgs e)
        {
            viewPanel.Update();
        }

        /// <summary>
        /// ViewControl_MouseLeave
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewControl_MouseLeave(object sender, MouseEventArgs e)
        {
            viewPanel.Editor.MouseLeaveEvent();
        }

        /// <summary>
        /// ViewControl_MouseEnter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewControl_MouseEnter(object sender, MouseEventArgs e)
        {
            viewPanel.Editor.MouseEnterEvent();
        }

        /// <summary>
        /// ViewControl_Loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Continues when AutoRemoveGraphics is set, or when no graphics exist yet and the
            // panel already has a window handle. Example: on a first Loaded with a handle and no
            // graphics, ComponentLoaded runs at once. After an AutoRemoveGraphics unload, the
            // graphics report IsDisposed, so it runs again.
            if (AutoRemoveGraphics ||
                (GetViewPanel().Graphics == null &&
                GetViewPanel().Handle != IntPtr.Zero))
            {
                if (IsDispatcherLoad)
                {
                    // Dispatcher.CurrentDispatcher belongs to the thread raising Loaded, so
                    // ComponentLoaded is queued on the UI thread at Loaded priority instead of
                    // running inside this event.
                    Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                    {
                        ComponentLoaded();
                    }), DispatcherPriority.Loaded);
                }
                else
                {
                    if (GetViewPanel().Graphics == null || GetViewPanel().Graphics.IsDisposed)
                    {
                        ComponentLoaded();
                    }
                }
            }
        }

        /// <summary>
        /// 타입 이름에 name이 포함된 부모가 있는지 찾는 함수
        /// </summary>
        /// <param name="child"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool FindParent(DependencyObject child, string name)
        {
            // Walks up the visual tree recursively and matches by substring of the type name,
            // case-sensitively: the name Window matches a parent type called MainWindow. It
            // returns false at the root.
            DependencyObject parentObject = System.Windows.Media.VisualTreeHelper.GetParent(child);

            // check if the parent matches the type we're looking for
            if (parentObject == null)
                return false;
            else if (parentObject.GetType().Name.Contains(name))
                return true;
            else
                return FindParent(parentObject, name);
        }

        /// <summary>
        /// 지정한 타입의 부모를 찾는 함수
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="child"></param>
        /// <returns></returns>
        public static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            // get parent item
            DependencyObject parentObject = System.Windows.Media.VisualTreeHelper.GetParent(child);

            // we've reached the end of the tree
            if (parentObject == null)
                return null;

            // check if the parent matches the type we're looking for
            if (parentObject is T parent)
                return parent;
            else
                return FindParent<T>(parentObject);
        }

        /// <summary>
        /// ParentWindow_ContentRendered
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ParentWindow_ContentRendered(object sender, EventArgs e)
        {
            ((PresentationSource)sender).ContentRendered -= ParentWindow_ContentRendered;

            // The handler has already detached itself from the PresentationSource, so this runs at
            // most once per subscription. The dispatcher is stored in the field and
            // ComponentLoaded is queued at normal priority.
            dispatcher = Dispatcher.CurrentDispatcher;
            dispatcher.BeginInvoke(new Action(() => { ComponentLoaded(); }));
        }

        /// <summary>
        /// 프레임 보이기 숨기기 (테스트)
        /// </summary>
        /// <param name="isVisible"></param>
        public void VisibleImageFrame(bool isVisible)
        {
            // The frame flag changes in the document first; Regenerate then runs so the graphics
            // are rebuilt with it.
            GetDocument().VisibleImageFrame(isVisible);
            Regenerate();
        }

        /// <summary>
        /// Assigned only in ParentWindow_ContentRendered.
        /// </summary>
        Dispatcher dispatcher;
        /// <summary>
        /// 키보드 마우스 입력처리 윈도우 매시지 리시브 함수
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="message"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <param name="handled"></param>
        /// <returns></returns>
        internal IntPtr ApplicationMessageFilter(IntPtr hwnd, int message, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Returns zero for every message and uses the handled flag to mark the messages this
            // filter consumed. Wheel messages carry screen coordinates in lParam, so the point is
            // made relative to the panel's screen origin. Button and move messages are passed on
            // as they arrive.
            WM msg = (WM)message;

            switch (msg)
            {
                case WM.MOUSEWHEEL:
                    {
                        System.Windows.Point point = GetPoint(lParam);
                        int delta = DeltaFromWParam(wParam);

                        System.Windows.Point position = GetViewPanel().PointToScreen(new System.Windows.Point(0, 0));
                        int px = (int)(point.X - position.X);
                        int py = (int)(point.Y - position.Y);

                        // A wheel event outside the panel returns without being handled. Example:
                        // a point of (500, 300) with the panel origin at (100, 50) gives (400,
                        // 250); with an ActualWidth of 350 the check px > 350 rejects it.
                        if (px < 0)
                        {
                            return IntPtr.Zero;
                        }

                        if (py < 0)
                        {
                            return IntPtr.Zero;
                        }

                        if (px > GetViewPanel().ActualWidth)
                        {
                            return IntPtr.Zero;
                        }

                        if (py > GetViewPanel().ActualHeight)
                        {
                            return IntPtr.Zero;
                        }

                        // The wheel message is consumed only after the bounds checks pass; the
                        // editor gets the panel-relative point and the signed delta.
                        viewPanel.Editor.MouseWheelEvent(px, py, delta);
                        handled = true;
                        Update();

                        //확대 할떄 뷰가 비어 있는 현상
                        GetViewPanel().InvalidateVisual();
                    }
                    break;
                case WM.LBUTTONDOWN:
                case WM.RBUTTONDOWN:
                case WM.MBUTTONDOWN:
                    // Each of the three button-down messages is consumed and mapped to its
                    // MouseButton. The editor receives the lParam coordinates as integers, and
                    // Focus then gives this control keyboard focus.
                    handled = true;
                    System.Windows.Point ptDown = GetPoint(lParam);
                    MouseButton buttonDown = MouseButton.None;
                    if (msg == WM.LBUTTONDOWN)
                    {
                        buttonDown = MouseButton.Left;
                    }
                    else if (msg == WM.RBUTTONDOWN)
                    {
                        buttonDown = MouseButton.Right;
                    }
                    else if (msg == WM.MBUTTONDOWN)
                    {
                        buttonDown = MouseButton.Middle;
                    }

                    viewPanel.Editor.MouseDownEvent(buttonDown, (int)ptDown.X, (int)ptDown.Y);
                    Focus();
                    break;
                case WM.PAINT:
                    // Paint is consumed by refreshing the panel.
                    handled = true;
                    GetViewPanel().Update();
                    break;
                case WM.LBUTTONUP:
                case WM.RBUTTONUP:
                case WM.MBUTTONUP:
                    // Maps the button-up messages the same way as the button-down ones, but does
                    // not move focus afterwards.
                    handled = true;

                    System.Windows.Point ptUp = GetPoint(lParam);

                    MouseButton buttonUp = MouseButton.None;
                    if (msg == WM.LBUTTONUP)
                    {
                        buttonUp = MouseButton.Left;
                    }
                    else if (msg == WM.RBUTTONUP)
                    {
                        buttonUp = MouseButton.Right;
                    }
                    else if (msg == WM.MBUTTONUP)
                    {
                        buttonUp = MouseButton.Middle;
                    }

                    GetViewPanel().Editor.MouseUpEvent(buttonUp, (int)ptUp.X, (int)ptUp.Y);

                    break;
                case WM.MOUSELEAVE:
                    // Forwarded to the editor without setting handled, so other hooks still see
                    // the message.
                    viewPanel.Editor.MouseLeaveEvent();
                    break;
                // Every message in this case focuses the panel, passes the lParam point to the
                // editor's mouse-move handling and refreshes the view, all without setting
                // handled.
                case WM.MOUSEFIRST:
                    GetViewPanel().Focus();
                    System.Windows.Point ptMove = GetPoint(lParam);
                    viewPanel.Editor.MouseMoveEvent((int)ptMove.X, (int)ptMove.Y);
                    Update();
                    break;
                // Size and hover messages are recognised but ignored and not marked handled.
                case WM.SIZE:
                    break;
                case WM.MOUSEHOVER:
                    break;
                default:
                    break;
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// 마우스 휠 값을 가져온다.
        /// </summary>
        /// <param name="wParam"></param>
        /// <returns></returns>
        int DeltaFromWParam(IntPtr wParam)
        {
            // Takes the high 16 bits of wParam as a signed short: 0x00780000 gives 120 and
            // 0xFF880000 gives -120, so the direction survives the sign.
            return (short)((((long)wParam) >> 16) & 0xffff);
        }

        /// <summary>
        /// mouse event의 좌표를 가져온다.
        /// </summary>
        /// <param name="lParam"></param>
        /// <returns></returns>
        System.Windows.Point GetPoint(IntPtr lParam)
        {
            // The low word is X and the high word is Y, each read as a signed short so that
            // negative coordinates survive: 0x00320064 gives (100, 50), and a low word of 0xFFF6
            // gives X = -10.
            System.Windows.Point point = new System.Windows.Point()
            {
                X = (double)(short)((long)lParam & 0xffff),
                Y = (double)(short)(((long)lParam >> 16) & 0xffff)
            };

            return point;
        }

        /// <summary>
        /// ViewPanel을 가져온다.
        /// </summary>
        /// <returns></returns>
        public ViewPanel GetViewPanel()
        {
            // Returns the field as it is, which is null in the designer because the constructor
            // returns before InitializeComponent.
            return viewPanel;
        }

        /// <summary>
        /// Document을 가져온다.
        /// </summary>
        /// <returns></returns>
        public DravoTo GetDocument()
        {
            return viewPanel?.Document;
        }

        /// <summary>
        /// Document을 설정한다.
        /// </summary>
        /// <returns></returns>
        public void SetDocument(DravoTo document)
        {
            // Only replaces the panel's document. Unlike ChangeDocument, it does not remove or
            // rebuild graphics or re-route events.
            viewPanel.Document = document;
        }

        /// <summary>
        /// Editor을 가져온다.
        /// </summary>
        /// <returns></returns>
        public HmEditor GetEditor()
        {
            return viewPanel?.Editor;
        }

        /// <summary>
        /// Database을 가져온다.
        /// </summary>
        /// <returns></returns>
        public Teigha.DatabaseServices.Database GetDatabase()
        {
            // Returns null when there is no panel or document; many callers in this class
            // dereference the result directly.
            return GetDocument()?.GetDatabase();
        }

        /// <summary>
        /// Database을 설정한다.
        /// </summary>
        /// <returns></returns>
        public void SetDatabase(Teigha.DatabaseServices.Database database)
        {
            // Does nothing when no document is loaded.
            GetDocument()?.SetDatabase(database);
        }

        /// <summary>
        /// Graphics을 가져온다.
        /// </summary>
        /// <returns></returns>
        public HmGraphics GetGraphics()
        {
            return viewPanel?.Graphics;
        }

        /// <summary>
        /// ContextMenu_MouseLeave
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenu_MouseLeave(object sender, MouseEventArgs e)
        {
            // Releases mouse capture once the pointer leaves the menu, allowing a 10-unit margin
            // on the left and top but none on the right and bottom: x = -5 keeps capture, while x
            // = -11 or x above ActualWidth releases it.
            ContextMenu tooltip = sender as ContextMenu;
            double x = e.GetPosition(tooltip).X;
            double y = e.GetPosition(tooltip).Y;
            if (x < -10 | y < -10 | x > tooltip.ActualWidth | y > tooltip.ActualHeight)
            {
                tooltip.ReleaseMouseCapture();
            }
        }
        #endregion

        #region PEdit 메뉴

        /// <summary>
        /// AddVertex_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddVertex_Click(object sender, RoutedEventArgs e)
        {
            // Cursor drawing and layout updating are switched on only when they are off, and the
            // editor's _isAuto flags record that this click switched them on. A left press is then
            // simulated at the last known mouse position before the grip mode becomes AddVertex.
            if (!viewPanel.IsDrawCursor)
            {
                viewPanel.IsDrawCursor = true;
                viewPanel.Editor._isAutoDrawCursor = true;
            }

            if (!viewPanel.IsLayoutUpdate)
            {
                viewPanel.IsLayoutUpdate = true;
                viewPanel.Editor._isAutoLayoutUpdate = true;
            }

            viewPanel.Editor.MouseDownEvent(MouseButton.Left, viewPanel.Graphics.MouseX, viewPanel.Graphics.MouseY);
            viewPanel.Editor.GripManager.EditMode = EditMode.AddVertex;

            viewPanel.Focus();
        }

        /// <summary>
        /// Strech_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Strech_Click(object sender, RoutedEventArgs e)
        {
            // Simulates only a left press at the last mouse position; the grip edit mode stays as
            // it was.
            viewPanel.Editor.MouseDownEvent(MouseButton.Left, viewPanel.Graphics.MouseX, viewPanel.Graphics.MouseY);

            viewPanel.Focus();
        }

        /// <summary>
        /// ChangeType_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeType_Click(object sender, RoutedEventArgs e)
        {
            // The press comes before the mode is set to ChangeType. The header text checked next
            // is the one set in ViewControl_CreatePEditMenu.
            viewPanel.Editor.MouseDownEvent(MouseButton.Left, viewPanel.Graphics.MouseX, viewPanel.Graphics.MouseY);
            viewPanel.Editor.GripManager.EditMode = EditMode.ChangeType;

            if (((MenuItem)sender).Header.ToString() == "Convert to line")
            {
                //아크를 라인으로 전환할때 호스트 뷰에서 마우스 커서가 움직이지 않아도 변경된다. 그래서 마우스 다운 이벤트를 하나 더 추가했다.
                viewPanel.Editor.MouseDownEvent(MouseButton.Left, viewPanel.Graphics.MouseX, viewPanel.Graphics.MouseY);
            }

            viewPanel.Focus();
        }

        /// <summary>
        /// RemoveVertex_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveVertex_Click(object sender, RoutedEventArgs e)
        {
            // Presses once, switches the grip mode to RemoveVertex, then presses again, so the
            // second press is handled in the new mode.
            viewPanel.Editor.MouseDownEvent(MouseButton.Left, viewPanel.Graphics.MouseX, viewPanel.Graphics.MouseY);
            viewPanel.Editor.GripManager.EditMode = EditMode.RemoveVertex;
            viewPanel.Editor.MouseDownEvent(MouseButton.Left, viewPanel.Graphics.MouseX, viewPanel.Graphics.MouseY);

            viewPanel.Focus();
        }

        /// <summary>
        /// EditMenu_Closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditMenu_Closed(object sender, RoutedEventArgs e)
        {
            // Turns hover mode off whenever the menu closes, whichever item was chosen or none.
            viewPanel.Editor.GripManager.IsHoverMode = false;
        }
        #endregion
    }
}
