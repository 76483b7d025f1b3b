using System.Text.RegularExpressions;
namespace CallaLio.Client.Commons.Utils
{
    public class PhoneCheckHelper
    {

        /// <summary>
        /// 判断一个字符串是否是手机号
        /// </summary>
        /// <param name="phone">字符串信息</param>
        /// <returns></returns>
        public static bool IsPhone(string phone)
        {
            if (string.IsNullOrWhiteSpace(phone))
                return false;
            // Needs exactly 11 digits with no spaces or +86. The '|' inside the brackets is taken
            // as a literal character, so "14|" also matches.
            return Regex.IsMatch(phone, "^(13[0-9]|14[5|6|7]|15[0-9]|16[6|8]|18[0-9]|17[0|1|2|3|4|5|6|7|8]|19[9|8])(\\d{8})$");
        }
    }
}
