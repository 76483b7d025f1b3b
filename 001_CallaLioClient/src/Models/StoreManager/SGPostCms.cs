/*
 * Per-post record of a money amount and a percentage, each with its own flag, for binding. The
 * flags and the two values notify on change, while IsCustom, ComCmsPercent, PostId and PostName
 * are plain properties.
 */
using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.StoreManager
{
    /// <summary>
    /// 岗位提成信息
    /// </summary>
    public class SGPostCms : BindableBase
    {
        public SGPostCms()
        {
            // Only IsCmsPercent starts true; the two flags are independent, so setting one never
            // clears the other.
            _isCmsPercent = true;
        }

        public bool IsCustom { get; set; }

        public decimal ComCmsPercent { get; set; }

        private bool _isCmsMoney;
        public bool IsCmsMoney
        {
            get { return _isCmsMoney; }
            set { SetProperty(ref _isCmsMoney, value); }
        }

        private bool _isCmsPercent;
        public bool IsCmsPercent
        {
            get { return _isCmsPercent; }
            set { SetProperty(ref _isCmsPercent, value); }
        }

        private decimal _cmsMoney;
        public decimal CmsMoney
        {
            get { return _cmsMoney; }
            set { SetProperty(ref _cmsMoney, value); }
        }

        private decimal _cmsPercent;
        public decimal CmsPercent
        {
            get { return _cmsPercent; }
            set { SetProperty(ref _cmsPercent, value); }
        }

        public int PostId { get; set; }

        public string PostName { get; set; }
    }
}
