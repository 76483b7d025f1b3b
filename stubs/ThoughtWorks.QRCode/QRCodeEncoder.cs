// Stand-in for ThoughtWorks.QRCode.Codec.QRCodeEncoder, as the client's QRCodeHelper calls it; the encoding itself
// is handed on to QRCoder. QRCoder picks the smallest version that holds the text, so QRCodeVersion is kept only.
using System.Drawing;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE
        {
            BYTE
        }

        public enum ERROR_CORRECTION
        {
            M
        }

        public ENCODE_MODE QRCodeEncodeMode { get; set; }

        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; }

        public int QRCodeScale { get; set; }

        public int QRCodeVersion { get; set; }

        public Bitmap Encode(string content)
        {
            var eccLevel = (QRCodeGenerator.ECCLevel)System.Enum.Parse(typeof(QRCodeGenerator.ECCLevel), QRCodeErrorCorrect.ToString());
            using (var generator = new QRCodeGenerator())
            using (var data = generator.CreateQrCode(content, eccLevel))
            using (var code = new QRCoder.QRCode(data))
            {
                return code.GetGraphic(QRCodeScale);
            }
        }
    }
}
