/*
 * Counts SMS segments. Null or empty text gives 0 and up to 70 characters gives 1. Longer text is
 * split at 67 characters per segment, so 71 characters give 2 and 135 give 3.
 */
using System;

namespace CallaLio.Client.Commons.Utils
{
    public class MessageHelper
    {

        /// <summary>
        /// 获取短信所需要的条数
        /// </summary>
        /// <returns></returns>
        public static int GetMsgCount(string msg)
        {
            if (string.IsNullOrEmpty(msg))
            {
                return 0;
            }
            else
            {
                var len = Math.Ceiling((msg.Length > 70 ? msg.Length / 67.0 : 1));
                return (int)len;
            }
            
        }
    }
}
