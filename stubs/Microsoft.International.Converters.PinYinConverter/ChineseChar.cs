// Stand-in for Microsoft.International.Converters.PinYinConverter.ChineseChar, as the client's FirstLetterHelper
// calls it: the reading is only the first letter, found from the GB2312 code ranges of the first-level
// characters (which GB2312 orders by pinyin). Any other character throws, as the original does for non-Chinese.
using System;
using System.Collections.ObjectModel;
using System.Text;

namespace Microsoft.International.Converters.PinYinConverter
{
    public class ChineseChar
    {
        private const string Letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        // The first GB2312 code of each letter in Letters, and the end of the first level.
        private static readonly int[] Starts =
        {
            0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7, 0xBFA6, 0xC0AC, 0xC2E8,
            0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7FA
        };

        public ChineseChar(char ch)
        {
            var bytes = Encoding.GetEncoding("GB2312").GetBytes(new[] { ch });
            var code = bytes.Length == 2 ? bytes[0] << 8 | bytes[1] : 0;
            for (int i = 0; i < Letters.Length; i++)
            {
                if (code >= Starts[i] && code < Starts[i + 1])
                {
                    Pinyins = new ReadOnlyCollection<string>(new[] { Letters[i].ToString() });
                    return;
                }
            }
            throw new NotSupportedException("Not a first-level Chinese character: " + ch);
        }

        public ReadOnlyCollection<string> Pinyins { get; private set; }
    }
}
