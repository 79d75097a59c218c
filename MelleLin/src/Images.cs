/*
 * Static helpers that parse a JWT string into a token object and turn System.Drawing images into
 * WPF image sources. Convert copies a bitmap through an in-memory PNG stream. ToImageSource goes
 * through a GDI bitmap handle and frees that handle afterwards.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Drawing;
using ComponentModel = System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;

namespace MelleLin
{
    public static class Utility
    {
        public static class JwtDecoder
        {
            public static JwtSecurityToken Decode(string data)
            {
                // The constructor decodes the compact token form without checking its signature,
                // and malformed input throws.
                return new JwtSecurityToken(data);
            }
        }

        public static class Images
        {
            [DllImport("gdi32.dll", SetLastError = true)]
            private static extern bool DeleteObject(IntPtr hObject);

            public static BitmapImage Convert(Bitmap src)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    src.Save(stream, ImageFormat.Png);
                    stream.Position = 0;
                    BitmapImage image = new BitmapImage();
                    image.BeginInit();
                    // OnLoad reads the whole stream during EndInit, so the image stays valid after
                    // the using block disposes the stream.
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.StreamSource = stream;
                    image.EndInit();
                    // Freezing makes the image read-only, so threads other than the one that
                    // created it can use it.
                    image.Freeze();
                    return image;
                }
            }

            public static ImageSource ToImageSource(Icon icon)
            {
                // GetHbitmap allocates a GDI object that the garbage collector does not free,
                // which is why DeleteObject is called below.
                IntPtr hBitmap = icon.ToBitmap().GetHbitmap();

                ImageSource wpfBitmap = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                     hBitmap,
                     IntPtr.Zero,
                     Int32Rect.Empty,
                     BitmapSizeOptions.FromEmptyOptions());

                // If freeing the handle fails, the Win32 error recorded through SetLastError is
                // thrown, even though the bitmap source was already built.
                if (!DeleteObject(hBitmap))
                {
                    throw new ComponentModel.Win32Exception();
                }

                return wpfBitmap;
            }
        }
    }
}
