using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.StoreManager
{
    /// <summary>
    /// 岗位信息
    /// </summary>
    public class Post : BindableBase
    {
        /// <summary>
        /// 岗位ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 岗位名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 岗位分类
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// 是否已选中
        /// </summary>
        private bool _isChecked;
        /// <summary>
        /// Only IsChecked notifies, since it is the only property a view toggles here.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set { SetProperty(ref _isChecked, value); }
        }
    }

    /// <summary>
    /// 岗位级别信息
    /// </summary>
    public class PostCategory
    {
        /// <summary>
        /// 岗位分类
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// 岗位集合
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Post> Posts { get; set; }

        /// <summary>
        /// Posts starts empty so posts can be added at once after construction.
        /// </summary>
        public PostCategory()
        {
            Posts = new System.Collections.ObjectModel.ObservableCollection<Post>();
        }
    }
}
