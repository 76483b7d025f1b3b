/*
 * Bindable employee record whose editable fields mostly raise change notifications through
 * SetProperty. Id, FirstLetters, CardID and PostId are plain auto-properties whose changes are not
 * announced. Post and PostId are separate values, and setting one leaves the other untouched.
 */
using System.Windows;
using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.StoreManager
{
    /// <summary>
    /// 员工信息
    /// </summary>
    public class Employee : BindableBase
    {
        public Employee()
        {
            // Defaults are written to the backing fields, not the properties, so construction
            // raises no PropertyChanged; Sex starts at 2, one of the codes listed on that
            // property.
            _sex = 2;
            // CashierSetting starts at 1; JobState is not initialised, so it starts at 0, which is
            // outside its listed codes until assigned.
            _cashierSetting = 1;
        }

        /// <summary>
        /// 员工ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 排序编号
        /// </summary>
        private int _orderNumber;
        public int OrderNumber
        {
            get { return _orderNumber; }
            set { SetProperty(ref _orderNumber, value); }
        }

        /// <summary>
        /// 姓名
        /// </summary>
        private string _name;
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        /// <summary>
        /// 名字首字母（程序生成）
        /// </summary>
        public string FirstLetters { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        private string _phone;
        public string Phone
        {
            get { return _phone; }
            set { SetProperty(ref _phone, value); }
        }

        /// <summary>
        /// 身份证号
        /// </summary>
        public string CardID { get; set; }

        /// <summary>
        /// 岗位
        /// </summary>
        private string _post;
        public string Post
        {
            get { return _post; }
            set { SetProperty(ref _post, value); }
        }

        /// <summary>
        /// 岗位Id
        /// </summary>
        public int PostId { get; set; }

        /// <summary>
        /// 工号
        /// </summary>
        private string _jobNumber;
        public string JobNumber
        {
            get { return _jobNumber; }
            set { SetProperty(ref _jobNumber, value); }
        }

        /// <summary>
        /// 性别（1：男，2：女）
        /// </summary>
        private int _sex;
        /// <summary>
        /// Sex and the other coded ints accept any value; nothing here checks them against the
        /// listed codes.
        /// </summary>
        public int Sex
        {
            get { return _sex; }
            set { SetProperty(ref _sex, value); }
        }

        /// <summary>
        /// 底薪
        /// </summary>
        private decimal _salary;
        public decimal Salary
        {
            get { return _salary; }
            set { SetProperty(ref _salary, value); }
        }

        /// <summary>
        /// 收银权限设置（1：按岗位设置，2：自定义）
        /// </summary>
        private int _cashierSetting;
        public int CashierSetting
        {
            get { return _cashierSetting; }
            set { SetProperty(ref _cashierSetting, value); }
        }

        /// <summary>
        /// 在职状态（1：在职员工，2：离职员工，3：其他）
        /// </summary>
        private int _jobState;
        public int JobState
        {
            get { return _jobState; }
            set { SetProperty(ref _jobState, value); }
        }

        /// <summary>
        /// 项目提成设置
        /// </summary>
        private string _commissionSetting;
        /// <summary>
        /// CommissionSetting is free text here, unlike the numeric codes on Goods and Service.
        /// </summary>
        public string CommissionSetting
        {
            get { return _commissionSetting; }
            set { SetProperty(ref _commissionSetting, value); }
        }
    }
}
