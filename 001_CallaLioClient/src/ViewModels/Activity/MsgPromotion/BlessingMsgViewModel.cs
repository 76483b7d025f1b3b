/*
 * Drives the store's SMS messaging screen: it shows the message balance, sends ad-hoc messages to
 * picked customers, edits the automatic birthday greeting template, and lists send and purchase
 * records. Switching tabs through SelectedIndex starts the load for that tab. Each server call
 * goes through StandApi.SinglePost with the store code, mostly on a background task, and the
 * results are applied on the UI thread through the dispatcher. All of those loads share the one
 * LoadingVisibility flag. Recipient text passes through the SendPhones setter, which removes
 * duplicate numbers and counts them, and OnSendMsg checks that count and the balance before
 * posting.
 */
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Models.Activity.MsgPromotion;
using CallaLio.Client.Models.Activity.VipPromotion;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.Views.Activity.MsgPromotion;
using CallaLio.Client.Views.Activity.VipPromotion;
using CallaLio.Client.Views.Common;
using CallaLio.Service;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using CallaLio.Client.Commons.Utils;
using CallaLio.Service.AutoGen.Obravan;

namespace CallaLio.Client.ViewModels.Activity.MsgPromotion
{
    /// <summary>
    /// Holds picker state in fields (_selectedCustomers, _selectedSex) between dialog openings, so
    /// reopening the customer picker starts from the previous choice.
    /// </summary>
    public class BlessingMsgViewModel : Bases.BindableBase
    {

        #region Property

        private Visibility _loadingVisibility;
        /// <summary>
        /// 加载图像显示性
        /// </summary>
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { this.SetProperty(ref this._loadingVisibility, value); }
        }

