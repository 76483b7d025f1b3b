/*
 * Loads an employee's achievement detail rows page by page from the store service and shows them
 * to a view as an observable list. The constructor stores the date description, the two search
 * times and the chosen achievement, then requests the first page. Later pages come from calling
 * SearchDatas with a start index. Each request builds its rows on a worker task and hands them to
 * the dispatcher, which appends them, renumbers every row and hides the loading indicator. _isLast
 * is shared between the calls and stops all further requests once it is set.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Models.Report;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using SPagingParams = CallaLio.Service.AutoGen.Prod.SPagingParams;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CallaLio.Client.ViewModels.Report
{
    public class AchievementDetailViewModel : BindableBase
    {
        #region Properties
        /// <summary>
        /// Set by the worker when a reply has no data or a non-zero ErrCode; nothing here resets
        /// it, so once it is true every later SearchDatas call returns without a request.
        /// </summary>
        private bool _isLast;

        public string DateDes { get; set; }

        /// <summary>
        /// Begin and over times are read as entries [0] and [1], so the list must hold at least two
        /// values.
        /// </summary>
        private List<int> _searchTimes;

        private Visibility _loadingVisibility;
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }


        public Achievement SelectedAchievement { get; set; }

        private ObservableCollection<AchievementDetail> _achievementDetails;

        public ObservableCollection<AchievementDetail> AchievementDetails
        {
            get { return _achievementDetails; }
            set { SetProperty(ref _achievementDetails, value); }
        }

        #endregion


        public AchievementDetailViewModel(string dateDes, List<int> searchTimes, Achievement achievement)
        {
            DateDes = dateDes;
            _searchTimes = searchTimes;
            SelectedAchievement = achievement;
            _achievementDetails = new ObservableCollection<AchievementDetail>();

            SearchDatas();
        }

        /// <summary>
        /// startIndex is the row offset of the page: Begin is startIndex and Over adds
        /// GlobalSetting.PageAmount, so with a page size of 20 a call with 20 asks for rows 20 to
        /// 40. Zero means a fresh search and clears the list first.
        /// </summary>
        public void SearchDatas(int startIndex = 0)
        {
            if (!_isLast)
            {
                if (startIndex == 0) AchievementDetails.Clear();
                LoadingVisibility = Visibility.Visible;

                Task.Factory.StartNew(() =>
                {
                    Dictionary<string, string> parms = new Dictionary<string, string>() 
                    { 
                        { "storeCode", StoreInfoSetting.StoreCode },
                        { "params",
                                JsonSerializerHelper.SerializerToJson(new SPagingParams()
                                {
                                    Begin = startIndex,
                                    Over = startIndex + GlobalSetting.PageAmount,
                                    Opt = new Dictionary<string ,string>()
                                    {
                                       { "begin_time", _searchTimes[0].ToString()},
                                       { "over_time", _searchTimes[1].ToString()},
                                       { "empId", SelectedAchievement.EmpId.ToString()}
                                    }
                                })
                        }
                    };
                    var r = StandApi.SinglePost<CallaLio.Service.AutoGen.Prod.SPagingResult>("chart.employeeAwardDetailsChart", parms);
                    var details = new ObservableCollection<AchievementDetail>();
                    // A missing reply or a non-zero ErrCode ends paging; a reply with ErrCode 0
                    // and an empty list adds no rows and leaves _isLast false.
                    if (r.Data != null && r.Data.ErrCode == 0)
                    {
                        var datas = CallaLio.Client.Commons.Utils.Serializer.JsonSerializerHelper.DeserializeFromJson<List<CEmployeeAwardDetails>>(r.Data.Data);
                        if (datas.Any())
                        {
                            foreach (var i in datas)
                            {
                                // CreateTime arrives as a Unix time stamp and is cast to int
                                // before conversion; the money fields pass through
                                // DbDecimalConverter and TradeDetails through ReplaceServerSplit
                                // before display.
                                details.Add(new AchievementDetail()
                                {
                                    OrderNumber = i.OrderNo,
                                    CreateTime = DateTimeConverer.DateTimeToLongString(DateTimeConverer.UnixTimeStampToDateTime((int)i.CreateTime)),
                                    BuyerType = i.BuyerType,
                                    Phone = i.BuyerPhone,
                                    Name = i.BuyerName,
                                    Content = CharacterReplaceHelper.ReplaceServerSplit(i.TradeDetails),
                                    OrderType = i.OrderType,
                                    Amount = i.Quantity,
                                    Achievement = Common.DbDecimalConverter.ToDecimalData(i.RealAmount),
                                    Commission = Common.DbDecimalConverter.ToDecimalData(i.AwardValue),
                                    Cashier = i.OperatorName,
                                });
                            }
                        }
                    }
                    else
                    {
                        _isLast = true;
                    }

                    // This runs even when _isLast was just set, so the loading indicator is
                    // collapsed and an empty details list appends nothing.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        AchievementDetails.AddRange(details);

                        // Numbering covers the whole list, not only the new page, so after two
                        // pages of 20 the rows read 1 to 40.
                        for (int i = 0; i < AchievementDetails.Count; i++)
                            AchievementDetails[i].SortNumber = i + 1;
                        LoadingVisibility = Visibility.Collapsed;
                    }));
                });
            }
        }
    }
}
