using System;
using ThoughtWorks.QRCode.Codec;
using System.Drawing;
using System.Windows.Media;
using System.Windows.Interop;
using System.Windows;
using System.Windows.Media.Imaging;

namespace CallaLio.Client.Commons.Utils
{
    public class QRCodeHelper
    {
        public static System.Windows.Media.ImageSource CreateQrCodeImage(string qRCode)
        {
            try
            {
                QRCodeEncoder encoder = new QRCodeEncoder()
                {
                    QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE,
                    QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M,
                    QRCodeScale = 4,
                    QRCodeVersion = 8
                };
                Bitmap bitmap = encoder.Encode(qRCode);
                // The GDI bitmap handle made here is never freed.
                IntPtr hBitmap = bitmap.GetHbitmap();
                return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
