// Stand-in for Airhack.AirControl (Airhack WPF library); not the real product.
using System.Windows;
using System.Windows.Controls;

namespace Airhack
{
    /// <summary>
    /// Shows <see cref="Front"/> over <see cref="Back"/>. The library keeps the front in its own layer so that it stays visible over
    /// hosted Win32 windows; the stand-in layers both in one grid, the front last.
    /// </summary>
    public partial class AirControl : ContentControl
    {
        private readonly Grid layers = new Grid();

        public static readonly DependencyProperty FrontProperty =
            DependencyProperty.Register("Front", typeof(object), typeof(AirControl), new PropertyMetadata(null, (d, e) => ((AirControl)d).Arrange()));

        public static readonly DependencyProperty BackProperty =
            DependencyProperty.Register("Back", typeof(object), typeof(AirControl), new PropertyMetadata(null, (d, e) => ((AirControl)d).Arrange()));

        public AirControl()
        {
            Content = layers;
        }

        public object Front
        {
            get { return GetValue(FrontProperty); }
            set { SetValue(FrontProperty, value); }
        }

        public object Back
        {
            get { return GetValue(BackProperty); }
            set { SetValue(BackProperty, value); }
        }

        private void Arrange()
        {
            layers.Children.Clear();
            foreach (object layer in new[] { Back, Front })
            {
                if (layer is UIElement element)
                {
                    layers.Children.Add(element);
                }
                else if (layer != null)
                {
                    layers.Children.Add(new ContentPresenter { Content = layer });
                }
            }
        }
    }
}
