/*
 * Shows the detail of one store order and offers cancel, edit and member-pay actions. The
 * constructor loads the order's items and totals from order.getStoreOrder, then picks the header
 * text, colour and buttons from OrderState and OrderSource. Typing a search condition runs a paged
 * member-card search on a background task. Results are applied on the UI thread, a version counter
 * drops replies from a superseded search, and scrolling appends further pages. Edit and member pay
 * both close this dialog with false and hand the items, order number, remarks and any selected
 * member's phone to the cashier page; a successful cancel closes it with true.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons;
using CallaLio.Client.Commons.Settings;
using System.Windows.Threading;
using System.Threading.Tasks;
using CallaLio.Client.Commons.Utils.Serializer;
using Microsoft.Win32;
using ThoughtWorks.QRCode.Codec;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Common;
using CallaLio.Client.Models.Cashier;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.Models.Order;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.ViewModels.Cashier;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using CallaLio.Client.Views.Cashier;
using CallaLio.Client.Views.Common;
using CallaLio.Client.Views.MainWindow;
using CallaLio.Client.ViewModels.MainWindow;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using SPagingParams = CallaLio.Service.AutoGen.Prod.SPagingParams;
using SPagingResult = CallaLio.Service.AutoGen.Prod.SPagingResult;
using CallaLio.Client.Models.VipManager;

namespace CallaLio.Client.ViewModels.Order
{
    public class TouristOrderDetailViewModel:BindableBase
    {
        #region 属性

        private Visibility _loadingVisibility;
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        /// <summary>
        /// 弹窗关闭时结果
        /// true——保存返回重新加载数据
        /// false——关闭弹窗
        /// </summary>
        private bool? _dialogResult;
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                SetProperty(ref _dialogResult, value);
            }
        }

        /// <summary>
        /// These plain properties raise no change notification; this class sets them only while the
        /// constructor runs, before the view reads them.
        /// </summary>
        public StoreOrder StoreOrder { get; set; }
        public decimal SumPrice { get; set; }
        public decimal SumDiscount { get; set; }
        public decimal SumCost { get; set; }
        public string PayType { get; set; }

        public ObservableCollection<OrderProject> OrderProjects { get; set; }
        public string HeadTitle { get; set; }
        public string HeadForeground { get; set; }

        private string _searchCondition;
        public string SearchCondition
        {
            get { return _searchCondition; }
            set
            {
                SetProperty(ref _searchCondition, value);
                // Every edit starts over: the list is replaced and the last-page flag cleared, so
                // scrolling may page again. Clearing the text only closes the popup; any other
                // text searches from index 0, which bumps the search version.
                VipMembers = new ObservableCollection<VipMember>();
                _isVMemberLast = false;
                if (string.IsNullOrWhiteSpace(value))
                {
                    IsVmPopOpened = false;
                }
                else
                {
                    SearchVMembers(0);
                }
            }
        }

        public Visibility VipPayVisibility { get; set; }
        public Visibility UnpaiedVisibility { get; set; }
        public Visibility ConfirmBtnVisibility { get; set; }
        /// <summary>
        /// EditBtnVisibility is never set in the constructor, so it keeps the enum default Visible
        /// unless InitProperties hides it.
        /// </summary>
        public Visibility EditBtnVisibility { get; set; }

        private bool _isVmPopOpened;
        public bool IsVmPopOpened
        {
            get { return _isVmPopOpened; }
            set { SetProperty(ref _isVmPopOpened, value); }
        }
        private ObservableCollection<VipMember> _vipMembers;
        public ObservableCollection<VipMember> VipMembers
        {
            get { return _vipMembers; }
            set { SetProperty(ref _vipMembers, value); }
        }

        private VipMember _selectedMember;
        public VipMember SelectedMember
        {
            get
            {
                return _selectedMember;
            }
            set
            {
                SetProperty(ref _selectedMember, value);
            }
        }

        #endregion

        #region Command

        public DelegateCommand VipPayCommand { get; set; }
        public DelegateCommand CancelOrderCommand { get; set; }
        public DelegateCommand EditOrderCommand { get; set; }
        public DelegateCommand VMemberScrollChangedCommand { get; set; }
        #endregion

        /// <summary>
        /// Visibilities are set before InitProperties so that its state checks can override them.
        /// </summary>
        public TouristOrderDetailViewModel(StoreOrder storeOrder)
        {
            StoreOrder = storeOrder;
            UnpaiedVisibility = Visibility.Collapsed;
            VipPayVisibility = Visibility.Collapsed;
            ConfirmBtnVisibility = Visibility.Visible;
            LoadingVisibility = Visibility.Collapsed;
            InitProperties();
            InitCommands();
        }

        private void InitProperties()
        {
            OrderProjects = new ObservableCollection<OrderProject>();

            // A null order leaves an empty item list, zero totals and no header text.
            if (StoreOrder != null)
            {
                SearchOrderDetails();
                // State 1 is the only state with actions: it shows the unpaid panel and hides
                // confirm. Source 1 also hides edit, and source 2 also shows member pay. States 11
                // and 7 only set header text and colour; any other state leaves HeadTitle null.
                if (StoreOrder.OrderState == 1)
                {
                    UnpaiedVisibility = Visibility.Visible;
                    HeadTitle = "待收款";
                    HeadForeground = "#FF6666";
                    ConfirmBtnVisibility = Visibility.Collapsed;
                    if (StoreOrder.OrderSource == 1)
                    {
                        EditBtnVisibility = Visibility.Collapsed;
                    }
                    else if (StoreOrder.OrderSource == 2)
                    {
                        VipPayVisibility = Visibility.Visible;
                    }
                }
                else if (StoreOrder.OrderState == 11)
                {
                    HeadTitle = "已取消";
                    HeadForeground = "#999999";
                }
                else if (StoreOrder.OrderState == 7)
                {
                    HeadTitle = "已收款";
                    HeadForeground = "#2C353A";
                }
            }
        }

        /// <summary>
        /// Runs synchronously from the constructor. When Data is missing or ErrCode is non-zero it
        /// adds nothing, so the dialog shows an empty list and zero totals.
        /// </summary>
        private void SearchOrderDetails()
        {
            // mzl后台方法
            Dictionary<string, string> parameters = new Dictionary<string, string>()
            {
                {"storeCode", StoreInfoSetting.StoreCode},
                {"orderNo",StoreOrder.OrderNumber},
            };
            var response = StandApi.SinglePost<SComplexStoreOrder>("order.getStoreOrder", parameters);
            if (response.Data != null && response.Data.ErrCode == 0)
            {
                List<SOrderItem> orderItems = response.Data.Items;
                SStoreOrder storeOrder = response.Data.Extend;
                foreach (var item in orderItems)
                {
                    OrderProject project = new OrderProject()
                    {
                        Name = item.ItemName,
                        DiscountMoney = Math.Abs(DbDecimalConverter.ToDecimalData(item.AdjustAmount)),
                        Price = DbDecimalConverter.ToDecimalData(item.UnitPrice),
                        VipPrice = DbDecimalConverter.ToDecimalData(item.UnitPrice),
                        Amount = item.Quantity,
                        ItemType = item.ItemKind,
                        ItemId = item.ItemId,
                    };

                    // Example: Amount 2 at 30.00 with an adjustment of -5 gives SumPrice 60.00 and
                    // ActualSumCost 55.00. With -70 the difference is -10.00, and ActualSumCost is
                    // clamped to 0.
                    project.SumPrice = Math.Round(project.Amount * project.VipPrice, 2);
                    project.ActualSumCost = Math.Round(project.SumPrice - project.DiscountMoney, 2) > 0M ? Math.Round(project.SumPrice - project.DiscountMoney, 2) : 0M;
                    OrderProjects.Add(project);
                    if (item.Awards != null)
                    {
                        // 提成人
                        var employees = DomainDataHelper.GetEmployees(true);
                        foreach (var emp in item.Awards)
                        {
                            var employee = employees.FirstOrDefault(e => e.Id == emp.OperatorId);
                            project.CommissionEmps.Add(new CommissionEmp()
                            {
                                Name = emp.OperatorName,
                                Id = emp.OperatorId,
                                Commission = DbDecimalConverter.ToDecimalData(emp.AwardValue),
                                PositionId = employee == null ? 0 : employee.PostId,
                            });
                        }
                        // Built after all commissions are added, so the description covers every
                        // one of them.
                        project.EmpCmsDes = project.CombineCmsDes();
                    }
                }

                if (storeOrder != null)
                {
                    StoreOrder.Remarks = storeOrder.Remark;
                    SumPrice = DbDecimalConverter.ToDecimalData(storeOrder.TotalAmount);
                    SumCost = DbDecimalConverter.ToDecimalData(storeOrder.FinalFee);
                    // Header totals come from the order, not from the items: TotalAmount 120.00
                    // and FinalFee 100.00 give SumDiscount 20.00.
                    SumDiscount = Math.Round(SumPrice - SumCost, 2);
                }

                // PayType stays null when Extra or its PayFlagText key is absent.
                if (response.Data.Extra != null)
                {
                    if (response.Data.Extra.ContainsKey("PayFlagText"))
                    {
                        PayType = response.Data.Extra["PayFlagText"];
                    }
                }
            }
        }
        private void InitCommands()
        {
            VipPayCommand = new DelegateCommand(OnVipPay);
            CancelOrderCommand = new DelegateCommand(OnCancelOrder);
            EditOrderCommand = new DelegateCommand(OnEditOrder);
            VMemberScrollChangedCommand = new DelegateCommand(OnVMemberScrollChanged);
        }

        private void OnVMemberScrollChanged()
        {
            // Loads the next page only when a condition is set, no empty page has come back, and
            // no load is running; LoadingVisibility serves as the busy flag. The next page begins
            // at the current count.
            if (string.IsNullOrWhiteSpace(SearchCondition) || _isVMemberLast || LoadingVisibility == Visibility.Visible)
                return;
            SearchVMembers(VipMembers.Count);
        }

        private void SearchVMembers(int startIndex)
        {
            LoadingVisibility = Visibility.Visible;
            if (startIndex == 0)
            {
                // Only a fresh search from index 0 gets a new version; paging keeps the current
                // version, so its reply is still accepted.
                _vMemberSearchVersion++;
            }
            var version = _vMemberSearchVersion;
            // The requested window ends at the current count plus the page size. With 20 members
            // loaded and a PageAmount of 20, Begin is 20 and Over is 40. VipMembers and
            // SearchCondition are read on the background thread when the task runs.
            Task.Factory.StartNew(() =>
            {
                // 会员卡（会籍卡）的列表查询
                Dictionary<string, string> parameters = new Dictionary<string, string>()
                {
                    {"name", SearchCondition},
                    {"phone", String.Empty},
                    {"cardNo", String.Empty},
                    {"opt", JsonSerializerHelper.SerializerToJson(new SPagingParams()
                    {
                        Begin = startIndex,
                        Over = VipMembers.Count + GlobalSetting.PageAmount,
                    })},
                    {"storeCode", StoreInfoSetting.StoreCode},
                };
                var result = StandApi.SinglePost<SPagingResult>("card.findMemberCardList", parameters);
                // The reply is applied through the dispatcher because VipMembers and the popup
                // flags are bound to the view.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // A reply whose version was overtaken by a newer fresh search is discarded,
                    // and hiding the loading indicator is left to the newer search's reply.
                    if (version != _vMemberSearchVersion)
                    {
                        return;
                    }
                    if (startIndex == 0)
                    {
                        // A fresh search clears the list before adding, so its results never mix
                        // with those of an earlier search.
                        VipMembers.Clear();
                    }
                    ObservableCollection<VipMember> searchMember = new ObservableCollection<VipMember>();
                    if (result != null && result.Data != null && result.Data.ErrCode == 0)
                    {
                        var cards = JsonSerializerHelper.DeserializeFromJson<List<SCardEntityModel>>(result.Data.Data);
                        foreach (var card in cards)
                        {
                            searchMember.Add(new VipMember()
                            {
                                Phone = card.Phone,
                                Name = card.RealName,
                            });
                        }

                        // An empty page marks the end, so scrolling stops requesting. A failed
                        // call sets no flag, yet the popup still opens and loading is hidden.
                        if (searchMember.Any())
                        {
                            VipMembers.AddRange(searchMember);
                        }
                        else
                        {
                            _isVMemberLast = true;
                        }
                    }
                    IsVmPopOpened = true;
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }
        /// <summary>
        /// Set once a page comes back empty; reset by each change of SearchCondition.
        /// </summary>
        private bool _isVMemberLast;
        /// <summary>
        /// Raised on every fresh member search so that a reply of an earlier search is dropped.
        /// </summary>
        private int _vMemberSearchVersion;

        private void OnVipPay()
        {
            // Does nothing until a member is picked in the popup.
            if (SelectedMember != null)
            {
                // False closes the dialog without asking the caller to reload, and the cashier
                // page then receives the order as a member order.
                DialogResult = false;
                IsVmPopOpened = false;
                GoCashierPage(true);
            }
        }

        private void OnCancelOrder()
        {
            // After confirmation, cancels with a fixed reason. Only a zero ErrCode closes the
            // dialog with true; any other outcome leaves it open without a message.
            var dialogResult = new ConfirmTipWindow("确认取消该订单", true, 360, 150).ShowDialog();
            if (dialogResult.HasValue && dialogResult.Value)
            {
                // 取消订单
                Dictionary<string, string> parameters = new Dictionary<string, string>()
                {
                    {"storeCode", StoreInfoSetting.StoreCode},
                    {"orderNo", StoreOrder.OrderNumber},
                    {"reason", "收银员取消"},
                };
                var response = StandApi.SinglePost<SComplexStoreOrder>("order.cancelStoreOrder", parameters);
                if (response.Data != null && response.Data.ErrCode == 0)
                {
                    DialogResult = true;
                }
            }
        }

        private void OnEditOrder()
        {
            // Opens the cashier page as a non-member order; a member chosen earlier in the popup
            // still passes its phone.
            IsVmPopOpened = false;
            DialogResult = false;
            GoCashierPage(false);
        }

        /// <summary>
        /// 跳转点单页
        /// </summary>
        /// <param name="isVip">是否为会员</param>
        private void GoCashierPage(bool isVip)
        {
            // Each cast is checked, and any mismatch ends the method with no navigation and no
            // load. SetMeunContent must run first so that MeunContent holds the CashierControl
            // whose view model receives the order.
            var mainWindow = Application.Current.MainWindow as CallaLio.Client.Views.MainWindow.MainWindow;
            if (mainWindow != null)
            {
                var model = mainWindow.DataContext as MainWindowViewModel;
                if (model != null)
                {
                    model.SetMeunContent("20000");
                    if (model.MeunContent is CashierControl)
                    {
                        var cashierViewModel = model.MeunContent.DataContext as CashierViewModel;
                        if (cashierViewModel != null)
                        {
                            // Passes the item collection, the order number, the member flag, the
                            // selected member's phone or an empty string, and the remarks loaded
                            // in SearchOrderDetails.
                            cashierViewModel.LoadHangOrder(OrderProjects, StoreOrder.OrderNumber, isVip, SelectedMember == null ? String.Empty : SelectedMember.Phone, StoreOrder.Remarks, 0);
                        }
                    }
                }
            }
        }
    }
}
