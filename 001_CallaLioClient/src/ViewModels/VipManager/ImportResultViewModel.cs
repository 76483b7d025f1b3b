/*
 * Shows the failed rows of a member import, page by page. The constructor stores the success and
 * failure counts and requests the first page. Each SearchItems call posts a paged request on a
 * background task. Back on the UI dispatcher, it turns the JSON rows into ImportResult objects,
 * replaces or extends FailedItems, and renumbers every row. An empty page sets _isLast, after
 * which further calls do nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.VipManager;
using CallaLio.Service.AutoGen;

namespace CallaLio.Client.ViewModels.VipManager
{
    public class ImportResultViewModel : BindableBase
    {
        #region 服务地址
        private string _serverUrl;
        /// <summary>
        /// Set once a page comes back with no rows; from then on SearchItems returns at once, even
        /// for a restart at index 0.
        /// </summary>
        private bool _isLast = false;
        #endregion
        #region 数据绑定属性

        private ObservableCollection<ImportResult> _failedItems;
        public ObservableCollection<ImportResult> FailedItems
        {
            get { return _failedItems; }
            set { SetProperty(ref _failedItems, value); }
        }

        private Visibility _loadingVisibility;
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        private Visibility _noItemWarnVisibility;
        public Visibility NoItemWarnVisibility
        {
            get { return _noItemWarnVisibility; }
            set { SetProperty(ref _noItemWarnVisibility, value); }
        }

        private int _successCount;
        public int SuccessCount
        {
            get { return _successCount; }
            set { SetProperty(ref _successCount, value); }
        }

        /// <summary>
        /// The property is spelled FaildCount, and the string raised after each load must match
        /// that spelling.
        /// </summary>
        private int _failedCount;
        public int FaildCount
        {
            get { return _failedCount; }
            set { SetProperty(ref _failedCount, value); }
        }

        #endregion


        #region Ctors

        public ImportResultViewModel(int successCount, int failedCount)
        {
            _serverUrl = "https://import-service.example";
            _failedItems = new ObservableCollection<ImportResult>();

            SuccessCount = successCount;
            FaildCount = failedCount;

            // Loads the first page from index 0, which also clears the list.
            SearchItems(0);
        }

        #endregion

        #region Commands

        public void SearchItems(int startIndex)
        {
            if(_isLast)
            {
                return;
            }
            // Index 0 means a fresh search, so old rows are cleared right away, before the request
            // finishes.
            if (startIndex == 0)
            {
                FailedItems.Clear();
            }
            LoadingVisibility = Visibility.Visible;
            System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    // begin is the start index and over is the page size from
                    // GlobalSetting.PageAmount; the posted form is empty.
                    Result result = WebRequestHelper.Post<Result>(
                     string.Format("{0}/import/errorMsg?storeCode={1}&begin={2}&over={3}", _serverUrl, StoreInfoSetting.StoreCode, startIndex, GlobalSetting.PageAmount),
                     new Dictionary<string, string>()
                   );
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        if (result != null)
                        {
                            if (result.ErrCode == 0)
                            {
                                var resultItems = new ObservableCollection<ImportResult>();
                                if (!string.IsNullOrWhiteSpace(result.Data))
                                {
                                    // Data is a JSON array of string-to-string objects, one per
                                    // failed row.
                                    var items = JsonSerializerHelper.DeserializeFromJson<List<Dictionary<string, string>>>(result.Data);
                                    for (int i = 0; i < items.Count; i++)
                                    {
                                        var jObj = items[i];
                                        ImportResult failedItem = new ImportResult();
                                        if (jObj.ContainsKey("create_time"))
                                        {
                                            int time = 0;
                                            // create_time is read as an int Unix timestamp; an
                                            // unparsable value leaves CreateTime unset.
                                            if (int.TryParse(jObj["create_time"], out time))
                                            {
                                                failedItem.CreateTime = DateTimeConverer.DateTimeToString(DateTimeConverer.UnixTimeStampToDateTime(time));
                                            }
                                        }
                                        if (jObj.ContainsKey("data"))
                                        {
                                            var dataItems = jObj["data"].Split(',');
                                            // data holds the original CSV row. Only a row of
                                            // exactly seven comma-separated fields is spread into
                                            // name, phone, birthday, member type, sex, discount
                                            // and balance. A row with a missing field or an extra
                                            // comma keeps all seven properties empty.
                                            if (dataItems.Length == 7)
                                            {
                                                failedItem.Name = dataItems[0];
                                                failedItem.Phone = dataItems[1];
                                                failedItem.Birthday = dataItems[2];
                                                failedItem.VType = dataItems[3];
                                                failedItem.Sex = dataItems[4];
                                                failedItem.Discount = dataItems[5];
                                                failedItem.Balance = dataItems[6];
                                            }
                                        }
                                        if (jObj.ContainsKey("error_log"))
                                        {
                                            failedItem.ErrorDes = jObj["error_log"];
                                        }

                                        resultItems.Add(failedItem);
                                    }
                                }

                                // Only an empty page marks the end; a short but non-empty page
                                // does not.
                                if (!resultItems.Any())
                                {
                                    _isLast = true;
                                }

                                // Index 0 replaces the collection; later pages are appended with
                                // Prism's AddRange.
                                if (startIndex == 0)
                                {
                                    FailedItems = resultItems;
                                }
                                else
                                {
                                    FailedItems.AddRange(resultItems);
                                }

                                // Numbers are 1-based and run across all loaded rows: a first page
                                // of 20 rows gets 1 to 20, and a following page of 5 gets 21 to
                                // 25.
                                for (int i = 0; i < FailedItems.Count; i++)
                                {
                                    FailedItems[i].SortNumber = i + 1;
                                }
                            }
                            else
                            {
                                new MessageTipWindow(result.ErrMsg).ShowDialog();
                            }
                        }
                        else
                        {
                            new MessageTipWindow("服务异常").ShowDialog();
                        }

                        // The counts are not changed here but are re-raised so the view refreshes
                        // them after each load.
                        OnPropertyChanged("SuccessCount");
                        OnPropertyChanged("FaildCount");

                        // The empty-list warning and the loader are updated even after an error or
                        // null response.
                        NoItemWarnVisibility = FailedItems.Any() ? Visibility.Collapsed : Visibility.Visible;
                        LoadingVisibility = Visibility.Collapsed;
                    }));
                });
        }

        #endregion

    }
}
