/*
 * Read-only view of a recharge activity for display: two computed strings turn the applicable
 * member types and the validity period into text. Neither raises change notification, so a bound
 * view shows their inputs as they were when it last read them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CallaLio.Client.Bases;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.Commons.Utils.Date;

namespace CallaLio.Client.Models.VipManager
{
    public class RechargeActivityDetail:BindableBase
    {
        public string Name { get; set; }

        public List<VipType> FitVipTypes { get; set; }

        /// <summary>
        /// Joins member type names in list order with commas and no trailing comma, so types named
        /// Gold and Silver give Gold,Silver. A null or empty list gives an empty string.
        /// </summary>
        public string FitVipTypeNames 
        {
            get 
            {
                if (FitVipTypes == null)
                {
                    return string.Empty;
                }
                string fitTypeNames = string.Empty;
                
                for (var i = 0; i < FitVipTypes.Count; i++)
                {
                    if (i < (FitVipTypes.Count - 1))
                    {
                        fitTypeNames = string.Format("{0}{1},", fitTypeNames, FitVipTypes[i].Name);
                    }else
                    {
                        fitTypeNames = string.Format("{0}{1}", fitTypeNames, FitVipTypes[i].Name);
                    }
                }

                return fitTypeNames;
            }
        }

        /// <summary>
        /// 开始有效时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 结束有效时间
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 是否永久有效
        /// </summary>
        public bool IsForever { get; set; }

        public string EffectiveTime 
        {
            get 
            {
                // An activity marked forever ignores its dates and shows the fixed
                // permanent-validity text; otherwise both dates are formatted by
                // DateTimeConverer.DateTimeToString and joined around the range character.
                if (IsForever)
                {
                    return "永久有效";
                }else
                {
                    if (StartTime!=null && EndTime!=null)
                    {
                        return string.Format("{0}至{1}", DateTimeConverer.DateTimeToString(StartTime), DateTimeConverer.DateTimeToString(EndTime));
                    }else
                    {
                        return string.Empty;
                    }
                    
                }
            }
        }

        public ObservableCollection<ActivityPackage> Packages { get; set; }

        public RechargeActivityDetail()
        {
            Packages = new ObservableCollection<ActivityPackage>();
            FitVipTypes = new List<VipType>();
        }
    }
}
