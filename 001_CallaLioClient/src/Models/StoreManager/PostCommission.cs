using System.Windows;
using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.StoreManager
{
    /// <summary>
    /// 岗位提成设置信息
    /// </summary>
    public class PostCommission : BindableBase
    {
        /// <summary>
        /// A row starts in view mode, showing the view parts and hiding the edit parts; the two
        /// Visibility values are meant to be switched together.
        /// </summary>
        public PostCommission()
        {
            _editVisibility = Visibility.Collapsed;
            _showVisibility = Visibility.Visible;
            IsAdd = false;
        }

        /// <summary>
        /// 提成设置Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 岗位Id
        /// </summary>
        public int PostId { get; set; }

        /// <summary>
        /// 岗位名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 开卡提成
        /// </summary>
        public decimal VipOpenCms { get; set; }

        /// <summary>
        /// 会员储值提成
        /// </summary>
        public decimal VipRechargeCms { get; set; }

        /// <summary>
        /// 消费服务提成
        /// </summary>
        public decimal ServiceCms { get; set; }

        /// <summary>
        /// 消费商品提成
        /// </summary>
        public decimal GoodsCms { get; set; }

        /// <summary>
        /// 开计次卡提成
        /// </summary>
        public decimal TimeCardOpenCms { get; set; }

        /// <summary>
        /// 查看模式下的可见性
        /// </summary>
        private Visibility _showVisibility;
        /// <summary>
        /// ShowVisibility and EditVisibility are separate values, so code that changes modes has to
        /// set both.
        /// </summary>
        public Visibility ShowVisibility
        {
            get { return _showVisibility; }
            set { SetProperty(ref _showVisibility, value); }
        }

        /// <summary>
        /// 编辑模式下的可见性
        /// </summary>
        private Visibility _editVisibility;
        public Visibility EditVisibility
        {
            get { return _editVisibility; }
            set { SetProperty(ref _editVisibility, value); }
        }

        /// <summary>
        /// 是否添加模式
        /// </summary>
        public bool IsAdd { get; set; }
    }
}
