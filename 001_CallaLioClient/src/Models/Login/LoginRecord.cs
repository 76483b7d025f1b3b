/*
 * Serializable list of saved login users; the constructor starts it empty so callers can add to it
 * directly.
 */
using System;
using System.Collections.Generic;

namespace CallaLio.Client.Models.Login
{
    /// <summary>
    /// 登录记录
    /// </summary>
    [Serializable]
    public class LoginRecord
    {
        public LoginRecord()
        {
            Users = new List<User>();
        }

        public List<User> Users { get; set; }
    }
}
