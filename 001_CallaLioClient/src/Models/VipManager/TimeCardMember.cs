using System;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.Models.Common;
using System.Collections.ObjectModel;
using CallaLio.Client.Commons.Utils.Date;

namespace CallaLio.Client.Models.VipManager
{
    /// <summary>
    /// 拥有次卡的会员信息
    /// </summary>
    public class TimeCardMember
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int SortNumber { get; set; }

        /// <summary>
        /// 时段卡Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 会员Id
        /// </summary>
        public int CusId { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 会员号码
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNumber { get; set; }

        /// <summary>
        /// 性别
        /// ¡0保密，1男，2女。
        /// </summary>
        public int Sex { get; set; }

        /// <summary>
        /// 会员类型名称
        /// </summary>
        public string VTypeName { get; set; }

        /// <summary>
        /// 会员类型Id
        /// </summary>
        public int VTypeId { get; set; }

        /// <summary>
        /// 生日
        /// </summary>
        public DateTime? Birthday { get; set; }

        /// <summary>
        /// Shows "-" when no birthday is stored.
        /// </summary>
        public string BirthdayDes 
        {
            get
            {
                if (Birthday.HasValue)
                {
                    return DateTimeConverer.DateTimeToString(Birthday.Value);
                }else
                {
                    return "-";
                }         
            }
        }

        /// <summary>
        /// 次卡余额
        /// </summary>
        public int Balance { get; set; }

        /// <summary>
        /// 开通时间
        /// </summary>
        public DateTime? CreateTime { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 开通时间
        /// </summary>
        public string CreateTimeDes 
        {
            // Shows "-" when no creation time is stored.
            get
            {
                if (CreateTime.HasValue)
                {
                    return DateTimeConverer.DateTimeToString(CreateTime.Value);
                }else
                {
                    return "-";
                }
                
            }
        }

        /// <summary>
        /// 开卡渠道
        /// </summary>
        public int OpenType { get; set; }

        /// <summary>
        /// 是否永久有效
        /// </summary>
        public bool IsForever { get; set; }

        /// <summary>
        /// 有效天数
        /// </summary>
        public int EffectiveDays { get; set; }

        /// <summary>
        /// 开通时段卡赠送的项目
        /// </summary>
        public ObservableCollection<TimeCardTypeProject> PresentProjects { get; set; }

        /// <summary>
        /// PresentProjects starts empty, so it can be iterated without a null check.
        /// </summary>
        public TimeCardMember()
        {
            PresentProjects = new ObservableCollection<TimeCardTypeProject>();
        }
    }
}
