using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.Activity.TouristsPromotion
{
    /// <summary>
    /// 潜在客户信息
    /// </summary>
    public class PotentialCus : BindableBase
    {
        /// <summary>
        /// 客户Id
        /// </summary>
        public int CusId { get; set; }

        /// <summary>
        /// 排序编号
        /// </summary>
        public int SortNumber { get; set; }

        /// <summary>
        /// 客户姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 经办人姓名
        /// </summary>
        public string RpsEmpName { get; set; }

        /// <summary>
        /// 经办人Id
        /// </summary>
        public int RpsEmpId { get; set; }

        /// <summary>
        /// 到访次数
        /// </summary>
        public int VisitAmount { get; set; }

        /// <summary>
        /// 是否已选
        /// </summary>
        private bool _isChecked;
        /// <summary>
        /// IsChecked is selection state that notifies bound checkboxes.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set { SetProperty(ref _isChecked, value); }
        }
    }
}
