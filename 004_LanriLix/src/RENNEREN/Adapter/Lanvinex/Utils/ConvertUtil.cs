/*
 * Converts between System.Drawing images and their encoded byte form, in both directions. Each
 * direction returns null when its input is null instead of throwing.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace RENNEREN.Adapter.Lanvinex.Utils
{
    internal class ConvertUtil
    {
        /// <summary>
        /// System.Dawing.Image 를 Byte[]로 변환한다
        /// </summary>
        public static byte[] ImageToBinary(System.Drawing.Image img)
        {
            if (img == null)
            {
                return null;
            }

            ImageConverter converter = new ImageConverter();
            return (byte[])converter.ConvertTo(img, typeof(byte[]));
        }

        /// <summary>
        /// Byte[]를 System.Dawing.Image 로 변환한다
        /// </summary>
        public static Bitmap BinaryToBitmap(byte[] binary)
        {
            if (binary == null)
            {
                return null;
            }

            // A Bitmap built from a stream needs that stream to stay open for the bitmap's whole
            // lifetime, so this stream must not be closed before the returned bitmap is disposed.
            MemoryStream ms = new MemoryStream(binary);
            {
                Bitmap bitmap = new Bitmap(ms);
                return bitmap;
            }
        }
    }
}
