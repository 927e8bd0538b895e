/*
 * Edits a label's value in place over the graphics window. A single OverlapTextBox on a canvas
 * stays hidden until SetTextBox sizes, places, rotates, fills and focuses it. Its text changes,
 * focus loss and key presses are passed on as events tagged with the key and XData from the last
 * SetTextBox.
 */
using HmGeometry;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace LanriLix.View.Wpf
{
    /// <summary>
    /// The front layer over the graphics window: a text box placed over a clicked ViewControlUI label, reporting the edited value with the label's key.
    /// </summary>
    public class OverlapControl : UserControl
    {
        public delegate void TextValueChangedEventHandler(string key, string changedValue);
        public delegate void TextValueChangedEventHandlerwithXData(string key, string changedValue, object xData);
        public delegate void OverlapKeyDownEventHandler(string key, KeyEventArgs e);

        private readonly Canvas canvas = new Canvas();
        private string key = "";

        public event TextValueChangedEventHandler TextValueChangedEvent;
        public event TextValueChangedEventHandlerwithXData TextValueChangedEventwithXData;
        public event TextValueChangedEventHandler TextBoxFocusChangedEvent;
        public event TextValueChangedEventHandlerwithXData TextBoxFocusChangedEventwithXData;
        /// <summary>
        /// Hides UIElement.KeyDown with an event that also carries the current key. It is raised
        /// from the text box's PreviewKeyDown, so it comes before the text box handles the key.
        /// </summary>
        public new event OverlapKeyDownEventHandler KeyDown;

        public OverlapControl()
        {
            TextBox = new OverlapTextBox { Visibility = Visibility.Hidden };
            TextBox.TextChanged += (s, e) =>
            {
                TextValueChangedEvent?.Invoke(key, TextBox.Text);
                TextValueChangedEventwithXData?.Invoke(key, TextBox.Text, TextBox.XData);
            };
            TextBox.LostKeyboardFocus += (s, e) =>
            {
                TextBoxFocusChangedEvent?.Invoke(key, TextBox.Text);
                TextBoxFocusChangedEventwithXData?.Invoke(key, TextBox.Text, TextBox.XData);
            };
            TextBox.PreviewKeyDown += (s, e) => KeyDown?.Invoke(key, e);
            canvas.Children.Add(TextBox);
            Content = canvas;
        }

        public ViewPanel ViewPanel { get; set; }

        public OverlapTextBox TextBox { get; }

        /// <summary>Shows the text box of <paramref name="size"/> centred on the screen point <paramref name="center"/>, turned by <paramref name="rotation"/> degrees.</summary>
        public void SetTextBox(Size size, HmPoint2D center, double rotation, string text, string key, object xData)
        {
            // Key and XData are set before Text because assigning a different Text fires
            // TextChanged, which must already report the new key.
            this.key = key;
            TextBox.XData = xData;
            TextBox.Width = size.Width;
            TextBox.Height = size.Height;
            TextBox.Text = text;
            // The box turns about its own middle while its corner sits half a size from center, so
            // it turns about center itself: 100 by 20 at (300, 200) gives left 250, top 190.
            TextBox.RenderTransform = new RotateTransform(rotation, size.Width / 2, size.Height / 2);
            Canvas.SetLeft(TextBox, center.X - size.Width / 2);
            Canvas.SetTop(TextBox, center.Y - size.Height / 2);
            TextBox.Visibility = Visibility.Visible;
            // Focus and select all, so typing replaces the shown value; leaving the box then
            // reports the final text through the focus-changed events.
            TextBox.Focus();
            TextBox.SelectAll();
        }
    }
}
