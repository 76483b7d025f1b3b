using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.StoreManager
{
    /// <summary>
    /// 年费
    /// </summary>
    public class AnnualFees : BindableBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Starts true in the constructor, so options are usable unless turned off.
        /// </summary>
        private bool _isEnabled;
        /// <summary>
        /// 是否可用
        /// Ture 可用
        /// false 不可用
        /// </summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { SetProperty(ref _isEnabled, value); }
        }

        private bool _isSelected;
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }

        /// <summary>
        /// 年限
        /// </summary>
        public int Years { get; set; }

        /// <summary>
        /// 年费金额
        /// </summary>
        public decimal Fees { get; set; }

        /// <summary>
        /// 年费单价
        /// </summary>
        public decimal UnitFees { get; set; }

        /// <summary>
        /// True only when Years is exactly 1, for single-year display.
        /// </summary>
        public bool IsOneYear 
        {
            get { return this.Years == 1; }
        }

        /// <summary>
        /// Only IsEnabled is given a non-default start value; everything else starts at zero or
        /// false.
        /// </summary>
        public AnnualFees()
        {
            _isEnabled = true;
        }
    }
}
