using System.Collections.Generic;

namespace CallaLio.Client.Models.Activity.VipPromotion
{
    /// <summary>
    /// VIP推广员可用
    /// 计算消费频率/储值总额/会员类型下的VIP客户分布情况.
    /// </summary>
    public class VPromotion
    {
        /// <summary>
        /// PromotionMembers starts as an empty list, not null.
        /// </summary>
        public VPromotion()
        {
            PromotionMembers = new List<PromotionMember>();
        }

        /// <summary>
        /// 推广项目Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 层级
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// 推广短信模板类型
        /// </summary>
        public int MsgTemplateType { get; set; }

        /// <summary>
        /// 层级名称
        /// </summary>
        public string LevelName { get; set; }

        /// <summary>
        /// 客户人数
        /// </summary>
        public int MemberAmount { get; set; }

        /// <summary>
        /// 次数/金额/类型
        /// </summary>
        public decimal Value { get; set; }

        /// <summary>
        /// 人均次数/金额/类型
        /// </summary>
        public decimal AverageValue { get; set; }

        /// <summary>
        /// 占比
        /// </summary>
        public decimal Percent { get; set; }

        /// <summary>
        /// 推广员扩展，如：某消费频率下，人员详细信息
        /// </summary>
        public List<PromotionMember> PromotionMembers { get; set; }

        /// <summary>
        /// 消费频率/类型下的上限
        /// </summary>
        public int RangeMax { get; set; }

        /// <summary>
        /// 消费频率/类型下的下限值
        /// </summary>
        public int RangeMin { get; set; }
    }
}
