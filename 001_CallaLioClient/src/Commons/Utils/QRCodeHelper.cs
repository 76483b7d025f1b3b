/*
 * Encodes a string as a QR code image for WPF. The encoder draws a GDI+ bitmap, its HBITMAP is
 * copied into a BitmapSource, and the handle is released through gdi32 DeleteObject. Any
 * exception, including text too long for the fixed version 8 at M correction, yields null.
 */
using System;
using ThoughtWorks.QRCode.Codec;
using System.Drawing;
using System.Windows.Media;
using System.Windows.Interop;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;

namespace CallaLio.Client.Commons.Utils
{
    public class QRCodeHelper
    {
        /// <summary>
        /// DeleteObject is needed because GetHbitmap hands back a GDI handle that the garbage
        /// collector does not free.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        public static System.Windows.Media.ImageSource CreateQrCodeImage(string qRCode)
        {
            try
            {
                // Scale 4 draws each module as four pixels square.
                QRCodeEncoder encoder = new QRCodeEncoder()
                {
                    QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE,
                    QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M,
                    QRCodeScale = 4,
                    QRCodeVersion = 8
                };
                using (Bitmap bitmap = encoder.Encode(qRCode))
                {
                    // The GDI bitmap handle made here is freed once copied.
                    IntPtr hBitmap = bitmap.GetHbitmap();
                    try
                    {
                        return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    }
                    finally
                    {
                        DeleteObject(hBitmap);
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
