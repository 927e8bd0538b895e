// Stand-in for WPF's PresentationCore at run time on Mono (not the real product): only the members 004's code reaches.
// The clipboard is this process's own: SetImage keeps the image for GetImage.
using System;

namespace System.Windows.Media
{
    public abstract class ImageSource
    {
    }
}

namespace System.Windows.Media.Imaging
{
    public abstract class BitmapSource : ImageSource
    {
        public int PixelWidth { get; protected set; }
        public int PixelHeight { get; protected set; }
    }

    public sealed class BitmapImage : BitmapSource
    {
        public BitmapImage(Uri uriSource)
        {
            UriSource = uriSource;
            string path = uriSource.IsAbsoluteUri ? uriSource.LocalPath : uriSource.OriginalString;
            using (var bitmap = new System.Drawing.Bitmap(path))
            {
                PixelWidth = bitmap.Width;
                PixelHeight = bitmap.Height;
            }
        }

        public Uri UriSource { get; }
    }
}

namespace System.Windows
{
    public static class Clipboard
    {
        static Media.Imaging.BitmapSource image;

        /// <summary>
        /// Stores null too, where WPF throws ArgumentNullException.
        /// </summary>
        public static void SetImage(Media.Imaging.BitmapSource image) => Clipboard.image = image;

        public static Media.Imaging.BitmapSource GetImage() => image;
    }
}
