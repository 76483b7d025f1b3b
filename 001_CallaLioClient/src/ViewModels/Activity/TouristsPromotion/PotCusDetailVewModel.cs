/*
 * Loads the visit records of one prospect for a detail dialog. The constructor starts a background
 * request keyed on the store code and the prospect's RpsEmpId and CusId. Each returned SVisitModel
 * is mapped into a VisitDetail. The finished collection and the hidden loading indicator are then
 * handed back on the UI thread.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Models.Activity.EmpBonus;
using CallaLio.Client.Models.Activity.TouristsPromotion;
using CallaLio.Service;
using CallaLio.Service.AutoGen;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;

namespace CallaLio.Client.ViewModels.Activity.TouristsPromotion
{
    public class PotCusDetailVewModel : BindableBase
    {
        #region   属性
        private Visibility _loadingVisibility;
        private ObservableCollection<VisitDetail> _visitDetails;

        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        public ObservableCollection<VisitDetail> VisitDetails
        {
            get { return _visitDetails; }
            set { SetProperty(ref _visitDetails, value); }
        }

        #endregion

        /// <summary>
        /// The query starts as soon as the model is built, so VisitDetails stays null until the
        /// dispatcher callback assigns it.
        /// </summary>
        public PotCusDetailVewModel(PotentialCus potentialCus)
        {
            SearchDetails(potentialCus);
        }

        /// <summary>
        /// 查询明细
        /// </summary>
        private void SearchDetails(PotentialCus potentialCus)
        {
            // The collection is filled on the worker thread before any binding can see it, and is
            // published through VisitDetails only after the loop ends.
            var details = new ObservableCollection<VisitDetail>();
            LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(() =>
            {            
                var param = new Dictionary<string, string>()
                {
                    {"storeCode", StoreInfoSetting.StoreCode },
                    { "empId", potentialCus.RpsEmpId.ToString()},
		            { "cusId", potentialCus.CusId.ToString()}    
                };
                var response = StandApi.SinglePost<List<SVisitModel>>("mod-eb-visit.getMarketingDetailed", param);
                // When Data is null no rows are added, so the dialog gets an empty list rather
                // than null.
                if (response.Data != null)
                {
                    foreach (var item in response.Data)
                    {
                        // VisitTime arrives as a Unix timestamp; it is turned into a DateTime and
                        // then formatted as text for display.
                        details.Add(new VisitDetail()
                        {
                            CusName = item.CusName,
                            CusPhone = item.Phone,
                            VisitDate =DateTimeConverer.DateTimeToString(DateTimeConverer.UnixTimeStampToDateTime(item.VisitTime)),
                            VisitContent = item.VisitFeedback,
                            VisitWay = item.VisitPassText
                        });
                    }
                }
                // Both properties are set on the dispatcher so their change notifications reach
                // the bindings on the UI thread, and the loading indicator is hidden even when no
                // rows came back.
                Application.Current.Dispatcher.BeginInvoke(new Action(()=> {
                    LoadingVisibility = Visibility.Collapsed;
                    VisitDetails = details;
                }));
            });
        }
    }
}
