/*
 * Holds one member's card record: identity, contact details and type, discount, cash balance and
 * gift, gifted card projects, opening channel and time, and payment password settings, plus text
 * forms for display. It derives from BindableBase, but no property uses SetProperty, so none
 * raises change notification. The computed texts are recalculated only when they are read.
 */
using System;
using System.Linq;
using CallaLio.Client.Commons.Utils.Date;
using System.Collections.ObjectModel;
using CallaLio.Client.Models.Common;
using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.VipManager
{
    /// <summary>
    /// 会员结构体
    /// </summary>
    public class VipMember :BindableBase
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
        /// 赠送金额Id
        /// </summary>
        public int PresentMoneyId { get; set; }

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
        /// 性别描述
        /// </summary>
        public string SexDes { get; set; }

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

        public string BirthdayDes
        {
            get
            {
                // A member without a birthday shows a dash instead of a formatted date.
                if (Birthday.HasValue)
                {
                    return DateTimeConverer.DateTimeToString(Birthday.Value);
                }
                else
                {
                    return "-";
                }
            }
        }

        /// <summary>
        /// 会员折扣
        /// </summary>
        public decimal Disocunt { get; set; }

        /// <summary>
        /// 充值现金赠送
        /// </summary>
        public decimal PresentMoney { get; set; }

        /// <summary>
        /// 现金账户余额
        /// </summary>
        public decimal Balance { get; set; }

        /// <summary>
        /// 次卡赠送的项目
        /// </summary>
        public ObservableCollection<TimeCardTypeProject> PresentProjects { get; set; }

        /// <summary>
        /// 赠送项目
        /// </summary>
        public string PresentProject 
        {
            // Lists gift names in collection order, separated by commas and with no trailing
            // comma, or a dash when there are none; gifts named A and B give A,B, and a single
            // gift C gives C.
            get 
            {
                if (PresentProjects.Any())
                {
                    string presentProject = string.Empty;
                    for (var i = 0; i < PresentProjects.Count; i++)
                    {
                        // Only entries before the last get a comma appended, so the final name
                        // closes the string.
                        if (i < (PresentProjects.Count - 1))
                        {
                            presentProject = string.Format("{0}{1},", presentProject, PresentProjects[i].Name);
                        }else
                        {
                            presentProject = string.Format("{0}{1}", presentProject, PresentProjects[i].Name);
                        }
                    }
                    return presentProject;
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
        /// 开卡时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        public string CreateTimeDes 
        {
            // CreateTime is a non-nullable DateTime, so unlike BirthdayDes this always formats a
            // date; an unset value is DateTime.MinValue and is formatted like any other.
            get { return DateTimeConverer.DateTimeToString(CreateTime); }
        }

        /// <summary>
        /// 开启支付密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// IsPasswordEnabled and IsStoreCard are plain flags; nothing in this class reads them or
        /// the Password.
        /// </summary>
        public bool IsPasswordEnabled { get; set; }

        public bool IsStoreCard { get; set; }


        public VipMember()
        {
            // PresentProjects is created empty here; PresentProject enumerates it, so it must stay
            // non-null if the property is reassigned.
            PresentProjects = new ObservableCollection<TimeCardTypeProject>();
        }
    }
}
