/*
 * Backs a dialog that creates or edits a time card type made of service and goods items. The
 * constructor takes the full goods and service lists and fills fields from the edited card, if
 * there is one. For an existing card it loads the saved items and flags any whose ids are no
 * longer in those lists. Commands add, remove and reprice items, and each of these paths ends in
 * RefreshDatas, which rebuilds the four totals from Projects. Submit validates through
 * CheckParameters, may drop flagged items after a confirm dialog, builds an SMchCard with one
 * SMchCardItem per project and posts it; only a zero ErrCode sets DialogResult to true.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Models.Common;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.ViewModels.Common;
using Result = CallaLio.Service.AutoGen.Obravan.Result;

namespace CallaLio.Client.ViewModels.StoreManager
{
    using Service = CallaLio.Client.Models.StoreManager.Service;

    /// <summary>
    /// Properties that store through SetProperty go through the base class, while Name,
    /// EffectiveDays, Title and EditedCardType are plain auto-properties that bypass it.
    /// </summary>
    public class TimeCardTypeDetaliViewModel : BindableBase
    {
        /// <summary>
        /// 窗体关闭时的操作
        /// </summary>
        private Boolean? _dialogResult;

        /// <summary>
        /// 加载图标显示
        /// </summary>
        private Visibility _loadingVisibility;

        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        /// <summary>
        /// 编辑的次卡
        /// </summary>
        public TimeCardType EditedCardType { get; set; }

        /// <summary>
        /// 窗口标题
        /// </summary>
        public String Title { get; set; }

        public Boolean? DialogResult
        {
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }

        /// <summary>
        /// 次卡名称
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// 名称警告显示
        /// </summary>
        private Visibility _nameWarnVisibility;

        public Visibility NameWarnVisibility
        {
            get { return _nameWarnVisibility; }
            set { SetProperty(ref _nameWarnVisibility, value); }
        }

        /// <summary>
        /// 有效期警告显示
        /// </summary>
        private Visibility _effectiveDaysWarnVisibility;

        public Visibility EffectiveDaysWarnVisibility
        {
            get { return _effectiveDaysWarnVisibility; }
            set { SetProperty(ref _effectiveDaysWarnVisibility, value); }
        }

        /// <summary>
        /// 名称有效期
        /// </summary>
        public Int32 EffectiveDays { get; set; }

        /// <summary>
        /// 是否永久有效
        /// </summary>
        private Boolean _isForeverChecked;

        public Boolean IsForeverChecked
        {
            get { return _isForeverChecked; }
            set { SetProperty(ref _isForeverChecked, value); }
        }

        /// <summary>
        /// 不是永久有效
        /// </summary>
        private Boolean _unForeverChecked;

        public Boolean UnForeverChecked
        {
            get { return _unForeverChecked; }
            set { SetProperty(ref _unForeverChecked, value); }
        }

        /// <summary>
        /// 总次数
        /// </summary>
        private Int32 _sumAccount;
        public Int32 SumAccount
        {
            get { return _sumAccount; }
            set { SetProperty(ref _sumAccount, value); }
        }

        /// <summary>
        /// 总金额
        /// </summary>
        private Decimal _sumMoney;
        public Decimal SumMoney
        {
            get { return _sumMoney; }
            set { SetProperty(ref _sumMoney, value); }
        }

        /// <summary>
        /// 总金额
        /// </summary>
        private Decimal _sumPrice;

        public Decimal SumPrice
        {
            get { return _sumPrice; }
            set { SetProperty(ref _sumPrice, value); }
        }

        /// <summary>
        /// 总折扣
        /// </summary>
        private Decimal _sumDiscount;

        public Decimal SumDiscount
        {
            get { return _sumDiscount; }
            set { SetProperty(ref _sumDiscount, value); }
        }

        /// <summary>
        /// 项目警告显示
        /// </summary>
        private Visibility _projectsWarnVisibility;

        public Visibility ProjectsWarnVisibility
        {
            get { return _projectsWarnVisibility; }
            set { SetProperty(ref _projectsWarnVisibility, value); }
        }

        private ObservableCollection<Goods> _goodses;
        /// <summary>
        /// 产品
        /// </summary>
        public ObservableCollection<Goods> Goodses
        {
            get { return _goodses; }
            set { SetProperty(ref _goodses, value); }
        }

        private ObservableCollection<Service> _services;
        /// <summary>
        /// 服务
        /// </summary>
        public ObservableCollection<Service> Services
        {
            get { return _services; }
            set { SetProperty(ref _services, value); }
        }

        /// <summary>
        /// 服务原始数据
        /// </summary>
        private List<Service> _originalServices;
        /// <summary>
        /// 选定的服务
        /// </summary>
        private Service _selectedService;

        public Service SelectedService
        {
            get { return _selectedService; }
            set { SetProperty(ref _selectedService, value); }
        }

        /// <summary>
        /// 产品原始数据
        /// </summary>
        private List<Goods> _originalGoodses;
        /// <summary>
        /// 选定的产品
        /// </summary>
        private Goods _selectedGoods;

        public Goods SelectedGoods
        {
            get { return _selectedGoods; }
            set { SetProperty(ref _selectedGoods, value); }
        }

        /// <summary>
        /// 次卡包涵的项目
        /// </summary>
        private ObservableCollection<TimeCardTypeProject> _projects;

        public ObservableCollection<TimeCardTypeProject> Projects
        {
            get { return _projects; }
            set { SetProperty(ref _projects, value); }
        }

        /// <summary>
        /// 选择的卡包含的项目
        /// </summary>
        private TimeCardTypeProject _selectedCardTypeProject;

        public TimeCardTypeProject SelectedCardTypeProject
        {
            get { return _selectedCardTypeProject; }
            set { SetProperty(ref _selectedCardTypeProject, value); }
        }

        #region"Commands"

        /// <summary>
        /// 添加服务
        /// </summary>
        public DelegateCommand AddServiceCommand { get; set; }

        /// <summary>
        /// 添加产品
        /// </summary>
        public DelegateCommand AddGoodsCommand { get; set; }

        /// <summary>
        /// 删除项目
        /// </summary>
        public DelegateCommand RemoveProjectCommand { get; set; }

        /// <summary>
        /// 次卡价格更改
        /// </summary>
        public DelegateCommand TimeCardPriceChangedCommand { get; set; }

        /// <summary>
        /// 次数更改
        /// </summary>
        public DelegateCommand AmountChangedCommand { get; set; }

        /// <summary>
        /// 金额更改
        /// </summary>
        public DelegateCommand<TimeCardTypeProject> SumChangedCommand { get; set; }

        /// <summary>
        /// 提交
        /// </summary>
        public DelegateCommand SubmitCommand { get; set; }

        #endregion

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="editedTimeCardType"></param>
        /// <param name="allGoodses"></param>
        /// <param name="allServices"></param>
        public TimeCardTypeDetaliViewModel(TimeCardType editedTimeCardType, List<Goods> allGoodses,
            List<Service> allServices)
        {
            _originalGoodses = allGoodses;
            _originalServices = allServices;
            // The observable collections are built from the passed lists for display. The lists
            // themselves are kept for the membership checks in SetIsDeletedState.
            Goodses = new ObservableCollection<Goods>(allGoodses);
            Services = new ObservableCollection<Service>(allServices);
            EditedCardType = editedTimeCardType;
            InitProperties();
            InitCommands();
        }
        
        /// <summary>
        /// 初始化属性
        /// </summary>
        private void InitProperties()
        {
            // Writes backing fields rather than properties, so SetProperty is not called while the
            // constructor is still running. _unForeverChecked defaults to true, so a new card
            // starts on the not-forever option.
            _projects = new ObservableCollection<TimeCardTypeProject>();
            _nameWarnVisibility = Visibility.Collapsed;
            _effectiveDaysWarnVisibility = Visibility.Collapsed;
            _projectsWarnVisibility = Visibility.Collapsed;
            _unForeverChecked = true;
            if (EditedCardType == null)
            {
                Title = "新增次卡";
            }
            else
            {
                Title = "编辑次卡";
                Name = EditedCardType.Name;
                EffectiveDays = EditedCardType.EffectiveDays;
                // The two flags start as opposites but are separate fields afterwards.
                // CheckParameters reads UnForeverChecked, while submit reads IsForeverChecked.
                _isForeverChecked = EditedCardType.IsForever;
                _unForeverChecked = !EditedCardType.IsForever;
                // Only reached for an existing card; a new card keeps the empty collection created
                // above.
                LoadItems();
            }
        }

        /// <summary>
        /// 初始化命令
        /// </summary>
        private void InitCommands()
        {
            AddGoodsCommand = new DelegateCommand(OnAddGoods);
            AddServiceCommand = new DelegateCommand(OnAddService);
            RemoveProjectCommand = new DelegateCommand(OnRemoveProject);
            TimeCardPriceChangedCommand = new DelegateCommand(OnTimeCardPriceChanged);
            AmountChangedCommand = new DelegateCommand(OnAmountChanged);
            SumChangedCommand = new DelegateCommand<TimeCardTypeProject>(OnSumChanged);
            SubmitCommand = new DelegateCommand(OnSubmnit);
        }

        /// <summary>
        /// 载入项目
        /// </summary>
        private void LoadItems()
        {
            if (EditedCardType != null)
            {
                // Replaces the empty collection from InitProperties with the saved items fetched
                // by card Id. The field is written directly, as in InitProperties.
                _projects = Common.DomainDataHelper.SearchTimeCardItems(EditedCardType.Id);
                SetIsDeletedState();
                RefreshDatas();
            }
        }

        /// <summary>
        /// 设置是否删除状态
        /// </summary>
        private void SetIsDeletedState()
        {
            // Type 2 items are looked up among the services passed to the constructor and type 1
            // items among the goods. An item whose TypeId matches none of them is flagged
            // IsDeleted, and items of any other Type are left unflagged.
            foreach (var project in _projects)
            {
                if (project.Type == 2)
                {
                    if (_originalServices.All(s => s.Id != project.TypeId))
                    {
                        project.IsDeleted = true;
                    }
                }
                else if (project.Type == 1)
                {
                    if (_originalGoodses.All(g => g.Id != project.TypeId))
                    {
                        project.IsDeleted = true;
                    }
                }
            }
            // OrderByDescending on a Boolean puts true before false, so flagged items come first.
            // The LINQ sort is stable, so each group keeps its loaded order.
            _projects = new ObservableCollection<TimeCardTypeProject>(_projects.OrderByDescending(p => p.IsDeleted));
        }

        /// <summary>
        /// Removes the selected row and recomputes the totals; it does nothing when no row is
        /// selected.
        /// </summary>
        private void OnRemoveProject()
        {
            if (_selectedCardTypeProject != null)
            {
                Projects.Remove(_selectedCardTypeProject);
                RefreshDatas();
            }
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        private void RefreshDatas()
        {
            // Example: rows of Amount 2, Price 50, SumMoney 80 and Amount 1, Price 30, SumMoney 30
            // give SumAccount 3, SumMoney 110, SumPrice 130 and SumDiscount 20.
            SumAccount = Projects.Sum(p => p.Amount);
            SumMoney = Projects.Sum(p => p.SumMoney);
            SumPrice = Projects.Sum(p => p.Price * p.Amount);
            // The discount is the gap between list value and card value. It goes negative when
            // card prices exceed list prices.
            SumDiscount = SumPrice - SumMoney;
        }

        /// <summary>
        /// 添加服务事件
        /// </summary>
        public void OnAddService()
        {
            if (SelectedService != null)
            {
                // The search is limited to service items, so a goods item with the same id is
                // never merged with this service.
                var service =
                    Projects.Where(p => p.Type == (Int32) ProjectTimeCardInventoryType.Service)
                        .FirstOrDefault(p => p.TypeId == SelectedService.Id);
                if (service == null)
                {
                    // A first add uses the list price as the card price, so Amount 1 gives a
                    // SumMoney equal to Price.
                    Projects.Add(new TimeCardTypeProject
                    {
                        Type = (Int32) ProjectTimeCardInventoryType.Service,
                        TypeId = SelectedService.Id,
                        Name = SelectedService.Name,
                        Price = SelectedService.Price,
                        TimeCardPrice = SelectedService.Price,
                        Amount = 1,
                        SumMoney = SelectedService.Price
                    });
                }
                else
                {
                    // A repeat add refreshes Name and Price from the selection but keeps any
                    // edited TimeCardPrice. For example, with list price 50, card price 40 and
                    // Amount 2, the add makes Amount 3 and SumMoney 120.
                    service.Name = SelectedService.Name;
                    service.Price = SelectedService.Price;
                    service.Amount++;
                    service.SumMoney = Math.Round(service.Amount * service.TimeCardPrice, 2);
                }
            }
            // Runs even when nothing is selected, in which case it only recomputes the same
            // totals.
            RefreshDatas();
        }


        /// <summary>
        /// 添加产品事件
        /// </summary>
        public void OnAddGoods()
        {
            if (SelectedGoods != null)
            {
                // Mirrors OnAddService for goods: the match is by id within goods items only, a
                // new item starts at Amount 1 at list price, and a repeat add increments Amount
                // and reprices by TimeCardPrice.
                var goods =
                    Projects.Where(p => p.Type == (Int32) ProjectTimeCardInventoryType.Goods)
                        .FirstOrDefault(p => p.TypeId == SelectedGoods.Id);
                if (goods == null)
                {
                    Projects.Add(new TimeCardTypeProject
                    {
                        Type = (Int32) ProjectTimeCardInventoryType.Goods,
                        TypeId = SelectedGoods.Id,
                        Name = SelectedGoods.Name,
                        Price = SelectedGoods.Price,
                        TimeCardPrice = SelectedGoods.Price,
                        Amount = 1,
                        SumMoney = SelectedGoods.Price
                    });
                }
                else
                {
                    goods.Name = SelectedGoods.Name;
                    goods.Price = SelectedGoods.Price;
                    goods.Amount++;
                    goods.SumMoney = Math.Round(goods.Amount*goods.TimeCardPrice, 2);
                }
            }
            RefreshDatas();
        }


        /// <summary>
        /// 次卡价格更改事件
        /// </summary>
        private void OnTimeCardPriceChanged()
        {
            // Keeps SumMoney equal to Amount times TimeCardPrice for the selected row. Math.Round
            // to two places uses banker's rounding by default.
            if (SelectedCardTypeProject != null)
            {
                SelectedCardTypeProject.SumMoney = Math.Round(SelectedCardTypeProject.Amount*
                                                              SelectedCardTypeProject.TimeCardPrice, 2);
                RefreshDatas();
            }
        }

        /// <summary>
        /// 次数更改事件
        /// </summary>
        private void OnAmountChanged()
        {
            // Uses the same formula as OnTimeCardPriceChanged, since a change to either input
            // alters the product; for example, Amount 4 at 12.5 gives 50.
            if (SelectedCardTypeProject != null)
            {
                SelectedCardTypeProject.SumMoney = Math.Round(SelectedCardTypeProject.Amount*
                                                              SelectedCardTypeProject.TimeCardPrice, 2);
                RefreshDatas();
            }
        }

        /// <summary>
        /// 总金额更改事件
        /// </summary>
        private void OnSumChanged(TimeCardTypeProject project)
        {
            // Works the other way round: the entered SumMoney is kept and the unit card price is
            // derived from it. The zero check avoids dividing by zero. For example, Amount 3 with
            // SumMoney 100 gives TimeCardPrice 33.33, while SumMoney stays 100 rather than 99.99.
            // Uses the row passed as the command parameter rather than SelectedCardTypeProject.
            if (project != null && (project.Amount != 0))
            {
                project.TimeCardPrice = Math.Round(project.SumMoney/project.Amount, 2);
                RefreshDatas();
            }
        }

        /// <summary>
        /// 提交事件
        /// </summary>
        private void OnSubmnit()
        {
            // All validation runs before flagged items are dropped, so the totals it checks still
            // include them.
            if (CheckParameters())
            {
                // Flagged items can only be saved by removing them. Declining the confirm returns
                // without saving and leaves the dialog open.
                var deletedItems = Projects.Where(p => p.IsDeleted).ToList();
                if (deletedItems.Any())
                {
                    var result = new ConfirmTipWindow("是否移除已删除项目", true,360,150).ShowDialog();
                    if (result.HasValue && result.Value)
                    {
                        // Keeps every project not itself flagged deleted. Replacing the collection
                        // raises a change notice for the whole list.
                        Projects =
                            new ObservableCollection<TimeCardTypeProject>(
                                Projects.Where(p => !p.IsDeleted));
                    }
                    else
                    {
                        return;
                    }
                }
                // Checked again because removing flagged items can empty a list that passed
                // CheckParameters.
                if (!Projects.Any())
                {
                    new MessageTipWindow("无任何已选项目不可保存").ShowDialog();
                    return;
                }
                //发送请求的位置

                var saveTimeCard = new CallaLio.Service.AutoGen.Obravan.SMchCard
                {
                    Id = EditedCardType == null ? 0 : EditedCardType.Id,
                    CardName = Name.Trim(),
                    SalePrice = DbDecimalConverter.ToDbData(Math.Round(Projects.Sum(p => p.SumMoney), 2)),
                    ExpiresDay = IsForeverChecked?0:EffectiveDays,
                    Items = new List<CallaLio.Service.AutoGen.Obravan.SMchCardItem>(),
                    CardKind = 2,
                    InitialValue = Projects.Sum(p => p.Amount),
                    Rate = new CallaLio.Service.AutoGen.Obravan.SMchCardRate()
                };
                saveTimeCard.Items = new List<CallaLio.Service.AutoGen.Obravan.SMchCardItem>();
                // At this point the header holds Id 0 for a new card, the trimmed name, the
                // rounded sum of SumMoney as SalePrice, ExpiresDay 0 when IsForeverChecked is set,
                // and the total count as InitialValue. Each row then adds one SMchCardItem with
                // its list price, card price, count, kind and total, and CardItemId is copied from
                // the row.
                foreach (var item in Projects)
                {
                    saveTimeCard.Items.Add(new CallaLio.Service.AutoGen.Obravan.SMchCardItem
                    {
                        CardItemId = item.CardItemId, 
                        ItemId = item.TypeId,
                        ItemTitle = item.Name,
                        UnitPrice = DbDecimalConverter.ToDbData( item.Price),
                        FinalPrice = DbDecimalConverter.ToDbData(item.TimeCardPrice),
                        Quota = item.Amount,
                        ItemKind = item.Type,
                        TotalAmount = DbDecimalConverter.ToDbData(item.SumMoney)
                    });
                }

                // The card is sent as JSON in one form field, alongside the store code from
                // StoreInfoSetting.
                var parameters = new Dictionary<string, string>
                {
                    {"storeCode", StoreInfoSetting.StoreCode},
                    {"card",JsonSerializerHelper.SerializerToJson(saveTimeCard)}
                };
                var saveRes = CallaLio.Service.StandApi.SinglePost<Result>("merchant.saveMchCard", parameters);
                // A null response or null Data is shown as a network error, and a nonzero ErrCode
                // shows the server's message. Either way the dialog stays open for another try.
                if (saveRes != null && saveRes.Data != null)
                {
                    if (saveRes.Data.ErrCode != 0)
                    {
                        new MessageTipWindow(saveRes.Data.ErrMsg).ShowDialog();
                        return;
                    }
                    // The only place DialogResult becomes true, reached after a zero ErrCode.
                    DialogResult = true;
                }
                else
                {
                    new MessageTipWindow("网络异常").ShowDialog();
                }
            }

        }

        /// <summary>
        /// 检查参数
        /// </summary>
        private Boolean CheckParameters()
        {
            // Warnings are reset first, so only the current failure shows. The checks stop at the
            // first failure, in the order name, days, items, total.
            NameWarnVisibility = Visibility.Collapsed;
            EffectiveDaysWarnVisibility = Visibility.Collapsed;
            ProjectsWarnVisibility = Visibility.Collapsed;
            if (String.IsNullOrWhiteSpace(Name))
            {
                NameWarnVisibility = Visibility.Visible;
                return false;
            } 
            // Days are required only while the not-forever option is set; a value of 0 or below
            // fails.
            if (UnForeverChecked && EffectiveDays < 1)
            {
                EffectiveDaysWarnVisibility = Visibility.Visible;
                return false;
            }
            if (!Projects.Any())
            {
                ProjectsWarnVisibility = Visibility.Visible;
                return false;
            }
            // SumMoney is the total from the last RefreshDatas, so a card whose rows sum to 0 is
            // rejected.
            if (SumMoney <= 0)
            {
                new MessageTipWindow("次卡总金额必须大于0").ShowDialog();
                return false;
            }

            return true;
        }
    }
}
