namespace CallaLio.Client.Models.Finance
{
    /// <summary>
    /// A bank account that the user picks from a list.
    /// </summary>
    public class BankAccount
    {
        public int Id { get; set; }

        /// <summary>
        /// 银行卡号
        /// </summary>
        public string CardNumber { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 法人密码
        /// </summary>
        public string Password { get; set; }
        
        /// <summary>
        /// 手机号码
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// Selection state without change notification; set it before binding.
        /// </summary>
        public bool IsSelected { get; set; }
    }
}
