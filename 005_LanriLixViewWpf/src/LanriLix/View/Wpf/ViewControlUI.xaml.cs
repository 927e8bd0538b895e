/*
 * Wraps a ViewControl as a WPF user control, passing most calls straight through, and turns clicks
 * on labelled MText entities into either a click event or an inline text box. Once the inner
 * control reports loading complete, handlers are attached to its click-point callback and to the
 * front overlap control's text, focus and key events, so clicking and editing only work after
 * LoadComplete. A left click is hit-tested against the drawn bounds of each MText whose label
 * contains SUFFIX. The label decides whether TextClicked fires or the overlap text box opens over
 * the text's centre. Edited text comes back through the overlap control's events, is written into
 * every MText with the matching label, and the view is refreshed; Escape, Enter, right clicks and
 * misses hide the overlay.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;


using HmGeometry;
using static LanriLix.DravoTo;
using LanriLix.Entities;
using Teigha.Geometry;
using Teigha.DatabaseServices;


namespace LanriLix.View.Wpf
{
    using EntityHandle = System.Int64;
    using Key = System.Windows.Input.Key;

    /// <summary>
    /// ViewControlUI.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ViewControlUI : UserControl, IDisposable
    {
        public delegate void KeyboardFocusChangedEventHandler(string key, string changedValue );
        public delegate void KeyboardFocusChangedEventHandlerwithXData(string key, string changedValue, object obj);

        public delegate void TextClickEventHandler(string key);
        public delegate void LoadCompleteEventHandler();

        public event LoadCompleteEventHandler LoadComplete;
        public event KeyboardFocusChangedEventHandler TextBoxFocusChanged;
        public event KeyboardFocusChangedEventHandlerwithXData TextBoxFocusChangedwithXData;
        public event TextClickEventHandler TextClicked;

        /// <summary>
        /// Label suffixes mark the MText entities this control reacts to. SUFFIX_CLICK_ONLY begins
        /// with SUFFIX, so every click-only label also contains SUFFIX and passes the first label
        /// filter in CheckClickPoints.
        /// </summary>
        public const string SUFFIX = "_VIewControlUI";
        public const string SUFFIX_CLICK_ONLY = "_VIewControlUI_Click";

        public const string REGAPP_NAME = "ViewControlUI";

        /// <summary>
        /// Load-complete and mouse-wheel handlers go on the inner control here, while the
        /// click-point and overlap handlers wait until ViewControl_LoadComplete.
        /// </summary>
        public ViewControlUI()
        {
            InitializeComponent();

            this.viewControl.LoadComplete += ViewControl_LoadComplete;
            this.viewControl.Load += ViewControl_Load;

            this.viewControl.MouseWheel += ViewControl_MouseWheel;

            this.LayoutUpdated += ViewControlUI_LayoutUpdated;
        }

        public ViewControl ViewControl
        {
            get { return this.viewControl; }
        }

        public EntityList Entities
        {
            get { return this.viewControl.Entities; }
        }

        public LayerList Layers
        {
            get { return this.viewControl.Layers; }
        }

        public BlockList Blocks
        {
            get { return this.viewControl.Blocks; }
        }

        public LineTypeList LineTypes
        {
            get { return this.viewControl.LineTypes; }
        }

        public RegAppList RegApps
        {
            get { return this.viewControl.RegApps; }
        }

        public RenderModes RenderMode
        {
            get { return this.viewControl.RenderMode; }
            set { this.viewControl.RenderMode = value; }
        }

        public bool IsDispatcherLoad
        {
            get { return viewControl.IsDispatcherLoad; }
            set { viewControl.IsDispatcherLoad = value; }
        }

        public bool IsLoadedComplete
        {
            get { return viewControl.IsLoadedComplete; }
        }

        public Database GetDatabase()
        {
            return viewControl.GetDatabase();
        }

        public DravoTo GetDocument()
        {
            return viewControl.GetDocument();
        }

        public void Open(string filename = "")
        {
            viewControl.Open(filename, true, false, false);
        }

        public void ChangeDocument(DravoTo document)
        {
            viewControl.ChangeDocument(document);
        }

        public ViewPanel GetViewPanel()
        {
            return viewControl.GetViewPanel();
        }

        public void Command(CommandTypes i_command, params object[] i_params)
        {
            viewControl.Command(i_command, i_params);
        }

        public void ZoomExtents()
        {
            viewControl.ZoomExtents(-1d, false);
        }

        public void ZoomExtents(HmPoint3D minPoint, HmPoint3D maxPoint)
        {
            viewControl.ZoomExtents(minPoint, maxPoint, -1d, false);
        }

        public void Regenerate()
        {
            viewControl.Regenerate();
        }

        public void Update()
        {
            viewControl.Update();
        }

        public void Dispose()
        {
            viewControl.Dispose();
        }

        /// <summary>
        /// Raises LoadComplete to subscribers first, then wires the click and overlap handlers.
        /// Each cast of Front throws if the overlap's front is not an OverlapControl.
        /// </summary>
        private void ViewControl_LoadComplete()
        {
            if (this.LoadComplete != null)
            {
                this.LoadComplete();
            }

            this.viewControl.GetClickPoint += ViewControl_GetClickPoint;

            ((LanriLix.View.Wpf.OverlapControl)(this.viewControl.OverlapControl.Front)).TextValueChangedEvent += ViewControlUI_TextValueChangedEvent;
            ((LanriLix.View.Wpf.OverlapControl)(this.viewControl.OverlapControl.Front)).TextValueChangedEventwithXData += ViewControlUI_TextValueChangedEventwithXData;
            
            ((LanriLix.View.Wpf.OverlapControl)(this.viewControl.OverlapControl.Front)).TextBoxFocusChangedEvent += ViewControlUI_FocusChangedEvent;
            ((LanriLix.View.Wpf.OverlapControl)(this.viewControl.OverlapControl.Front)).TextBoxFocusChangedEventwithXData += ViewControlUI_FocusChangedEventwithXData;


            ((LanriLix.View.Wpf.OverlapControl)(this.viewControl.OverlapControl.Front)).KeyDown += ViewControlUI_KeyDown;
        }

        private void ViewControl_Load()
        {
        }

        /// <summary>
        /// Escape only hides the overlay and keeps the typed text; Enter also clears the text box
        /// before hiding it. All other keys are ignored here.
        /// </summary>
        private void ViewControlUI_KeyDown(string key, KeyEventArgs e)
        {
            if ( e.Key == Key.Escape  )
            {
                this.viewControl.OverlapControl.Visibility = System.Windows.Visibility.Hidden;
                return;
            }

            if (e.Key == Key.Enter)
            {
                ((LanriLix.View.Wpf.OverlapControl)(this.viewControl.OverlapControl.Front)).TextBox.Clear();
                this.viewControl.OverlapControl.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Passes the values on unchanged; nothing is raised when no one has subscribed.
        /// </summary>
        private void ViewControlUI_FocusChangedEvent(string key, string changedValue)
        {
            if ( this.TextBoxFocusChanged != null)
            {
                this.TextBoxFocusChanged(key, changedValue);
            }
        }

        private void ViewControlUI_FocusChangedEventwithXData(string key, string changedValue, object obj)
        {
            if (this.TextBoxFocusChangedwithXData != null)
            {
                this.TextBoxFocusChangedwithXData(key, changedValue, obj);
            }
        }


        /// <summary>
        /// Edits that arrive without extra data write the value into the labels but leave their
        /// stored XData as it was.
        /// </summary>
        private void ViewControlUI_TextValueChangedEvent(string key, string changedValue)
        {
            SetLabelText(key, changedValue, null);
        }
        /// <summary>
        /// Edits whose data object is null are dropped here, so in that case only the plain
        /// text-changed path updates the labels.
        /// </summary>
        private void ViewControlUI_TextValueChangedEventwithXData(string key, string changedValue, object obj)
        {
            if (obj != null)
            {
                SetLabelText(key, changedValue, obj);
            }
        }

        /// <summary>The labels of <paramref name="key"/> show the edited text (and keep <paramref name="xData"/> when given).</summary>
        private void SetLabelText(string key, string changedValue, object xData)
        {
            // Every matching MText is updated, not just the first, so the labels
            // Width_VIewControlUI and Width_VIewControlUI_Click both show a new value for key
            // Width. Texts already holding the value are skipped, but the view is refreshed either
            // way.
            for (int i = 0; i < this.Entities.Count; i++)
            {
                HmMText text = this.Entities[i] as HmMText;
                if (text?.Label != null && (text.Label == key + SUFFIX || text.Label == key + SUFFIX_CLICK_ONLY) && text.Contents != changedValue)
                {
                    text.Contents = changedValue;
                    if (xData != null)
                    {
                        text.SetXDataViewControlUI(xData);
                    }
                    this.Entities.Update(text);
                }
            }
            this.viewControl.Update();
        }

        /// <summary>
        /// Each wheel event asks the current view panel, if there is one, to redraw.
        /// </summary>
        private void ViewControl_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            ViewPanel viewPanel = this.viewControl.GetViewPanel();
            if ( viewPanel != null )
            {
                viewPanel.Update();
            }
        }

        /// <summary>
        /// LayoutUpdated is raised after layout passes anywhere in the element tree, so the panel
        /// redraws on resizes and other layout changes, not only on this control's own.
        /// </summary>
        private void ViewControlUI_LayoutUpdated(object sender, EventArgs e)
        {
            ViewPanel viewPanel = this.viewControl.GetViewPanel();
            if (viewPanel != null)
            {
                viewPanel.Update();
            }
        }

        /// <summary>
        /// Receives clicks from the inner control as world points. ClickOnly raises TextClicked and
        /// leaves the overlay as it was. TextBox shows the overlay and places a 100 x 30 box at the
        /// text's centre. A miss or any non-left button hides the overlay.
        /// </summary>
        private void ViewControl_GetClickPoint(MouseButton mouseButton, HmPoint3D i_point)
        {
            HmPoint2D center = new HmPoint2D();
            string valueText = "";
            string key = "";
            object xData = null;

            if (mouseButton == MouseButton.Left )
            {
                // center, valueText, key and xData keep their defaults unless a label was hit.
                ViewControlUIFlags flags = CheckClickPoints(i_point.ToPoint2D, ref center, ref valueText, ref key, ref xData);

                if (flags == ViewControlUIFlags.ClickOnly)
                {
                    if (this.TextClicked != null)
                    {
                        this.TextClicked(key);
                    }

                    return;
                }

                if (flags == ViewControlUIFlags.TextBox)
                {
                    this.viewControl.OverlapControl.Visibility = System.Windows.Visibility.Visible;


                    OverlapControl overlapControl_front = this.viewControl.OverlapControl.Front as OverlapControl;

                    if (overlapControl_front != null)
                    {
                        // The centre is in world units; WorldToEye converts it with the panel's
                        // helper device so the text box lands over the text on screen.
                        Teigha.Geometry.Point3d modelPosition = Aux.WorldToEye(this.viewControl.viewPanel.Graphics.HelperDevice, center.X, center.Y, true);
                        overlapControl_front.SetTextBox(new Size(100, 30), new HmPoint2D(modelPosition.X, modelPosition.Y), 0, valueText, key, xData);
                    }
                }
                else
                {
                    this.viewControl.OverlapControl.Visibility = System.Windows.Visibility.Hidden;
                }

            }
            else  // 오른클릭시
            {
                this.viewControl.OverlapControl.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Returns None when the control is disabled or no label contains the point. Labels are
        /// scanned in entity order and the first hit wins, so where labels overlap the earlier
        /// entity is chosen.
        /// </summary>
        private ViewControlUIFlags CheckClickPoints(HmPoint2D point, ref HmPoint2D center, ref string valueText, ref string key, ref object xData )
        {
            if (!this.IsEnabled)
            {
                return ViewControlUIFlags.None;
            }

            for (int i = 0; i < this.Entities.Count; i++)
            {
                HmMText text = this.Entities[i] as HmMText;

                if (text?.Label != null && text.Label.Contains(SUFFIX) )
                {
                    Teigha.Geometry.Point3dCollection points = GetBoundingPoints(text.Handle  );

                    // Texts whose handle has no MText in the database, or that give other than
                    // four corners, are skipped.
                    if (points != null && points.Count == 4)
                    {
                        double x = 0;
                        double y = 0;
                        // The corners are added as 0, 1, 3, 2 and closed back at 0, so the outline
                        // walks around the edge when corners 2 and 3 lie opposite 1 and 0, as this
                        // order assumes.
                        HmPolyline2D polyline = new HmPolyline2D();
                        polyline.AddVertex  ( new HmPoint2D(points[0].X, points[0].Y));
                        polyline.AddVertex(new HmPoint2D(points[1].X, points[1].Y));
                        polyline.AddVertex(new HmPoint2D(points[3].X, points[3].Y));
                        polyline.AddVertex(new HmPoint2D(points[2].X, points[2].Y));

                        // The centre is the mean of the four corners: (0,0), (4,0), (0,2) and
                        // (4,2) give (2,1).
                        for (int j = 0; j < points.Count; j++)
                        {
                            x += points[j].X;
                            y += points[j].Y;
                        }

                        polyline.AddVertex(new HmPoint2D(points[0].X, points[0].Y));
                        polyline.Closed = true;

                        if( polyline.IsInsidePolyline(new HmPoint2D(point.X, point.Y)) >= 0 )
                        {
                            center = new HmPoint2D(x / points.Count, y / points.Count);
                            valueText = text.Contents;

                            ViewControlUIFlags flags = ViewControlUIFlags.None;
                            // SUFFIX_CLICK_ONLY is tested first because it contains SUFFIX; in the
                            // reverse order every click-only label would open a text box. The else
                            // branch always holds here, since the outer filter already required
                            // SUFFIX.
                            if( text.Label.Contains(SUFFIX_CLICK_ONLY) )
                            {
                                flags = ViewControlUIFlags.ClickOnly;
                            }
                            else if ( text.Label.Contains(SUFFIX))
                            {
                                flags = ViewControlUIFlags.TextBox;
                            }

                            // The click-only suffix is removed first for the same reason: removing
                            // SUFFIX first from Name_VIewControlUI_Click would leave Name_Click.
                            // Replace removes every occurrence, not only the one at the end of the
                            // label.
                            key = text.Label.Replace(SUFFIX_CLICK_ONLY, "");
                            key = key.Replace(SUFFIX, "");

                            // A failed read sets xData to null rather than keeping whatever the
                            // call wrote into it.
                            if (!HmXDataManagerForViewControlUI.GetXDataViewControlUI(text, ref xData))
                            {
                                xData = null;
                            }

                            return flags;
                        }
                    }
                }                     
            }

            return ViewControlUIFlags.None;
        }

        /// <summary>
        /// Finds the entity by its handle and returns the MText's bounding corners, or null when
        /// the handle is unknown or the object is not an MText. The transaction is only read from
        /// and is disposed without a commit.
        /// </summary>
        private Point3dCollection GetBoundingPoints(  EntityHandle handle )
        {
            Point3dCollection points = new Point3dCollection();

            Database db = GetDatabase();
            ObjectId objectId = ObjectId.Null;

            if (!db.TryGetObjectId(new Handle(handle), out objectId))
            {
                return null;
            }

            using (Transaction tr = db.TransactionManager.StartTransaction())
            using (DBObject dbobj = tr.GetObject(objectId, OpenMode.ForRead))
            {
                MText text = dbobj as MText;
                if (text != null)
                {
                    return text.GetBoundingPoints();
                }
            }

            return null; 
        }
    }

    /// <summary>
    /// Holds a camera's position, target, up vector and field size; the constructor builds each
    /// point and vector anew from its components.
    /// </summary>
    public class ViewInfo
    {
        public Point3d Position { get; set; }
        public Point3d Target { get; set; }
        public Vector3d UpVector { get; set; }
        public double FieldWidth { get; set; }
        public double FieldHeight { get; set; }

        public ViewInfo(Point3d i_position, Point3d i_target, Vector3d i_upVector, double i_fieldWidth, double i_fieldHeight)
        {
            Position = new Point3d(i_position.X, i_position.Y, i_position.Z);
            Target = new Point3d(i_target.X, i_target.Y, i_target.Z);
            UpVector = new Vector3d(i_upVector.X, i_upVector.Y, i_upVector.Z);
            FieldWidth = i_fieldWidth;
            FieldHeight = i_fieldHeight;
        }
    }
}
