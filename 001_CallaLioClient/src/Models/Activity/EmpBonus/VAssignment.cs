/*
 * Follow-up task row linking a customer to the responsible employee, together with the customer's
 * spending totals and source.
 */
using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.Activity.EmpBonus
{
    public class VAssignment:BindableBase
    {
        public int Id { get; set; }
        public int SortNumber { get; set; }
        public string RpsEmpName { get; set; }
        public int RpsEmpId { get; set; }
        public string CusName { get; set; }
        public int CusId { get; set; }
        public string CusSex { get; set; }
        public string CusPhone { get; set; }
        public decimal TotalCost { get; set; }
        public int TotalCusAmount { get; set; }
        public string CusSource { get; set; }
        public bool IsTourist { get; set; }

        /// <summary>
        /// 任务一经抽取，员工可编辑此任务的执行状态
        /// </summary>
        private bool _isChecked;

        /// <summary>
        /// Only IsChecked raises change notification through BindableBase. The other properties do
        /// not notify, so changes to them after binding are not shown in the UI.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set { SetProperty(ref _isChecked, value); }
        }
    }
}
