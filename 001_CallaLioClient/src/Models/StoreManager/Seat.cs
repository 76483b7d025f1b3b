namespace CallaLio.Client.Models.StoreManager
{
    /// <summary>
    /// 床位/座位信息
    /// </summary>
    public class Seat : Bases.BindableBase
    {
        /// <summary>
        /// 床位/座位ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 所属区域ID
        /// </summary>
        public int AreaId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 容纳人数
        /// </summary>
        public int Capacity { get; set; }

        /// <summary>
        /// 是否停用
        /// </summary>
        public bool IsDisabled { get; set; }

        /// <summary>
        /// 状态（1：使用中，2：已结账）
        /// </summary>
        private int _state;
        /// <summary>
        /// Only State raises change notifications in this class; the other properties are plain
        /// auto-properties, so UI bindings see later changes to them only after a rebind.
        /// </summary>
        public int State
        {
            get { return _state; }
            set { SetProperty(ref _state, value); }
        }

        /// <summary>
        /// 绑定的单号
        /// </summary>
        public string BindingOrder { get; set; }
    }
}
