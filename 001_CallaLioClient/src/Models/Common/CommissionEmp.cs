using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.Common
{
    /// <summary>
    /// 员工基本信息
    /// </summary>
    public class CommissionEmp : BindableBase
    {
        /// <summary>
        /// Only Name raises change notification; the other properties are plain values.
        /// </summary>
        private string _name;
        /// <summary>
        /// 员工Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 员工名字
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }
        
        /// <summary>
        /// 首字母缩写
        /// </summary>
        public string FirstLetters { get; set; }

        /// <summary>
        /// 职位Id
        /// </summary>
        public int PositionId { get; set; }

        /// <summary>
        /// 职位名称
        /// </summary>
        public string PositionName { get; set; }

        /// <summary>
        /// Commission share for this employee; the unit is not fixed in this type.
        /// </summary>
        public decimal CommissionPercent { get; set; }

        /// <summary>
        /// Commission amount; CombineCmsDes rounds it to two decimal places for display.
        /// </summary>
        public decimal Commission { get; set; }
    }
}
