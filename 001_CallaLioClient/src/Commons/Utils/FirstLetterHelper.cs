/*
 * Builds an initials string: each Chinese character becomes the first letter of its first pinyin
 * reading. Any character that makes ChineseChar throw is kept as it is. A null input throws.
 */
using Microsoft.International.Converters.PinYinConverter;

namespace CallaLio.Client.Commons.Utils
{
    public class FirstLetterHelper
    {
        public static string GetFirstPinyin(string str)
        {
            string result = string.Empty;
            string strTemp = str;
            for (int j = 0; j < strTemp.Length; j++)
            {
                var s = strTemp[j];
                // 判断是否为汉字
                try
                {
                    ChineseChar chineseChar = new ChineseChar(s);

                    string t = chineseChar.Pinyins[0];
                    result += t.Substring(0, 1);
                }
                catch
                {
                    result += s.ToString();
                }
            }
            return result;
        }
    }
}