        private int _selectedIndex;
        /// <summary>
        /// 选中下标
        /// </summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            // Every assignment triggers a load for that tab, even one that repeats the current
            // index: 0 refreshes the balance with the zero-balance tip, 1 loads the birthday
            // template, 2 reloads send records from the start, and 3 reloads purchase records.
            set
            {
                this.SetProperty(ref this._selectedIndex, value);
                if (value == 0)
                {
                    SearchRemainAmount(true);
                }
                else if (value == 1)
                {
                    LoadBirthdayTempDatas();
                }
                else if (value == 2)
                {
                    SearchUseRecords();
                }
                else if (value == 3)
                {
                    SearchBuyRecords();
                }
            }
        }

        private int _remainMessageCount;
        /// <summary>
        /// 剩余短信条数
        /// </summary>
        public int RemainMessageCount
        {
            get { return _remainMessageCount; }
            set { this.SetProperty(ref this._remainMessageCount, value); }
        }

        private string _msgTemplateContent;
        /// <summary>
        /// 短信模板内容
        /// </summary>
        public string MsgTemplateContent
        {
            get { return _msgTemplateContent; }
            set { this.SetProperty(ref this._msgTemplateContent, value); }

        }

        private Visibility _templateWarnVisibility;
        /// <summary>
        /// 短信模板提示性
        /// </summary>
        public Visibility TemplateWarnVisibility
        {
            get { return _templateWarnVisibility; }
            set { this.SetProperty(ref this._templateWarnVisibility, value); }
        }

        private string _sendPhones;
        /// <summary>
        /// 发送短信接收者的电话号码
        /// </summary>
        public string SendPhones
        {
            get { return _sendPhones; }
            // Normalises recipient text before storing it, so a binding reads back the cleaned
            // list rather than what was typed.
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // Full-width commas and line breaks become plain commas, so "138，139\r\n138"
                    // becomes "138,139,,138"; CR LF yields two commas and thus an empty entry.
                    value = value.Replace('，', ',').Replace('\r', ',').Replace('\n', ',');
                    // GroupBy removes duplicates and keeps first-seen order: the example splits
                    // into "138","139","","138" and groups into "138","139","".
                    var phones = value.Split(',').GroupBy(p => p).ToList();
                    var tmpStr = string.Empty;
                    // Rejoins group keys with commas; an empty key is kept, so the example yields
                    // "138,139," with a trailing comma.
                    for (int i = 0; i < phones.Count(); i++)
                    {
                        if (i < phones.Count - 1)
                        {
                            tmpStr = string.Format("{0}{1},", tmpStr, phones[i].Key);
                        }
                        else
                        {
                            tmpStr = string.Format("{0}{1}", tmpStr, phones[i].Key);
                        }
                    }
                    // Counts only non-blank numbers, so the example gives PhoneCount 2 even though
                    // the stored text has three entries.
                    PhoneCount = phones.Where(g => !string.IsNullOrWhiteSpace(g.Key)).Count();
                    value = tmpStr;
                }
                else
                {
                    // Whitespace-only input skips normalisation and is stored as typed, with a
                    // count of zero.
                    PhoneCount = 0;
                }
                this.SetProperty(ref this._sendPhones, value);
            }
        }

        private int _phoneCount;
        /// <summary>
        /// 接收人数
        /// </summary>
        public int PhoneCount
        {
            get { return _phoneCount; }
            set { this.SetProperty(ref this._phoneCount, value); }
        }

        private Visibility _phoneCountWarnVisibility;
        /// <summary>
        /// 接收人警告性
        /// </summary>
        public Visibility PhoneCountWarnVisibility
        {
            get { return _phoneCountWarnVisibility; }
            set { this.SetProperty(ref this._phoneCountWarnVisibility, value); }
        }

        /// <summary>
        /// Customers picked in the last selection dialog; handed back to SelectSendCustomerWindow
        /// so it can reopen with them, and replaced when that dialog is confirmed.
        /// </summary>
        private ObservableCollection<SendCustomer> _selectedCustomers;

        /// <summary>
        /// Sex filter from the last customer selection: 0 for all, 1 for men, 2 for women; passed
        /// to the picker and updated from its result.
        /// </summary>
        private int _selectedSex;
        /// <summary>
        /// 性别描述
        /// </summary>
        public string SexDes
        {
            get { return _sexDes; }
            set { this.SetProperty(ref this._sexDes, value); }
        }

        private string _vTypeNames;

        /// <summary>
        /// 会员类型名
        /// </summary>
        public string VTypeNames
        {
            get { return _vTypeNames; }
            set { this.SetProperty(ref this._vTypeNames, value); }
        }

        /// <summary>
        /// Birthday template fetched from the server in LoadBirthdayTempDatas; may be null, and its
        /// Id (or 0 when null) goes into the model that OnSaveBirthdayTemplate posts.
        /// </summary>
        private SSmsTemplateModel _currenTemplate;

        private string _sexDes;

        /// <summary>
        /// Character limit for the birthday text, set to 210 in LoadBirthdayTempDatas; RemainCount
        /// is computed from it.
        /// </summary>
        private int _maxLength;

        /// <summary>
        /// 对话结果
        /// </summary>
        private bool? _dialogResult;

        private bool _isEnableChecked;

        /// <summary>
        /// 点击发送模板启用
        /// </summary>
        public bool IsEnableChecked
        {
            get { return _isEnableChecked; }
            set { this.SetProperty(ref this._isEnableChecked, value); }
        }

        private bool _isDisableChecked;

        /// <summary>
        /// 点击发送模板未启用
        /// </summary>
        public bool IsDisabledChecked
        {
            get { return _isDisableChecked; }
            set { this.SetProperty(ref this._isDisableChecked, value); }
        }

        private Visibility _vipTypeTipVisibility;

        /// <summary>
        /// 会员类型提示性
        /// </summary>
        public Visibility VipTypeTipVisibility
        {
            get { return _vipTypeTipVisibility; }
            set { this.SetProperty(ref this._vipTypeTipVisibility, value); }
        }

        private int _writedCount;

        /// <summary>
        /// 已写入字数
        /// </summary>
        public int WritedCount
        {
            get { return _writedCount; }
            set { this.SetProperty(ref this._writedCount, value); }
        }

        private int _remainCount;

        /// <summary>
        /// 剩余可写字数
        /// </summary>
        public int RemainCount
        {
            get { return _remainCount; }
            set { this.SetProperty(ref this._remainCount, value); }
        }

        private string _editedMessageContent;

        /// <summary>
        /// 编辑后的短信内容
        /// </summary>
        public string EditedMessageContent
        {
            get { return _editedMessageContent; }
            set
            {
                // Counters are recalculated on every change. Empty text counts 0 characters and 0
                // messages.
                if (!string.IsNullOrEmpty(value))
                {
                    var tmpCount = value.Length;
                    WritedCount = tmpCount;
                    RemainCount = _maxLength - WritedCount;
                    // Up to 70 characters is one message; past that, each message holds 67: 71
                    // characters gives ceil(1.06) = 2, 134 gives 2, and 135 gives ceil(2.01) = 3.
                    MessageCount = Math.Ceiling(tmpCount > 70 ? (double)tmpCount / 67 : 1d);
                }
                else
                {
                    WritedCount = 0;
                    RemainCount = _maxLength;
                    MessageCount = 0;
                }
                this.SetProperty(ref this._editedMessageContent, value);
            }
        }

        private double _messageCount;

        /// <summary>
        /// 消息条数
        /// </summary>
        public double MessageCount
        {
            get { return _messageCount; }
            set { this.SetProperty(ref this._messageCount, value); }
        }

        private ObservableCollection<SendTime> _sendTimes;

        /// <summary>
        /// 发送时间
        /// </summary>
        public ObservableCollection<SendTime> SendTimes
        {
            get { return _sendTimes; }
            set { this.SetProperty(ref this._sendTimes, value); }
        }

        private ObservableCollection<VipType> _vipTypes;

        /// <summary>
        /// 会员类型集合
        /// </summary>
        public ObservableCollection<VipType> VipTypes
        {
            get { return _vipTypes; }
            set { this.SetProperty(ref this._vipTypes, value); }
        }

        /// <summary>
        /// Send records shown on tab 2; pages are appended by SearchUseRecords and cleared when it
        /// starts again from index 0.
        /// </summary>
        private ObservableCollection<MsgUseRecord> _useRecords;

        /// <summary>
        /// Set once a send-record page comes back empty. After that, SearchUseRecords does nothing
        /// until a reload from index 0.
        /// </summary>
        private bool _isUseLast;

        /// <summary>
        /// Raised on every fresh send-record search so that pages of an earlier search are dropped.
        /// </summary>
        private int _useSearchVersion;

        private Visibility _noUseRecordWarnVisibility;
        /// <summary>
        /// 暂无使用记录性
        /// </summary>
        public Visibility NoUseRecordWarnVisibility
        {
            get { return _noUseRecordWarnVisibility; }
            set { this.SetProperty(ref this._noUseRecordWarnVisibility, value); }
        }
        /// <summary>
        /// 使用记录集
        /// </summary>
        public ObservableCollection<MsgUseRecord> UseRecords
        {
            get { return _useRecords; }
            set { this.SetProperty(ref this._useRecords, value); }
        }

        private Visibility _noBuyRecordWarnVisibility;
        /// <summary>
        /// 暂无充值记录性
        /// </summary>
        public Visibility NoBuyRecordWarnVisibility
        {
            get { return _noBuyRecordWarnVisibility; }
            set { this.SetProperty(ref this._noBuyRecordWarnVisibility, value); }
        }

        private ObservableCollection<MsgBuyRecord> _buyRecords;

        /// <summary>
        /// 充值记录
        /// </summary>
        public ObservableCollection<MsgBuyRecord> BuyRecords
        {
            get { return _buyRecords; }
            set { this.SetProperty(ref this._buyRecords, value); }
        }
        #endregion  

        #region Command
        /// <summary>
        /// 购买短信
        /// </summary>
        public DelegateCommand BuyMessageCommand { get; set; }


        /// <summary>
        /// 保存祝福模板
        /// </summary>
        public DelegateCommand SaveBirthdayTemplateCommand { get; set; }

        /// <summary>
        /// 选择模板命令
        /// </summary>
        public DelegateCommand SelectTemplateCommand { get; set; }

        /// <summary>
        /// 选择手机号
        /// </summary>
        public DelegateCommand SelectPhoneCommand { get; set; }

        /// <summary>
        /// 发送短信
        /// </summary>
        public DelegateCommand SendMsgCommand { get; set; }

        /// <summary>
        /// 加载完成命令
        /// </summary>
        public DelegateCommand LoadedCommand { get; set; }
        #endregion

        #region Query/Do

        /// <summary>
        /// Creates the record collections up front, because SearchUseRecords calls Clear and
        /// AddRange on UseRecords rather than replacing it.
        /// </summary>
        private void LoadProperties()
        {
            _buyRecords = new ObservableCollection<MsgBuyRecord>();
            _useRecords = new ObservableCollection<MsgUseRecord>();
        }     

        /// <summary>
        /// 构造方法
        /// </summary>
        public BlessingMsgViewModel()
        {
            // Both send warnings start collapsed and appear only after OnSendMsg finds a missing
            // template or zero recipients.
            _selectedCustomers = new ObservableCollection<SendCustomer>();
            _phoneCountWarnVisibility = Visibility.Collapsed;
            _templateWarnVisibility = Visibility.Collapsed;
            BuyMessageCommand = new DelegateCommand(OnBuyMessage);
            SaveBirthdayTemplateCommand = new DelegateCommand(OnSaveBirthdayTemplate);
            SelectTemplateCommand = new DelegateCommand(OnSelectTemplate);
            SelectPhoneCommand = new DelegateCommand(OnSelectPhone);
            SendMsgCommand = new DelegateCommand(OnSendMsg);
            LoadedCommand = new DelegateCommand(OnLoaded);
            LoadProperties();
        }

        /// <summary>
        /// Runs when the view is loaded, so opening the screen may show the zero-balance tip.
        /// </summary>
        private void OnLoaded()
        {
            SearchRemainAmount(true);
        }

        /// <summary>
        /// Only a confirmed purchase dialog refreshes the data; cancelling leaves the purchase list
        /// and balance as they were.
        /// </summary>
        private void OnBuyMessage()
        {
            var packageWin = new MsgPackageWindow();
            var dialogResult = packageWin.ShowDialog();
            if (dialogResult.HasValue && dialogResult.Value)
            {
                //搜索充值记录
                SearchBuyRecords();
                // Passes false so that a purchase which still leaves a zero balance does not open
                // the tip again.
                SearchRemainAmount(false);
            }
        }



        /// <summary>
        /// Fetches the remaining message count on a worker thread; isShowTip decides whether a zero
        /// balance prompts the user to buy.
        /// </summary>
        private void SearchRemainAmount(bool isShowTip)
        {
            LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(() =>
            {
                var opt = new Dictionary<string, string>();
                opt.Add("storeCode", StoreInfoSetting.StoreCode);
                // Blocking server call, kept off the UI thread by the surrounding task.
                var total = StandApi.SinglePost<int>("sms.findCount", opt);

                // Property changes and dialogs must run on the UI thread, so the result is applied
                // through the dispatcher.
                Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                {

                    // A null response leaves the last known balance in place instead of resetting
                    // it.
                    if (total != null)
                    {
                        RemainMessageCount = total.Data;
                    }

                    LoadingVisibility = System.Windows.Visibility.Collapsed;

                    if (isShowTip)
                    {
                        // The tip appears only when the balance is 0, the store setting
                        // MsgAmountNoTip is off, and StoreState is not 0.
                        if (RemainMessageCount == 0 && !StoreInfoSetting.MsgAmountNoTip && StoreInfoSetting.StoreState != 0)
                        {
                            var buyMsgTipWindow = new BuyMsgTipWindow();
                            var dialogResult = buyMsgTipWindow.ShowDialog();
                            if (dialogResult.HasValue && dialogResult.Value)
                            {
                                // Accepting the tip goes straight to the purchase flow, which
                                // refreshes with the tip turned off, so the prompt cannot repeat
                                // in a loop.
                                OnBuyMessage();
                            }
                        }
                    }
                }));
            });
        }



        /// <summary>
        /// 选择模板
        /// </summary>
        private void OnSelectTemplate()
        {
            // Copies only the chosen template's content into the send box; a cancelled dialog or
            // no selection leaves the current text.
            var selectMsgTemplateWin = new SelectMsgTemplateWindow();
            var dialogResult = selectMsgTemplateWin.ShowDialog();
            if (dialogResult.HasValue && dialogResult.Value)
            {
                var vm = selectMsgTemplateWin.DataContext as SelectMsgTemplateViewModel;
                if (vm != null)
                {
                    if (vm.SelectedMsgTemplate != null)
                    {
                        MsgTemplateContent = vm.SelectedMsgTemplate.Content;
                    }
                }
            }
        }


        /// <summary>
        /// 选择手机号
        /// </summary>
        private void OnSelectPhone()
        {
            // The picker gets the previous customers and sex filter so it can reopen with the last
            // selection.
            var selectSendCustomerWin = new SelectSendCustomerWindow(_selectedCustomers, _selectedSex);
            var dialogResult = selectSendCustomerWin.ShowDialog();
            if (dialogResult.HasValue && dialogResult.Value)
            {
                // Summary fields are cleared only on confirm; cancelling keeps the earlier
                // recipients.
                SexDes = string.Empty;
                VTypeNames = string.Empty;
                SendPhones = string.Empty;
                _selectedCustomers.Clear();
                var vm = selectSendCustomerWin.DataContext as Activity.VipPromotion.SelectSendCustomerViewModel;
                if (vm != null)
                {
                    VTypeNames = string.Empty;
                    var phonesTmp = string.Empty;
                    // Replaces the stored list with the picker's collection; it is then handed
                    // back on the next opening.
                    _selectedCustomers = vm.SelectedCustomers;
                    for (int i = 0; i < _selectedCustomers.Count; i++)
                    {
                        if (i < _selectedCustomers.Count - 1)
                        {
                            // Joins member-type names and phone strings with full-width commas,
                            // which the SendPhones setter then turns into plain commas and
                            // deduplicates.
                            VTypeNames = string.Format("{0}{1}，", VTypeNames, _selectedCustomers[i].VTypeName);
                            phonesTmp = string.Format("{0}{1}，", phonesTmp, _selectedCustomers[i].Phones);
                        }
                        else
                        {
                            VTypeNames = string.Format("{0}{1}", VTypeNames, _selectedCustomers[i].VTypeName);
                            phonesTmp = string.Format("{0}{1}", phonesTmp, _selectedCustomers[i].Phones);
                        }
                    }
                    // Going through the setter recomputes PhoneCount from the joined numbers.
                    SendPhones = phonesTmp;

                    // The picker's checks are tested in the order men, all, women; if none is set,
                    // _selectedSex keeps its old value and SexDes stays empty.
                    if (vm.IsManChecked)
                    {
                        _selectedSex = 1;
                        SexDes = "男";
                    }
                    else if (vm.IsSexChecked)
                    {
                        _selectedSex = 0;
                        SexDes = "全部";
                    }
                    else if (vm.IsWomanChecked)
                    {
                        _selectedSex = 2;
                        SexDes = "女";
                    }
                }
            }
        }

        /// <summary>
        /// Validates in order (content present, at least one recipient, enough balance) and shows
        /// only the first problem found before posting the send request.
        /// </summary>
        private void OnSendMsg()
        {
            // Both warnings are reset first, so a warning from an earlier attempt does not stay on
            // screen after the input is corrected.
            PhoneCountWarnVisibility = Visibility.Collapsed;
            TemplateWarnVisibility = Visibility.Collapsed;
            if (string.IsNullOrWhiteSpace(MsgTemplateContent))
            {
                TemplateWarnVisibility = Visibility.Visible;
            }
            else if (PhoneCount == 0)
            {
                PhoneCountWarnVisibility = Visibility.Visible;
            }
                //短信余量不足,充值
            else if (RemainMessageCount < MessageHelper.GetMsgCount(MsgTemplateContent) * PhoneCount)
            {
                // Reached when the balance is below messages per text times recipients; for
                // example, a 2-message text to 50 numbers needs 100 and fails with 99 left.
                new CountdownWindow("提示", "发送失败", "剩余短信不足，请先购买").ShowDialog();
            }
            else
            {
                var opt = new Dictionary<string, string>();
                opt.Add("storeCode", StoreInfoSetting.StoreCode);
                opt.Add("content", MsgTemplateContent);
                opt.Add("sendObject", SendPhones);
                // The SMS type code is sent as text, because every request value is a string.
                opt.Add("smsType", 24.ToString());
                // A missing response, missing result data or a nonzero ErrCode counts as a failed
                // send and keeps the form; otherwise the actual outcome appears in the send
                // records.
                var response = StandApi.SinglePost<CallaLio.Service.AutoGen.Prod.Result>("sms.smsSending", opt);
                if (response == null || response.Data == null || response.Data.ErrCode != 0)
                {
                    new CountdownWindow("提示", "发送失败", "请稍后重试").ShowDialog();
                    return;
                }
                new CountdownWindow("提示", "短信开始发送", "详细情况至“使用记录”查看").ShowDialog();
                // Clearing the content and recipients after a successful send also resets
                // PhoneCount to 0 through the setter; the balance is then reloaded without the
                // tip.
                MsgTemplateContent = string.Empty;
                SendPhones = string.Empty;
                SearchRemainAmount(false);
            }

        }

        /// <summary>
        /// Prepares the birthday tab by showing a default greeting at once, then replaces it with
        /// the saved template when the server returns one.
        /// </summary>
        private void LoadBirthdayTempDatas()
        {
            LoadingVisibility = Visibility.Visible;
            VipTypeTipVisibility = Visibility.Collapsed;
            IsEnableChecked = true;
            // Must be set before EditedMessageContent below, because that setter computes
            // RemainCount from _maxLength.
            _maxLength = 210;
            // Default greeting with the store name; it stays in place if no template or no saved
            // content comes back.
            EditedMessageContent = string.Format("***会员，在您生日来临之际，“{0}”祝您生日快乐！", StoreInfoSetting.StoreName);
            Task.Factory.StartNew(() =>
            {
                // Server call on the worker thread; a null result leaves the defaults in place.
                _currenTemplate = SearchTemplate();
                Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                {
                    // Builds a fresh member-type list on each load, so check marks from an earlier
                    // visit are dropped.
                    VipTypes = DomainDataHelper.GetVipTypes(ECardKind.VipCard);
                    // Adds an extra entry with Id 0 so that it can be checked and saved like the
                    // other member types.
                    VipTypes.Add(new VipType() { Id = 0, Name = "次卡会员" });
                    // SendTimes must exist before LoadTemplate, which marks the template's saved
                    // send time in it.
                    InitSendTimes();
                    if (_currenTemplate != null)
                    {
                        LoadTemplate(_currenTemplate);

                    }
                    // Selects the first option (Type 0) when the template had no matching send
                    // time, because saving reads the selected entry.
                    if (SendTimes.All(t => !t.IsSelected))
                    {
                        SendTimes.First().IsSelected = true;
                    }

                    // Recomputes the counters with the same 70/67 rule as the EditedMessageContent
                    // setter, from whichever text ended up in the box.
                    WritedCount = EditedMessageContent.Length;
                    RemainCount = _maxLength - WritedCount;
                    MessageCount = Math.Ceiling(WritedCount > 70 ? (double)WritedCount / 67 : 1d);
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        /// <summary>
        /// Each option's Type is the number of days before the birthday, and it is matched against
        /// Sending_time when a template is loaded or saved.
        /// </summary>
        private void InitSendTimes()
        {
            SendTimes = new ObservableCollection<SendTime>();
            SendTimes.Add(new SendTime() { Description = "生日当天", Type = 0 });
            SendTimes.Add(new SendTime() { Description = "提前1天", Type = 1 });
            SendTimes.Add(new SendTime() { Description = "提前3天", Type = 3 });
            SendTimes.Add(new SendTime() { Description = "提前7天", Type = 7 });
        }

        /// <summary>
        /// Applies a saved template to the form: a State of 0 or 1 sets the matching radio flag,
        /// ids in Sending_object check member types, and Sending_time selects a send time.
        /// </summary>
        private void LoadTemplate(SSmsTemplateModel template)
        {
            if (template.State == 0)
            {
                IsDisabledChecked = true;
            }
            else if (template.State == 1)
            {
                IsEnableChecked = true;
            }
            // Sending_object holds comma-separated type ids such as "3,0", matched by comparing
            // each id with Id as a string; unknown ids are ignored.
            if (!string.IsNullOrWhiteSpace(template.Sending_object))
            {
                var sendObjs = template.Sending_object.Split(',');
                foreach (var id in sendObjs)
                {
                    var vipType = VipTypes.FirstOrDefault(t => t.Id.ToString() == id);
                    if (vipType != null)
                    {
                        vipType.IsChecked = true;
                    }
                }
            }
            // A Sending_time with no matching Type leaves no option selected, and the caller then
            // falls back to the first.
            var st = SendTimes.FirstOrDefault(t => t.Type == template.Sending_time);
            if (st != null)
            {
                st.IsSelected = true;
            }
            // Blank saved content keeps the default greeting that was already set.
            if (!string.IsNullOrWhiteSpace(template.Sending_content))
            {
                EditedMessageContent = template.Sending_content;
            }
        }

        /// <summary>
        /// Called from a worker thread; returns the response's Data, which may be null when the
        /// store has no template.
        /// </summary>
        private SSmsTemplateModel SearchTemplate()
        {
            var dic = new Dictionary<string, string>();
            dic.Add("storeCode", StoreInfoSetting.StoreCode);
            return StandApi.SinglePost<SSmsTemplateModel>("sms.findTemplate", dic).Data;
        }


        /// <summary>
        /// Saves the birthday template once at least one member type is checked, turning the
        /// checked types into comma-separated id and name lists.
        /// </summary>
        private void OnSaveBirthdayTemplate()
        {
            VipTypeTipVisibility = Visibility.Collapsed;
            // With no member type checked, only the hint is shown and nothing is posted.
            if (VipTypes.All(t => !t.IsChecked))
            {
                VipTypeTipVisibility = Visibility.Visible;
            }
            else
            {
                // The Id is 0 when no template was loaded; the send time comes from the selected
                // option, which LoadBirthdayTempDatas makes sure exists.
                var model = new SSmsTemplateModel
                {
                    Id = _currenTemplate == null ? 0 : _currenTemplate.Id,
                    ShopCode = StoreInfoSetting.StoreCode,
                    State = IsEnableChecked ? 1 : 0,
                    Sending_content = EditedMessageContent,
                    Sending_time = SendTimes.FirstOrDefault(t => t.IsSelected).Type,
                };
                string objs = string.Empty;
                string objNames = string.Empty;
                foreach (var c in VipTypes)
                {
                    if (c.IsChecked)
                    {
                        // Each checked type adds "id," and "name,"; checking Id 3 and Id 0 gives
                        // "3,0," before trimming.
                        objs = string.Format("{0}{1},", objs, c.Id);
                        objNames = string.Format("{0}{1},", objNames, c.Name);
                    }
                }
                // Removes the trailing comma, so "3,0," becomes "3,0", the format LoadTemplate
                // splits on.
                if (!string.IsNullOrWhiteSpace(objs))
                {
                    objs = objs.Substring(0, objs.Length - 1);
                }
                if (!string.IsNullOrWhiteSpace(objNames))
                {
                    objNames = objNames.Substring(0, objNames.Length - 1);
                }
                model.Sending_object = objs;
                model.ObjectName = objNames;
                var dic = new Dictionary<string, string>();
                // The whole model is sent as one JSON string under the "model" key.
                dic.Add("model", JsonSerializerHelper.SerializerToJson(model));
                var result = StandApi.SinglePost<CallaLio.Service.AutoGen.Prod.Result>("sms.saveTemplate", dic);
                // Success needs result data with ErrCode 0; any other answer shows the failure
                // tip.
                if (result.Data != null && result.Data.ErrCode == 0)
                {
                    new Controls.Windows.MessageTipWindow("保存成功").ShowDialog();
                }
                else
                {
                    new Controls.Windows.MessageTipWindow("保存失败").ShowDialog();
                }
            }
        }

        /// <summary>
        /// Loads one page of send records starting at startIndex; 0 starts a new search, and a
        /// larger value appends the next page unless an empty page has already marked the end.
        /// </summary>
        public void SearchUseRecords(int startIndex = 0)
        {
            // Starting from 0 clears the end marker, so a reload always fetches again.
            if (startIndex == 0)
            {
                _isUseLast = false;
            }
            if (!_isUseLast)
            {
                LoadingVisibility = Visibility.Collapsed;
                if (startIndex == 0)
                {
                    UseRecords.Clear();
                    // Raising the version makes pages from an earlier search, still in flight, be
                    // dropped when they arrive.
                    _useSearchVersion++;
                }
                // Captured before the task starts, so the callback can tell whether a newer search
                // began meanwhile.
                var version = _useSearchVersion;
                Task.Factory.StartNew(() =>
                {
                    var reachedEnd = false;
                    var opt = new Dictionary<string, string>();
                    opt.Add("storeCode", StoreInfoSetting.StoreCode);
                    // Requests the range Begin to Over, GlobalSetting.PageAmount records long; for
                    // example, startIndex 20 asks for 20 to 20 + PageAmount.
                    opt.Add("opt", JsonSerializerHelper.SerializerToJson(new CallaLio.Service.AutoGen.Prod.SPagingParams()
                    {
                        Begin = startIndex,
                        Over = startIndex + GlobalSetting.PageAmount
                    }));
                    var useRecords = new ObservableCollection<MsgUseRecord>();
                    var tmpDatas = StandApi.SinglePost<CallaLio.Service.AutoGen.Prod.SPagingResult>("sms.findRecord", opt);
                    // A failed response adds nothing and does not mark the end, so a later call
                    // can request the same page again.
                    if (tmpDatas.Data != null && tmpDatas.Data.ErrCode == 0)
                    {
                        var tmpData = JsonSerializerHelper.DeserializeFromJson<List<SSmsRecord>>(tmpDatas.Data.Data);
                        if (tmpData.Any())
                        {
                            for (int i = 0; i < tmpData.Count; i++)
                            {
                                // OrderNumber continues across pages: with startIndex 20, the
                                // first record is numbered 21.
                                useRecords.Add(new MsgUseRecord
                                {
                                    OrderNumber = startIndex + i + 1,
                                    SendDate =
                                        DateTimeConverer.DateTimeToLongString(
                                            DateTimeConverer.UnixTimeStampToDateTime(tmpData[i].SendingTime)),
                                    SendTarget = tmpData[i].SendingObject,
                                    SuccessAmount = tmpData[i].Success,
                                    FailAmount = tmpData[i].FailCount,
                                    Content = tmpData[i].Content

                                });
                            }
                        }
                        else
                        {
                            // Only an empty successful page marks the end; a short page does not.
                            reachedEnd = true;
                        }
                    }
                    Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                        {
                            // Results from an earlier search are discarded here, before touching
                            // the shared collection or the end marker.
                            if (version != _useSearchVersion)
                            {
                                return;
                            }
                            if (reachedEnd)
                            {
                                _isUseLast = true;
                            }
                            // Appends rather than replaces, so the list grows page by page until
                            // startIndex 0 clears it.
                            UseRecords.AddRange(useRecords);
                            // The empty hint reflects the whole list, not just this page, so a
                            // later empty page does not hide records already shown.
                            NoUseRecordWarnVisibility = UseRecords.Any() ? Visibility.Collapsed : Visibility.Visible;
                            LoadingVisibility = System.Windows.Visibility.Collapsed;
                        }));
                });
            }
        }

        /// <summary>
        /// 搜索充值记录
        /// </summary>
        private void SearchBuyRecords()
        {
            // The new collection is filled on the worker thread and only attached to the bound
            // property afterwards on the UI thread.
            ObservableCollection<MsgBuyRecord> buyRecords = new ObservableCollection<MsgBuyRecord>();
            LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(() =>
            {
                var opt = new Dictionary<string, string>();
                opt.Add("storeCode", StoreInfoSetting.StoreCode);
                // Page 1 with a page size of Int32.MaxValue asks for all purchase records in a
                // single request.
                opt.Add("pageNum", 1.ToString());
                opt.Add("pageSize", Int32.MaxValue.ToString());
                var buyRecord = CallaLio.Service.StandApi.SinglePost<List<CallaLio.Service.AutoGen.Obravan.SSmsBuyModel>>("sms.findBuy", opt);
                // A null result leaves the new list empty, which shows the no-records hint.
                if (buyRecord.Data != null)
                {
                    foreach (var br in buyRecord.Data)
                    {
                        buyRecords.Add(new MsgBuyRecord()
                        {
                            BuyDate = br.CreateTime,
                            BuyAmount = br.Count,
                            RemainAmount = br.Surpluscount,
                            PayType = br.Payment,
                            UserName = br.Opname
                        });
                    }
                }
                Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                {

                    // Replaces the whole collection instead of appending, so every search shows a
                    // fresh list.
                    BuyRecords = buyRecords;
                    NoBuyRecordWarnVisibility = BuyRecords.Any() ? Visibility.Collapsed : Visibility.Visible;
                    LoadingVisibility = System.Windows.Visibility.Collapsed;
                }));
            });
        }


        #endregion

    }
}
