/*
 * Lets the user edit each VIP level's percentage share and saves the shares to the report service.
 * The constructor copies each incoming level into a new VPromotion, so edits change only these
 * copies and never the caller's objects. OnSubmit checks that the shares add up to 100, sends them
 * with the statistics basis and cycle length, and sets DialogResult from the reply.
 */
using Microsoft.Practices.Prism.Commands;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Collections.ObjectModel;
using CallaLio.Client.Bases;
using CallaLio.Client.Models.Activity.VipPromotion;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Commons.Settings;
using CallaLio.Service;

namespace CallaLio.Client.ViewModels.Activity.VipPromotion
{
    public class LevelPercentViewModel : BindableBase
    {
        /// <summary>
        /// Stays null until a submit passes the total check; it then becomes true when the service
        /// reports ErrCode 0 and false otherwise.
        /// </summary>
        private bool? _dialogResult;
        private Visibility _percentWarnVisibility;
        /// <summary>
        /// Used only in OnSubmit, where _isMoney picks statBasis and _interval becomes cycleDays.
        /// </summary>
        private bool _isMoney;
        private int _interval;

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }

        public Visibility PercentWarnVisibility
        {
            get { return _percentWarnVisibility; }
            set { SetProperty(ref _percentWarnVisibility, value); }
        }
        public ObservableCollection<VPromotion> VipPromotions { get; set; }

        public DelegateCommand SubmitCommand { get; set; }

        public LevelPercentViewModel(ObservableCollection<VPromotion> percents, bool isMoney, int interval)
        {
            _isMoney = isMoney;
            _interval = interval;
            VipPromotions = new ObservableCollection<VPromotion>();
            if (percents != null)
            {
                foreach (var m in percents)
                {
                    VipPromotions.Add(new VPromotion
                    {
                        Id = m.Id,
                        Percent = m.Percent,
                        LevelName = m.LevelName
                    });
                }
            }
            _percentWarnVisibility = Visibility.Collapsed;
            SubmitCommand = new DelegateCommand(OnSubmit);
        }

        private void OnSubmit()
        {
            // Hiding the warning first means a submit that passes clears a warning left by an
            // earlier failed one.
            PercentWarnVisibility = Visibility.Collapsed;
            // The percents as sent, cut to whole numbers, must add up to exactly 100; otherwise
            // only the warning is shown and nothing is sent. An empty list adds up to 0, so it is
            // also rejected.
            if (VipPromotions.Sum(p => (int)p.Percent) != 100)
            {
                PercentWarnVisibility = Visibility.Visible;
            }
            else
            {
                var vipGroupRate = new Dictionary<int, int>();
                foreach (var m in VipPromotions)
                {
                    // Any fractional part of a percent is cut off here, as in the total check. Two
                    // levels with the same Id make Add throw.
                    vipGroupRate.Add(m.Id, (int)m.Percent);
                }
                // Example: levels 1 at 60.5 and 2 at 40 pass the check as 60 + 40 = 100 and are
                // sent as 60 and 40; with isMoney false statBasis is "2".
                var para = new Dictionary<string, string> 
                { 
                    {"storeCode",StoreInfoSetting.StoreCode},
                    {"statBasis",_isMoney?"1":"2"},
                    {"cycleDays",_interval.ToString()},
                    {"rates",vipGroupRate.SerializerToJson()}
                }; 

                // The reply is returned directly, so the command waits for the service before it
                // sets DialogResult.
                var rsp = ReportStandApi.SinglePost<Service.AutoGen.Report.Result>("customer.saveCusMktGroupRates", para);
                // A reply without Data counts as a failure, just like any nonzero ErrCode.
                if (rsp.Data != null && rsp.Data.ErrCode == 0)
                {
                    DialogResult = true;
                }
                else
                {
                    DialogResult = false;
                }
            }

        }
    }
}
