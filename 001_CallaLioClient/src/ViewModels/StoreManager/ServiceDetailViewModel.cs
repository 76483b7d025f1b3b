/*
 * Builds the add/edit form for one service: list price, member pricing mode, a price per member
 * type, and per-post commission settings. InitProperties fills the simple fields from the passed
 * service, or from defaults when it is null. LoadProperties then builds the member-type and post
 * rows on a worker thread. When editing, it also fetches the saved item and merges its custom
 * prices and commissions on the UI thread. Changing the price recomputes each row's discounted
 * price, and leaving the price field caps custom prices and fixed commissions at it. Submit
 * validates, serializes everything into one item and posts it, and closes with a true dialog
 * result on success.
 */
using CallaLio.Client.Bases;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using CallaLio.Client.Models.StoreManager;
using Microsoft.Practices.Prism.Commands;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.ViewModels.Common;

namespace CallaLio.Client.ViewModels.StoreManager
{
    public class ServiceDetailViewModel : BindableBase
    {
        /// <summary>
        /// 弹窗结果
        /// </summary>
        private bool? _dialogResult;

        /// <summary>
        /// 加载标志
        /// </summary>
        private Visibility _loadingVisibility;

        /// <summary>
        /// 页面加载标志
        /// </summary>
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        /// <summary>
        /// 编辑的服务
        /// </summary>
        public Models.StoreManager.Service EditedService { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 弹窗结果
        /// </summary>
        public bool? DialogResult
        {
            get
            {
                return _dialogResult;
            }
            set { SetProperty(ref _dialogResult, value); }
        }

        /// <summary>
        /// 服务名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 名称警示
        /// </summary>
        private Visibility _nameWarnVisibility;
        /// <summary>
        /// 名称警示
        /// </summary>
        public Visibility NameWarnVisibility
        {
            get { return _nameWarnVisibility; }
            set { SetProperty(ref _nameWarnVisibility, value); }
        }

        /// <summary>
        /// 价格
        /// </summary>
        private decimal _price;
        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price
        {
            get { return _price; }
            // Setting the price also rewrites every member row's discounted price, so VipPrices
            // must already exist before the first assignment.
            set
            {
                SetProperty(ref _price, value);

                // Runs even when the value is unchanged, because the call does not depend on what
                // SetProperty reports.
                OnPriceChanged(value);
            }
        }


        /// <summary>
        /// 价格警示
        /// </summary>
        private Visibility _priceWarnVisibility;
        /// <summary>
        /// 价格警示
        /// </summary>
        public Visibility PriceWarnVisibility
        {
            get { return _priceWarnVisibility; }
            set { SetProperty(ref _priceWarnVisibility, value); }
        }


        /// <summary>
        /// 价格选择
        /// </summary>
        private bool _isPriceChecked;
        /// <summary>
        /// 价格选择
        /// </summary>
        public bool IsPriceChecked
        {
            get { return _isPriceChecked; }
            set { SetProperty(ref _isPriceChecked, value); }
        }

        /// <summary>
        /// 会员价格选择
        /// </summary>
        private bool _isVipPriceChecked;
        /// <summary>
        /// 会员价格选择
        /// </summary>
        public bool IsVipPriceChecked
        {
            get { return _isVipPriceChecked; }
            set { SetProperty(ref _isVipPriceChecked, value); }
        }

        /// <summary>
        /// 会员自定义价格选择
        /// </summary>
        private bool _isCustomPriceChecked;
        /// <summary>
        /// 会员自定义价格选择
        /// </summary>
        public bool IsCustomPriceChecked
        {
            get { return _isCustomPriceChecked; }
            set { SetProperty(ref _isCustomPriceChecked, value); }
        }

        /// <summary>
        /// 会员价格
        /// </summary>
        public ObservableCollection<SGVipPrice> VipPrices { get; set; }

        /// <summary>
        /// 岗位提成
        /// </summary>
        public ObservableCollection<SGPostCms> PostCmses { get; set; }

        /// <summary>
        /// 价格失去焦点命令
        /// </summary>
        public DelegateCommand PriceLostFocusCmd { get; set; }

        /// <summary>
        /// 提交按钮可用
        /// </summary>
        private bool _isSubmitBtnEnabled;
        /// <summary>
        /// 提交按钮可用
        /// </summary>
        public bool IsSubmitBtnEnabled
        {
            get { return _isSubmitBtnEnabled; }
            set { SetProperty(ref _isSubmitBtnEnabled, value); }
        }

        /// <summary>
        /// 提交命令
        /// </summary>
        public DelegateCommand SubmitCommand { get; set; }

        /// <summary>
        /// A null service means a new service is being added; otherwise its fields seed the form
        /// and its Id is used to fetch and save the saved item.
        /// </summary>
        public ServiceDetailViewModel(Models.StoreManager.Service editedService)
        {
            EditedService = editedService;
            InitProperties();
            // Commands are created after InitProperties, which has already started the background
            // load.
            PriceLostFocusCmd = new DelegateCommand(OnPriceLostFocus);
            SubmitCommand = new DelegateCommand(OnSubmit);
        }

        /// <summary>
        /// 初始化属性
        /// </summary>
        private void InitProperties()
        {
            // Backing fields are written directly here, so no change notifications are raised for
            // these defaults.
            _nameWarnVisibility = Visibility.Collapsed;
            _priceWarnVisibility = Visibility.Collapsed;
            PostCmses = new ObservableCollection<SGPostCms>();
            // VipPrices is created before Price is set below, so the price setter loops over an
            // empty collection instead of a null one. LoadProperties later replaces both
            // collections.
            VipPrices = new ObservableCollection<SGVipPrice>();
            _isSubmitBtnEnabled = true;
            if (EditedService != null)
            {
                Title = "编辑服务";
                Name = EditedService.Name;
                // Going through the Price setter here fires OnPriceChanged, which does nothing yet
                // because VipPrices is still empty.
                Price = EditedService.Price;
                // The stored mode 1, 2 or 3 selects exactly one price option. Any other value
                // leaves all three unchecked, and OnSubmit then sets no PriceBasis.
                if (EditedService.VipPiceType == 1)
                {
                    _isPriceChecked = true;
                }
                else if (EditedService.VipPiceType == 2)
                {
                    _isVipPriceChecked = true;
                }
                else if (EditedService.VipPiceType == 3)
                {
                    _isCustomPriceChecked = true;
                }
            }
            else
            {
                Title = "新增服务";
                // A new service defaults to the member-price option.
                _isVipPriceChecked = true;
            }
            LoadProperties();
        }

        /// <summary>
        /// 初始化会员类型
        /// </summary>
        private ObservableCollection<SGVipPrice> InitVipTypes()
        {
            var result = new ObservableCollection<SGVipPrice>();
            var vTypes = DomainDataHelper.GetVipTypes(ECardKind.Member);
            // Each member type's custom price starts at the current list price, which is 0 for a
            // new service.
            var price = EditedService == null ? 0m : EditedService.Price;
            foreach (var vType in vTypes)
            {
                var sgPrice = new SGVipPrice()
                {
                    VipTypeId = vType.Id,
                    VipTypeName = vType.Name,
                    CustomPrice = price
                };
                //会员
                if (vType.Type == 2)
                {
                    // Discount is divided by ten before it is applied. For example, a price of 50
                    // and a Discount of 8 give 50 * 8 / 10 = 40.00. The stored per-row Discount is
                    // that same tenth-scaled factor, which OnPriceChanged reuses.
                    sgPrice.VipPrice = Math.Round(price * vType.Discount / 10, 2);
                    sgPrice.Discount = vType.Discount / 10;
                }
                //无折扣
                else if (vType.Type == 3)
                {
                    // Type 3 rows are priced at the list price with a factor of 1. Rows of any
                    // other type get no VipPrice or Discount assigned here.
                    sgPrice.VipPrice = price;
                    sgPrice.Discount = 1;
                }
                result.Add(sgPrice);
            }

            return result;
        }

        /// <summary>
        /// 初始化岗位提成
        /// </summary>
        private ObservableCollection<SGPostCms> InitPosts()
        {
            var result = new ObservableCollection<SGPostCms>();
            var pCmss = DomainDataHelper.GetPostCommissions();
            foreach (var pCms in pCmss)
            {
                // Every post starts as non-custom, percentage-based, with zero percent and zero
                // money. ComCmsPercent carries the post's configured goods commission.
                result.Add(new SGPostCms()
                {
                    IsCustom = false,
                    PostName = pCms.Name,
                    PostId = pCms.PostId,
                    ComCmsPercent = pCms.GoodsCms,
                    CmsPercent = 0m,
                    CmsMoney = 0m,
                    IsCmsPercent = true,
                    IsCmsMoney = false
                });
            }

            return result;
        }

        /// <summary>
        /// 加载属性
        /// </summary>
        private void LoadProperties()
        {
            // The loading indicator stays visible until the UI-thread callback below hides it.
            LoadingVisibility = Visibility.Visible;

            // The domain lookups and the item fetch run off the UI thread. Everything that touches
            // bound collections is marshalled back through the dispatcher.
            Task.Factory.StartNew(() =>
            {
                var vTypes = InitVipTypes();
                var cmses = InitPosts();
                // result stays null for a new service, so the merge step below is skipped.
                Com.Line.Api.Sdk.Response<SItemResult> result = null;
                if (EditedService != null)
                {
                    IDictionary<string, string> postDict = new Dictionary<string, string>()
                {
                    {"storeCode", StoreInfoSetting.StoreCode},
                    { "itemId",EditedService.Id.ToString() },
                };
                    result = StandApi.SinglePost<SItemResult>("shop.getItem", postDict);
                }

                // Collections are swapped on the UI thread. VipPrices and PostCmses are plain
                // auto-properties, so the explicit OnPropertyChanged calls at the end are what
                // refresh the bindings.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        VipPrices = vTypes;
                        PostCmses = cmses;
                        if (EditedService != null && result != null)
                        {
                            if (result.Data != null)
                            {
                                //自定义价格对象集合
                                var customPrices = result.Data.CustomPrice;
                                if (customPrices != null)
                                {
                                    foreach (var vPrice in VipPrices)
                                    {
                                        // Saved custom prices are matched to rows by member type
                                        // id. Rows without a match keep the list-price default
                                        // from InitVipTypes.
                                        var curP = customPrices.FirstOrDefault(p => p.CardTid == vPrice.VipTypeId);
                                        if (curP != null)
                                        {
                                            vPrice.CustomPrice = curP.UnitPrice.ToDecimalData();
                                        }
                                    }
                                }
                                //员工提成对象集合
                                var empAwards = result.Data.EmployeeAward;
                                if (empAwards != null)
                                {
                                    foreach (var sgPost in PostCmses)
                                    {
                                        // Saved awards are matched to posts by PostId. Posts
                                        // without a match keep the InitPosts defaults.
                                        var cure = empAwards.FirstOrDefault(p => p.EmpRid == sgPost.PostId);
                                        if (cure != null)
                                        {
                                            //默认为非自定义
                                            sgPost.IsCustom = cure.AwardBasis != 2;
                                            if (sgPost.IsCustom)
                                            {
                                                //百分比
                                                if (cure.AmountBasis == 3)
                                                {
                                                    sgPost.IsCmsPercent = true;
                                                    sgPost.IsCmsMoney = false;
                                                    sgPost.CmsPercent = cure.Value.ToDecimalData();
                                                    sgPost.CmsMoney = 0m;
                                                }
                                                else if (cure.AmountBasis == 2)
                                                {
                                                    sgPost.IsCmsPercent = false;
                                                    sgPost.IsCmsMoney = true;
                                                    sgPost.CmsMoney = cure.Value.ToDecimalData();
                                                    sgPost.CmsPercent = 0m;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        OnPropertyChanged("VipPrices");
                        OnPropertyChanged("PostCmses");
                        LoadingVisibility = Visibility.Collapsed;
                    }), null);
            });
        }

        /// <summary>
        /// 价格改变
        /// </summary>
        /// <param name="price"></param>
        private void OnPriceChanged(decimal price)
        {
            // Each row's discounted price is recomputed from its stored factor, rounded to 2
            // places. For example, a price of 120 with factor 0.85 gives 102.00.
            foreach (var vPrice in VipPrices)
            {
                vPrice.VipPrice = Math.Round(price * vPrice.Discount, 2);
            }
        }

        /// <summary>
        /// 价格失去焦点
        /// </summary>
        private void OnPriceLostFocus()
        {
            // Custom prices above the list price are lowered to it. For example, with a price of
            // 80, a custom price of 100 becomes 80, while 60 stays 60.
            foreach (var vPrice in VipPrices)
            {
                if (vPrice.CustomPrice > Price)
                {
                    vPrice.CustomPrice = Price;
                }
            }
            foreach (var pCms in PostCmses)
            {
                // Only fixed-amount commissions are capped at the price. Percentage commissions
                // are left as entered.
                if (pCms.IsCmsMoney)
                {
                    if (pCms.CmsMoney > Price)
                    {
                        pCms.CmsMoney = Price;
                    }
                }
            }
        }

        /// <summary>
        /// 提交信息
        /// </summary>
        private void OnSubmit()
        {
            // The button is disabled while the synchronous save runs, and re-enabled at the end on
            // every path, including failed validation.
            IsSubmitBtnEnabled = false;
            if (CheckParematers())
            {
                var item = new SItemResult()
                {
                    ItemId = EditedService == null ? 0 : EditedService.Id,
                    ProductType = 2,
                    Title = Name,
                    Price = Price.ToDbData()
                };
                if (IsPriceChecked)
                {
                    item.PriceBasis = 1;
                }
                else if (IsVipPriceChecked)
                {
                    item.PriceBasis = 2;
                }
                else if (IsCustomPriceChecked)
                {
                    item.PriceBasis = 3;
                }

                // All member-type rows are always sent, whichever price option is selected.
                item.CustomPrice = new List<SItemCustomPrice>();
                foreach (var vPrice in VipPrices)
                {
                    item.CustomPrice.Add(new SItemCustomPrice()
                    {
                        CardTid = vPrice.VipTypeId,
                        UnitPrice = vPrice.CustomPrice.ToDbData()
                    });
                }
                item.EmployeeAward = new List<SItemEmployeeAward>();
                foreach (var pCms in PostCmses)
                {
                    var award = new SItemEmployeeAward()
                    {
                        EmpRid = pCms.PostId
                    };
                    // Non-custom posts are sent as AwardBasis 2 with a zero percentage value.
                    // Custom posts send either the percentage or the money amount, depending on
                    // which is selected.
                    if (!pCms.IsCustom)
                    {
                        award.AwardBasis = 2;
                        award.AmountBasis = 3;
                        award.Value = 0;
                    }
                    else
                    {
                        award.AwardBasis = 3;
                        award.AmountBasis = pCms.IsCmsPercent ? 3 : 2;
                        award.Value = pCms.IsCmsPercent ? pCms.CmsPercent.ToDbData() : pCms.CmsMoney.ToDbData();
                    }
                    item.EmployeeAward.Add(award);
                }

                var dict = new Dictionary<string, string>
                {
                    {"storeCode", StoreInfoSetting.StoreCode},
                    {"item", item.SerializerToJson()}
                };

                var temp = StandApi.SinglePost<Result>("shop.saveItem", dict);
                // If the response has no Data, nothing is shown and the dialog stays open.
                if (temp.Data != null)
                {
                    if (temp.Data.ErrCode == 0)
                    {
                        // Setting DialogResult to true signals success. Any other error code shows
                        // the server message and keeps the form open for correction.
                        DialogResult = true;
                    }
                    else
                    {
                        new MessageTipWindow(temp.Data.ErrMsg).ShowDialog();
                    }
                }
            }

            IsSubmitBtnEnabled = true;
        }

        /// <summary>
        /// 验证参数
        /// </summary>
        /// <returns></returns>
        private bool CheckParematers()
        {
            // Both warnings are cleared first, so a previous failure's warning does not linger.
            NameWarnVisibility = Visibility.Collapsed;
            PriceWarnVisibility = Visibility.Collapsed;

            // Checks stop at the first failure, so at most one warning is visible at a time. A
            // blank name is reported before a non-positive price.
            if (string.IsNullOrWhiteSpace(Name))
            {
                NameWarnVisibility = Visibility.Visible;
                return false;
            }
            else if (Price <= 0)
            {
                PriceWarnVisibility = Visibility.Visible;
                return false;
            }

            return true;
        }
    }
}
