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
            // Needs exactly 11 digits with no spaces or +86.
            return Regex.IsMatch(phone, "^(13[0-9]|14[567]|15[0-9]|16[68]|18[0-9]|17[0-8]|19[98])(\\d{8})$");
        }
    }
}
