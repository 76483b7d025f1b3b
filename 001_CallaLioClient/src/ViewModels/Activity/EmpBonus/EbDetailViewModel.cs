/*
 * Shows every bonus ticket of one employee within the date range carried by an EmpBonusSummary,
 * along with the name of the scheme that applies. The constructor sets the title and starts
 * LoadEbDetails. That method posts one request on a background task for the whole range as a
 * single page, maps each returned ticket to an EbDetail row, and hands the rows and the scheme
 * name to the UI thread. A faulted task is caught by a continuation that hides the loading
 * indicator and shows the exception message.
 */
using System;
using System.Windows;
using CallaLio.Client.Bases;
using Settings = CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Activity.EmpBonus;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen;
using CallaLio.Service.AutoGen.AfterMarket;
using CallaLio.Service.AutoGen.Obravan;
using SPagingParams = CallaLio.Service.AutoGen.Prod.SPagingParams;
using SPagingResult = CallaLio.Service.AutoGen.Prod.SPagingResult;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace CallaLio.Client.ViewModels.Activity.EmpBonus
{
    public class EbDetailViewModel : BindableBase
    {
        private Visibility _loadingVisibility;

        public Visibility LoadingVisibility
        {
            get
            {
                return _loadingVisibility;
            }
            set
            {
                SetProperty(ref _loadingVisibility, value);
            }
        }

        public string Title { get; set; }

        private ObservableCollection<EbDetail> _ebDetails;

        public ObservableCollection<EbDetail> EbDetails
        {
            get
            {
                return _ebDetails;
            }
            set
            {
                SetProperty(ref _ebDetails, value);
            }
        }

        /// <summary>
        /// Holds the employee and the date range that the request is built from; it is read again
        /// on the background task.
        /// </summary>
        public EmpBonusSummary EmpBonusSummary { get; set; }

        private string _bonuScheme;

        public string BonuScheme
        {
            get
            {
                return _bonuScheme;
            }
            set
            {
                SetProperty(ref _bonuScheme, value);
            }
        }

        /// <summary>
        /// empBonusSummary must be non-null, because its EmpName is read straight away for the
        /// title.
        /// </summary>
        public EbDetailViewModel(EmpBonusSummary empBonusSummary)
        {
            EmpBonusSummary = empBonusSummary;

            Title = string.Format("{0}详情", empBonusSummary.EmpName);
            LoadEbDetails();
        }

        private void LoadEbDetails()
        {
            LoadingVisibility = Visibility.Visible;

            // The request and the mapping run off the UI thread; details is filled there and
            // assigned to the bound property only through the dispatcher.
            Task.Factory.StartNew(() =>
                {
                    var details = new ObservableCollection<EbDetail>();

                    var request = new Dictionary<string, string>
                        {
                            { "storeCode" ,Settings.StoreInfoSetting.StoreCode},
                            { "empId",EmpBonusSummary.EmpId.ToString()},
                            { "beginTime", EmpBonusSummary.BeginTime},
                            { "overTime",EmpBonusSummary.EndTime},
                            { "params", new SPagingParams{ Begin=0,Over=int.MaxValue}.SerializerToJson()}
                        };

                    var result = StandApi.SinglePost<SPagingResult>("mod-eb-store.getPagingEmpBonusList", request);
                    // A null payload leaves details empty, so an empty grid is shown with no
                    // error. A non-null payload is expected to carry a JSON list of tickets in
                    // Data.
                    if (result.Data != null)
                    {
                        var datas = result.Data.Data.DeserializeFromJson<List<SPagedEmpBonusTicket>>();
                        foreach (var data in datas)
                        {
                            details.Add(new EbDetail
                                {
                                    Date        = data.CreateTime.UnixTimeStampToDateTime().DateTimeToLongString(),
                                    CusName     = data.CusName,
                                    CusPhone    = data.CusPhone,
                                    Performance = data.ConsumeAmount.ToDecimalData(),
                                    Bouns       = data.BonusAmount.ToDecimalData(),
                                });
                        }
                    }

                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            EbDetails         = details;
                            
                            // The scheme name travels in the Extra dictionary under the "planName"
                            // key; if either is missing, BonuScheme stays as it was.
                            if (result.Data != null && result.Data.Extra!=null)
                            {
                                if (result.Data.Extra.ContainsKey("planName"))
                                {
                                    BonuScheme = result.Data.Extra["planName"];
                                }   
                            }
                            
                            LoadingVisibility = Visibility.Collapsed;
                        }));
                }).ContinueWith(t =>
                    {
                        var message = t.Exception.GetBaseException().Message;
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                LoadingVisibility = Visibility.Collapsed;
                                new MessageTipWindow(message).ShowDialog();
                            }));
                    }, TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
