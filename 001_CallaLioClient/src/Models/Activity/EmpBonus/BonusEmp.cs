/*
 * Models for employee bonus sharing. BonusEmp extends TreeNode with the employee, post, scheme and
 * customer-count fields. BonusScheme holds a named percentage. EbDetail is one dated detail row
 * with a customer's performance and bonus amounts.
 */
using CallaLio.Client.Models.Common;

namespace CallaLio.Client.Models.Activity.EmpBonus
{
    /// <summary>
    /// 参与分成的服务人员
    /// </summary>
    public class BonusEmp:TreeNode
    {
        /// <summary>
        /// 员工岗位
        /// </summary>
        public string PostName { get; set; }

        /// <summary>
        /// 员工提成方案Id
        /// </summary>
        public int SchemeId { get; set; }

        public int EmpId { get; set; }
        public string EmpName { get; set; }
        public bool UnSetted { get; set; }
        public int CusAmount { get; set; }

        public bool IsEmp { get; set; }

        public string QueryCode { get; set; }

        /// <summary>
        /// New entries start flagged as UnSetted, and nothing in this class clears the flag.
        /// </summary>
        public BonusEmp()
        {
            UnSetted = true;
        }
    }

    public class BonusScheme
    {
        public int Id { get; set; }
        public string SchemeName { get; set; }
        public decimal Percent { get; set; }
    }

    public class EbDetail
    {
        public string Date { get; set; }
        public string CusName { get; set; }
        public string CusPhone { get; set; }
        public decimal Performance { get; set; }
        public decimal Bouns { get; set; }
    }
}
