/*
 * Extension method that swaps each pipe for a full-width comma and each asterisk for a
 * multiplication sign; null, empty or whitespace input comes back unchanged.
 */
using System;

namespace CallaLio.Client.Commons.Utils
{
    public static class CharacterReplaceHelper
    {
        /// <summary>
        /// 替换禁用字符
        /// </summary>
        /// <param name="oldStr"></param>
        /// <returns></returns>
        public static string ReplaceServerSplit(this string oldStr)
        {
            if (!string.IsNullOrWhiteSpace(oldStr))
            {
                return oldStr.Replace("|", "，").Replace("*", "×");
            }
            return oldStr;
        }


    }
}
