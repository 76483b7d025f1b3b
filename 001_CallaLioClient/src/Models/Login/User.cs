/*
 * One remembered login: the account and password notify bindings through SetProperty, while the
 * selection and save-password flags are plain. It is marked Serializable so that a LoginRecord
 * holding it can be serialized.
 */
using System;
using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.Login
{
    [Serializable]
    public class User : BindableBase
    {
        private string _account;
        /// <summary>
        /// 账号
        /// </summary>
        public string Account
        {
            get { return _account; }
            set { SetProperty(ref _account, value); }
        }

        private string _password;
        /// <summary>
        /// 登录密码
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { SetProperty(ref _password, value); }
        }

        public bool IsSelected { get; set; }

        /// <summary>
        /// 是否保存密码
        /// </summary>
        public bool IsSavePassword { get; set; }
    }
}
