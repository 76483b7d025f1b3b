/*
 * Models for a prize-draw activity. Prize is one editable prize slot, PrizeType pairs a prize kind
 * with its label, and PrizeActivity and PrizeRecord are plain list rows for activities and winning
 * records. Prize keeps its panels and fields in step with two selections. Choosing a prize type
 * resets the name, amount, percent and coupon and switches between the display and edit panels.
 * Choosing a coupon copies the coupon's title into PrizeName.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using CallaLio.Client.Bases;
using CallaLio.Client.Models.Activity.Coupon;
using CallaLio.Service.AutoGen.Obravan;

namespace CallaLio.Client.Models.Activity.PrizeDraw
{
    public class Prize:BindableBase
    {
        public int Id { get; set; }
        public int SortNumber { get; set; }
        public List<PrizeType> PrizeTypes { get; set; }
        private PrizeType _selectedPrizeType;
        private string _prizeName;
        private int _prizeAmount;
        private decimal _percent;
        public PrizeType SelectedPrizeType
        {
            get { return _selectedPrizeType; }
            set
            {
                // Every assignment resets the other fields, even re-setting the same type. So when
                // loading a saved prize, set the type before SelectedCoupon, PrizeAmount, Percent
                // and PrizeName, or they are wiped.
                SetProperty(ref _selectedPrizeType, value);
                PrizeName = "谢谢参与";
                PrizeAmount = 0;
                Percent = decimal.Zero;
                // Clearing the coupon runs its setter, which sets PrizeName to the default name
                // again.
                SelectedCoupon = null;
                if (value==null)
                {
                    ShowVisibility = Visibility.Visible;
                    EditVisibility = Visibility.Collapsed;
                }
                else
                {
                    ShowVisibility = Visibility.Collapsed;
                    EditVisibility = Visibility.Visible;

                    // A type that is neither the coupon kind nor the custom kind leaves
                    // CouponVisibility and DefineVisibility as they were.
                    if (value.Type == EPrizeType.现金券)
                    {
                        CouponVisibility = Visibility.Visible;
                        DefineVisibility = Visibility.Collapsed;
                    }
                    else if (value.Type == EPrizeType.自定义)
                    {
                        CouponVisibility = Visibility.Collapsed;
                        DefineVisibility = Visibility.Visible;
                    }
                }
            }
        }

        public string PrizeName
        {
            get { return _prizeName; }
            set { SetProperty(ref _prizeName, value); }
        }

        public int PrizeAmount
        {
            get { return _prizeAmount; }
            set { SetProperty(ref _prizeAmount, value); }
        }

        public decimal Percent
        {
            get { return _percent; }
            set { SetProperty(ref _percent, value); }
        }

        private Visibility _showVisibility=Visibility.Visible;
        public Visibility ShowVisibility
        {
            get { return _showVisibility; }
            set { SetProperty(ref _showVisibility, value); }
        }

        private Visibility _editVisibility;
        public Visibility EditVisibility
        {
            get { return _editVisibility; }
            set { SetProperty(ref _editVisibility, value); }
        }

        /// <summary>
        /// Both panel fields start at Visible, the Visibility default, so both stay Visible until a
        /// chosen type collapses one of them.
        /// </summary>
        private Visibility _couponVisibility;
        public Visibility CouponVisibility
        {
            get { return _couponVisibility; }
            set { SetProperty(ref _couponVisibility, value); }
        }

        private Visibility _defineVisibility;
        public Visibility DefineVisibility
        {
            get { return _defineVisibility; }
            set { SetProperty(ref _defineVisibility, value); }
        }

        private ObservableCollection<CashCoupon> _cashCoupons;
        public ObservableCollection<CashCoupon> CashCoupons
        {
            get { return _cashCoupons; }
            set
            {
                SetProperty(ref _cashCoupons, value);
            }
        }
        private CashCoupon _selectedCoupon;
        public CashCoupon SelectedCoupon
        {
            get { return _selectedCoupon; }
            set
            {
                SetProperty(ref _selectedCoupon, value);
                // PrizeName follows the chosen coupon's Title. Clearing the coupon restores the
                // default name, which also replaces any name typed for a custom prize.
                if (value != null)
                {
                    PrizeName = value.Title;
                }
                else
                {
                    PrizeName = "谢谢参与";
                }
            }
        }

        /// <summary>
        /// Only the coupon and custom kinds are offered. The coupon list starts empty, and a new
        /// slot shows the default name in display mode, with font size 14 and dark text on white.
        /// </summary>
        public Prize()
        {
            PrizeTypes = new List<PrizeType>
            {
                new PrizeType(){Des = "现金券",Type = EPrizeType.现金券},
                new PrizeType(){Des = "自定义",Type = EPrizeType.自定义}
            };
            _cashCoupons = new ObservableCollection<CashCoupon>();
            PrizeName = "谢谢参与";
            FontSize = 14;
            Background = "White";
            Foreground = "#2C353A";
            // Repeats the ShowVisibility field initializer and overrides EditVisibility, whose
            // field would otherwise default to Visible.
            ShowVisibility=Visibility.Visible;
            EditVisibility=Visibility.Collapsed;
        }
        /// <summary>
        /// 背景颜色Html
        /// </summary>
        public string Background { get; set; }

        /// <summary>
        /// 字体大小
        /// </summary>
        public double FontSize { get; set; }

        /// <summary>
        /// 字体颜色Html
        /// </summary>
        public string Foreground { get; set; }
    }

    public class PrizeType
    {
        public string Des { get; set; }
        public EPrizeType Type { get; set; }
    }

    /// <summary>
    /// 抽奖活动
    /// </summary>
    public class PrizeActivity
    {
        public int Id { get; set; }
        public int SortNumber { get; set; }
        /// <summary>
        /// 活动名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 活动开始时间
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// Display strings kept beside the DateTime values; nothing in this class keeps the two in
        /// sync.
        /// </summary>
        public string StartTimeDes { get; set; }
        /// <summary>
        /// 活动结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
        public string EndTimeDes { get; set; }

        /// <summary>
        /// 活动状态
        /// </summary>
        public int State { get; set; }
        public string StateDes { get; set; }

        /// <summary>
        /// 活动渠道
        /// </summary>
        public int SpecChan { get; set; }

        /// <summary>
        /// 活动是否可以编辑删除
        /// </summary>
        public bool IsCanEdit { get; set; }
    }

    /// <summary>
    /// 活动中奖记录
    /// </summary>
    public class PrizeRecord
    {
        public int Id { get; set; }
        public int SortNumber { get; set; }
        public string ActivityName { get; set; }
        public string CreateTimeDes { get; set; }
        public string OwnerName { get; set; }
        public string OwnerPhone { get; set; }
        /// <summary>
        /// Holds the prize as text, unlike the Prize class in this namespace.
        /// </summary>
        public string Prize { get; set; }
    }
}
