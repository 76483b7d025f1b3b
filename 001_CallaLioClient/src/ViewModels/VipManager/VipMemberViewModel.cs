/*
 * Drives a two-tab member list: index 0 is store cards and index 1 is time cards, each with its
 * own collection, search text, applied condition and last-page flag. SearchDatas fetches one page
 * on a worker task through SearchVipDatas or SearchTimeCardDatas. It then returns to the
 * dispatcher to clear or append rows, renumber them and toggle the empty-list overlay. A version
 * counter, bumped by every fresh search, discards results of superseded requests. Most commands
 * open dialogs, and a dialog returning true triggers ReloadDatas, which clears the current tab's
 * conditions and reloads from the first row.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Common;
using CallaLio.Client.Models.VipManager;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.Views.Common;
using CallaLio.Client.Views.VipManager;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using SPagingParams = CallaLio.Service.AutoGen.Prod.SPagingParams;
using SPagingResult = CallaLio.Service.AutoGen.Prod.SPagingResult;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace CallaLio.Client.ViewModels.VipManager
{
    public class VipMemberViewModel : BindableBase
    {
        #region 属性
        /// <summary>
        /// 列表切换对应的索引
        /// </summary>
        private int _selectedIndex;
        /// <summary>
        /// Only 0 and 1 are handled by the loaders, so any other index loads no rows. OnSet,
        /// however, treats every non-zero index as the time-card tab.
        /// </summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            // Switching tabs clears that tab's search box, applied condition and last-page flag,
            // then reloads from the first row.
            set
            {
                SetProperty(ref _selectedIndex, value);
                if (value == 0)
                {
                    _storeCardIsLastPage = false;
                    StoreCardSearchCondition = string.Empty;
                    _originalStoreCardSearchCondition = string.Empty;
                }
                else if (value == 1)
                {
                    _timeCardIsLastPage = false;
                    TimeCardSearchCondition = string.Empty;
                    _originalTimeCardSearchCondition = string.Empty;
                }
                SearchDatas();
            }
        }

        /// <summary>
        /// 数据加载
        /// </summary>
        private Visibility _loadingVisibility;
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }
        /// <summary>
        /// Raised on every fresh search of either tab so that pages of an earlier search are
        /// dropped.
        /// </summary>
        private int _searchVersion;

        #region 储值卡

        #region 集合
        /// <summary>
        /// 储值卡列表
        /// </summary>
        private ObservableCollection<VipMember> _storeCardMembers;
        /// <summary>
        /// SortNumber values are rewritten after each load, so they run from 1 to Count in list
        /// order.
        /// </summary>
        public ObservableCollection<VipMember> StoreCardMembers
        {
            get { return _storeCardMembers; }
            set { SetProperty(ref _storeCardMembers, value); }
        }

        /// <summary>
        /// 当前选中的储值卡
        /// </summary>
        private VipMember _selectedStoreCardMember;
        public VipMember SelectedStoreCardMember
        {
            get { return _selectedStoreCardMember; }
            set { SetProperty(ref _selectedStoreCardMember, value); }
        }

        #endregion

        /// <summary>
        /// 储值卡检索条件
        /// </summary>
        private string _storeCardSearchCondition;
        /// <summary>
        /// Holds the text as typed. It only affects requests once OnSearch copies a trimmed version
        /// of it into the applied condition used for paging.
        /// </summary>
        public string StoreCardSearchCondition
        {
            get { return _storeCardSearchCondition; }
            set { SetProperty(ref _storeCardSearchCondition, value); }
        }
        /// <summary>
        /// 储值卡检索条件（用于加载更多）
        /// </summary>
        private string _originalStoreCardSearchCondition;
        /// <summary>
        /// 储值卡是否是最后一页默认false
        /// </summary>
        private bool _storeCardIsLastPage;
        /// <summary>
        /// 储值卡无会员警示图层
        /// </summary>
        private Visibility _noSMemeberWarnVisibility;
        /// <summary>
        /// Updated by SetWarnVisibility only while the store-card tab is active, so it keeps its
        /// last value while the other tab is shown. Until the first load it holds
        /// Visibility.Visible, the enum's default.
        /// </summary>
        public Visibility NoSMemeberWarnVisibility
        {
            get { return _noSMemeberWarnVisibility; }
            set { SetProperty(ref _noSMemeberWarnVisibility, value); }
        }

        #endregion

        #region 次卡
        /// <summary>
        /// 计时卡列表
        /// </summary>
        private ObservableCollection<TimeCardMember> _timeCardMembers;
        public ObservableCollection<TimeCardMember> TimeCardMembers
        {
            get { return _timeCardMembers; }
            set { SetProperty(ref _timeCardMembers, value); }
        }

        /// <summary>
        /// 当前选中的计次卡
        /// </summary>
        private TimeCardMember _selectedTimeCardMember;
        public TimeCardMember SelectedTimeCardMember
        {
            get { return _selectedTimeCardMember; }
            set { SetProperty(ref _selectedTimeCardMember, value); }
        }

        /// <summary>
        /// 计次卡检索条件
        /// </summary>
        private string _timeCardSearchCondition;
        public string TimeCardSearchCondition
        {
            get { return _timeCardSearchCondition; }
            set { SetProperty(ref _timeCardSearchCondition, value); }
        }
        /// <summary>
        /// 计时卡检索条件（用于加载更多）
        /// </summary>
        private string _originalTimeCardSearchCondition;
        /// <summary>
        /// 计时卡是否是最后一页默认false
        /// </summary>
        private bool _timeCardIsLastPage;
        /// <summary>
        /// 计时卡无会员警示图层
        /// </summary>
        private Visibility _noTMemeberWarnVisibility;
        public Visibility NoTMemeberWarnVisibility
        {
            get { return _noTMemeberWarnVisibility; }
            set { SetProperty(ref _noTMemeberWarnVisibility, value); }
        }
        #endregion

        #region 命令
        public DelegateCommand SearchCommand { get; set; }
        public DelegateCommand ImportCommand { get; set; }
        public DelegateCommand SearchImportResultCommand { get; set; }
        public DelegateCommand AddMemberCommand { get; set; }
        public DelegateCommand SearchDetailCommand { get; set; }
        public DelegateCommand UpdateVTypeCommand { get; set; }
        public DelegateCommand SetCommand { get; set; }
        #endregion
        #endregion

        public VipMemberViewModel()
        {
            #region 初始化属性
            // Assigned through the field so the SelectedIndex setter, which would reset state and
            // start a load, does not run. The constructor starts the first load itself below.
            _selectedIndex = 0;
            // Both collections are created once here and afterwards only cleared and appended in
            // place, so bound views keep the same instances.
            _storeCardMembers = new ObservableCollection<VipMember>();
            _timeCardMembers = new ObservableCollection<TimeCardMember>();
            #endregion

            #region 初始化命令
            SearchCommand = new DelegateCommand(OnSearch);
            ImportCommand = new DelegateCommand(OnImport);
            SearchImportResultCommand = new DelegateCommand(OnSearchImportResult);
            AddMemberCommand = new DelegateCommand(OnAddMember);
            SearchDetailCommand = new DelegateCommand(OnSearchDetail);
            UpdateVTypeCommand = new DelegateCommand(OnUpdateVType);
            SetCommand = new DelegateCommand(OnSet);
            #endregion
            //默认加载第一页数据
            SearchDatas();
        }

        #region 方法
        /// <summary>
        /// 查询目标数据
        /// </summary>
        /// <param name="startIndex"></param>
        public void SearchDatas(int startIndex = 0)
        {
            LoadingVisibility = Visibility.Visible;
            // A startIndex of 0 is a fresh search: it bumps the version, and the callback later
            // clears the list. A non-zero startIndex is a load-more that keeps the version and
            // appends. Example: a fresh search moves the version from 3 to 4, so a load-more
            // started under 3 that finishes later sees 3 != 4 and drops its rows.
            if (startIndex == 0)
            {
                _searchVersion++;
            }
            var version = _searchVersion;
            Task.Factory.StartNew(() =>
            {
                // Both lists start empty so the tab not being loaded contributes nothing. An index
                // other than 0 or 1 adds no rows but still hides the loading overlay.
                ObservableCollection<VipMember> sMembers = new ObservableCollection<VipMember>();
                ObservableCollection<TimeCardMember> tMembers = new ObservableCollection<TimeCardMember>();
                if (SelectedIndex == 0)
                {
                    sMembers = SearchVipDatas(startIndex);
                }
                else if (SelectedIndex == 1)
                {
                    tMembers = SearchTimeCardDatas(startIndex);
                }
                // Collections and bound properties are changed on the application dispatcher at
                // Send, its highest priority, rather than on the worker task.
                Application.Current.Dispatcher.BeginInvoke((System.Action)(() =>
                {
                    if (version != _searchVersion)
                    {
                        // A dropped result leaves LoadingVisibility untouched; the callback of the
                        // newest search hides it.
                        return;
                    }
                    //加载
                    if (SelectedIndex == 0)
                    {
                        if (startIndex == 0)
                        {
                            StoreCardMembers.Clear();
                        }
                        //加载数据
                        StoreCardMembers.AddRange(sMembers);
                        //设置序号
                        for (int i = 0; i < StoreCardMembers.Count; i++)
                        {
                            // Numbering runs over the whole collection, not just the new page.
                            // With 20 rows shown and 20 appended, the rows become 1 to 40.
                            StoreCardMembers[i].SortNumber = i + 1;
                        }
                    }
                    else if (SelectedIndex == 1)
                    {
                        if (startIndex == 0)
                        {
                            TimeCardMembers.Clear();
                        }
                        //加载数据
                        TimeCardMembers.AddRange(tMembers);
                        //设置序号
                        for (int i = 0; i < TimeCardMembers.Count; i++)
                        {
                            TimeCardMembers[i].SortNumber = i + 1;
                        }
                    }
                    //设置提示图层
                    SetWarnVisibility();
                    //关闭加载
                    LoadingVisibility = Visibility.Collapsed;
                }), DispatcherPriority.Send);
            });
        }

        /// <summary>
        /// 重新加载数据
        /// </summary>
        private void ReloadDatas()
        {
            //清空检索条件
            ClearConditions();
            // Besides clearing the conditions, the current tab's last-page flag is reset.
            // Otherwise a tab whose paging had reached the end would reload nothing.
            if (SelectedIndex == 0)
            {
                _storeCardIsLastPage = false;
            }
            else if (SelectedIndex == 1)
            {
                _timeCardIsLastPage = false;
            }
            SearchDatas();
        }

        /// <summary>
        /// 清空检查条件
        /// </summary>
        private void ClearConditions()
        {
            // Both the visible text and the applied condition are emptied, so the reload and later
            // load-more pages send an empty name.
            if (SelectedIndex == 0)
            {
                StoreCardSearchCondition = string.Empty;
                _originalStoreCardSearchCondition = string.Empty;
            }
            else if (SelectedIndex == 1)
            {
                TimeCardSearchCondition = string.Empty;
                _originalTimeCardSearchCondition = string.Empty;
            }
        }

        /// <summary>
        /// 点击查询事件
        /// </summary>
        private void OnSearch()
        {
            if (SelectedIndex == 0)
            {
                // The last-page flag is reset first. Otherwise a tab that had already reached its
                // end would return nothing for the new search.
                _storeCardIsLastPage = false;
                // The trimmed text becomes the condition used by this search and by every later
                // load-more page. Null or whitespace-only text is stored as empty.
                _originalStoreCardSearchCondition = string.IsNullOrWhiteSpace(StoreCardSearchCondition) ? string.Empty : StoreCardSearchCondition.TrimEnd().TrimStart();
            }
            else if (SelectedIndex == 1)
            {
                _timeCardIsLastPage = false;
                _originalTimeCardSearchCondition = string.IsNullOrWhiteSpace(TimeCardSearchCondition) ? string.Empty : TimeCardSearchCondition.TrimEnd().TrimStart();
            }

            SearchDatas();
        }

        /// <summary>
        /// 点击导入事件
        /// </summary>
        private void OnImport()
        {
            ImportWindow window = new ImportWindow();
            window.ShowDialog();
        }

        /// <summary>
        /// 点击查询导入结果事件
        /// </summary>
        private void OnSearchImportResult()
        {

        }

        /// <summary>
        /// 点击添加会员事件
        /// </summary>
        private void OnAddMember()
        {
            if (SelectedIndex == 0)
            {
                // NewInput with a null member opens an empty form. Only a dialog result of true
                // reloads, so cancelling keeps the current rows and search conditions.
                var window = new VipMemberDetailWindow(MemberEditType.NewInput, null);
                bool? result = window.ShowDialog();
                if (result.HasValue && result.Value)
                {
                    ReloadDatas();
                }
            }
            else if (SelectedIndex == 1)
            {
                var window = new TimeCardMemberDetailWindow(MemberEditType.NewInput, null);
                bool? result = window.ShowDialog();
                if (result.HasValue && result.Value)
                {
                    ReloadDatas();
                }
            }
        }

        /// <summary>
        /// 点击查询详情事件
        /// </summary>
        private void OnSearchDetail()
        {
            if (SelectedIndex == 0)
            {
                if (SelectedStoreCardMember != null)
                {
                    // The second argument is true on the store-card tab and false on the time-card
                    // tab. Nothing opens when no row is selected.
                    VipConsumeDetailWindow window = new VipConsumeDetailWindow(SelectedStoreCardMember.Phone, true, SelectedStoreCardMember.VTypeId);
                    window.ShowDialog();
                }
            }
            else if (SelectedIndex == 1)
            {
                if (SelectedTimeCardMember != null)
                {
                    VipConsumeDetailWindow window = new VipConsumeDetailWindow(SelectedTimeCardMember.Phone, false, SelectedTimeCardMember.VTypeId);
                    window.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 点击变更卡类型事件
        /// </summary>
        private void OnUpdateVType()
        {
            // Card-type changes exist only on the store-card tab; on the time-card tab this
            // command does nothing.
            if (SelectedIndex == 0 && SelectedStoreCardMember != null)
            {
                UpdateVTypeWindow window = new UpdateVTypeWindow(SelectedStoreCardMember);
                bool? result = window.ShowDialog();
                if (result.HasValue && result.Value)
                {
                    ReloadDatas();
                }
            }
        }

        /// <summary>
        /// 点击设置事件
        /// </summary>
        private void OnSet()
        {
            if (SelectedIndex == 0)
            {
                if (SelectedStoreCardMember != null)
                {
                    // Only an administrator can open the editor. Anyone else gets a message
                    // dialog, and nothing is changed.
                    if (!StoreInfoSetting.IsAdmin)
                    {
                        new MessageTipWindow("您不是管理员无权修改").ShowDialog();
                    }
                    else
                    {
                        // The Id is captured before the reload so the edited member can be looked
                        // up again by Id afterwards.
                        var selectedId = SelectedStoreCardMember.Id;
                        // OpenType is turned into MemberEditType through its string form.
                        // Enum.Parse accepts a matching name or any numeric string and throws
                        // ArgumentException for other text.
                        var window = new VipMemberDetailWindow((MemberEditType)Enum.Parse(typeof(MemberEditType), SelectedStoreCardMember.OpenType.ToString()), SelectedStoreCardMember);
                        bool? result = window.ShowDialog();
                        if (result.HasValue && result.Value)
                        {
                            ReloadDatas();
                            //设置当前选中的Item
                            SelectedStoreCardMember = StoreCardMembers.FirstOrDefault(m => m.Id == selectedId);
                        }
                    }
                }
            }
            else
            {
                if (SelectedTimeCardMember != null)
                {
                    if (!StoreInfoSetting.IsAdmin)
                    {
                        new MessageTipWindow("您不是管理员无权修改").ShowDialog();
                        return;
                    }
                    var selectedId = SelectedTimeCardMember.Id;
                    var window = new TimeCardMemberDetailWindow((MemberEditType)Enum.Parse(typeof(MemberEditType), SelectedTimeCardMember.OpenType.ToString()), SelectedTimeCardMember);
                    bool? result = window.ShowDialog();
                    if (result.HasValue && result.Value)
                    {
                        ReloadDatas();
                        //设置当前选中的Item
                        SelectedTimeCardMember = TimeCardMembers.FirstOrDefault(m => m.Id == selectedId);
                    }
                }
            }
        }

        /// <summary>
        /// 查询储值卡列表
        /// </summary>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        private ObservableCollection<VipMember> SearchVipDatas(int startIndex = 0)
        {
            var members = new ObservableCollection<VipMember>();
            // Once a page has come back empty, calls return an empty collection without sending a
            // request. This lasts until a tab switch, OnSearch or ReloadDatas resets the flag.
            if (!_storeCardIsLastPage)
            {
                // Filters only by name, using the applied condition rather than the search box's
                // current text; phone and cardNo are always empty. Paging asks for rows from Begin
                // to Over, e.g. startIndex 40 gives Begin 40 and Over 40 + PageAmount.
                var param = new Dictionary<string, string>
                {
                    {"name", _originalStoreCardSearchCondition},
                    {"phone", string.Empty},
                    {"cardNo", string.Empty},
                    {"opt", new SPagingParams
                    {
                        Begin = startIndex,
                        Over = startIndex + GlobalSetting.PageAmount
                    }.SerializerToJson()},
                    {"storeCode", StoreInfoSetting.StoreCode}
                };

                //会员列表
                var apiReqResult = StandApi.SinglePost<SPagingResult>("card.findMemberCardList", param);
                // A missing payload or a non-zero error code returns an empty collection but
                // leaves the last-page flag unchanged, so a later load-more asks again.
                if (apiReqResult.Data != null)
                {
                    if (apiReqResult.Data.ErrCode == 0)
                    {
                        var result = apiReqResult.Data.Data.DeserializeFromJson<List<SCardEntityModel>>();
                        // An empty page is the only end-of-list signal. A short but non-empty page
                        // does not set the flag, so the next load-more still sends one more
                        // request.
                        if (result.Any())
                        {
                            foreach (var item in result)
                            {
                                // Blank card numbers are shown as "-". A Discount of 0 becomes 10
                                // rather than 0, and the money fields are converted with
                                // ToDecimalData.
                                var temp = new VipMember
                                {
                                    Id = item.Id,
                                    Phone = item.Phone,
                                    CusId = item.Cusid,
                                    PresentMoneyId = item.StockId,
                                    Name = item.RealName,
                                    CardNumber = string.IsNullOrWhiteSpace(item.CardNo) ? "-" : item.CardNo,
                                    Sex = item.Sex,
                                    VTypeName = item.CardName,
                                    VTypeId = item.CardTypeId,
                                    Birthday = DateTimeConverer.StringToDateTime(item.Birthday),
                                    Disocunt = item.Discount == 0 ? 10 : item.Discount.ToDecimalData(),
                                    PresentMoney = item.Giftmoney.ToDecimalData(),
                                    Balance = item.Balance.ToDecimalData(),
                                    OpenType = item.Difference
                                };
                                // IsStoreCard is derived from CardFlag after construction. SexDes
                                // is set only for Sex 1 or 2, so any other value leaves it at its
                                // default.
                                temp.IsStoreCard = DomainDataHelper.IsStoreCard(item.CardFlag);
                                //性别
                                if (temp.Sex == 1)
                                {
                                    temp.SexDes = "男";
                                }
                                else if (temp.Sex == 2)
                                {
                                    temp.SexDes = "女";
                                }
                                // Each activity item becomes a project whose Amount and
                                // LoadedAmount both start at QuotaCount. A null Act list adds no
                                // projects.
                                if (item.Act != null)
                                {
                                    foreach (var activity in item.Act)
                                    {
                                        temp.PresentProjects.Add(new TimeCardTypeProject
                                        {
                                            CardItemId = activity.Id,
                                            TypeId = activity.ItemId,
                                            Type = activity.ItemKind,
                                            Name = activity.ItemTitle,
                                            Amount = activity.QuotaCount,
                                            LoadedAmount = activity.QuotaCount,
                                            Price = activity.UnitPrice.ToDecimalData(),
                                            TimeCardPrice = activity.FinalPrice.ToDecimalData()
                                        });
                                    }
                                }
                                members.Add(temp);
                            }
                        }
                        else
                        {
                            _storeCardIsLastPage = true;
                        }
                    }
                }
            }
            return members;
        }

        /// <summary>
        /// 查询次卡列表
        /// </summary>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        private ObservableCollection<TimeCardMember> SearchTimeCardDatas(int startIndex = 0)
        {
            var members = new ObservableCollection<TimeCardMember>();

            // Follows the same paging, name filter and end-of-list rules as SearchVipDatas, but
            // uses the time-card endpoint, its own flag and its own applied condition.
            if (!_timeCardIsLastPage)
            {
                var param = new Dictionary<string, string>
                {
                    {"name", _originalTimeCardSearchCondition},
                    {"phone", string.Empty},
                    {"cardNo", string.Empty},
                    {"opt", new SPagingParams
                    {
                        Begin = startIndex,
                        Over = startIndex + GlobalSetting.PageAmount
                    }.SerializerToJson()},
                    {"storeCode", StoreInfoSetting.StoreCode}
                };

                //会员列表
                var apiReqResult = StandApi.SinglePost<SPagingResult>("card.findCardList", param);
                if (apiReqResult.Data != null)
                {
                    if (apiReqResult.Data.ErrCode == 0)
                    {
                        var result = apiReqResult.Data.Data.DeserializeFromJson<List<SCardEntityModel>>();
                        if (result.Any())
                        {
                            foreach (var item in result)
                            {
                                // Unlike the store-card mapping, Balance is copied without
                                // ToDecimalData, and CreateTime comes from a Unix timestamp. An
                                // ExpiresTime of 0 marks the card as forever, and a negative
                                // ExpiresDay is clamped, e.g. -1 gives 0 effective days.
                                var temp = new TimeCardMember
                                {
                                    Id = item.Id,
                                    CusId = item.Cusid,
                                    Phone = item.Phone,
                                    Name = item.RealName,
                                    CardNumber = string.IsNullOrWhiteSpace(item.CardNo) ? "-" : item.CardNo,
                                    Sex = item.Sex,
                                    VTypeName = item.CardName,
                                    VTypeId = item.CardTypeId,
                                    Birthday = DateTimeConverer.StringToDateTime(item.Birthday),
                                    CreateTime = DateTimeConverer.UnixTimeStampToDateTime(item.CreateTime),
                                    Balance = item.Balance,
                                    OpenType = item.Difference,
                                    IsForever = item.ExpiresTime == 0,
                                    EffectiveDays = item.ExpiresDay >= 0 ? item.ExpiresDay : 0
                                };
                                if (item.Act != null)
                                {
                                    foreach (var activity in item.Act)
                                    {
                                        temp.PresentProjects.Add(new TimeCardTypeProject
                                        {
                                            CardItemId = activity.Id,
                                            TypeId = activity.ItemId,
                                            Type = activity.ItemKind,
                                            Name = activity.ItemTitle,
                                            Amount = activity.QuotaCount,
                                            LoadedAmount = activity.QuotaCount,
                                            Price = activity.UnitPrice.ToDecimalData(),
                                            TimeCardPrice = activity.FinalPrice.ToDecimalData()
                                        });
                                    }
                                }
                                members.Add(temp);
                            }
                        }
                        else
                        {
                            _timeCardIsLastPage = true;
                        }
                    }
                }
            }


            return members;
        }

        /// <summary>
        /// 设置图层显示
        /// </summary>
        private void SetWarnVisibility()
        {
            // Only the active tab's overlay is updated. It shows whenever that tab's collection is
            // empty after the load, whether from no matches or from a request that returned
            // nothing.
            if (SelectedIndex == 0)
            {
                NoSMemeberWarnVisibility = StoreCardMembers.Any() ? Visibility.Collapsed : Visibility.Visible;
            }
            else if (SelectedIndex == 1)
            {
                NoTMemeberWarnVisibility = TimeCardMembers.Any() ? Visibility.Collapsed : Visibility.Visible;
            }
        }
        #endregion
    }
}
