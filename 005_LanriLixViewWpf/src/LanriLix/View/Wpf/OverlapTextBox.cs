/*
 * A TextBox that uses the default TextBox style, is skipped by Tab navigation and carries one
 * untyped XData object.
 */
using System.Windows.Controls;

namespace LanriLix.View.Wpf
{
    public class OverlapTextBox : TextBox
    {
        public object XData { get; set; } = null;

        public OverlapTextBox()
            : base()
        {
            this.SetResourceReference(StyleProperty, typeof(TextBox));
            this.IsTabStop= false;  //이동하지못하도록.. HmMTextOverlapControl( enter event block)
        }
    }
}
