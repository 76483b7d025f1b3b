/*
 * Drives a purchase dialog for module versions. One background task loads the sellable versions,
 * the annual-fee plans and the store's purchased version, then on the UI thread publishes them and
 * picks an initial version. Choosing a version or a fee plan sets Cost and requests a payment
 * order. The order's returned url is drawn as a QR code, and its order number is kept in _orderId.
 * A one-second DispatcherTimer started in the constructor polls that order's status; once it
 * reports paid, DialogResult is set and the user can be sent back to the login window.
 */
using System;
using System.Windows.Media;
using System.Collections.ObjectModel;
using Com.Line.Api.Sdk;
using CallaLio.Service;
using System.Threading.Tasks;
using System.Windows;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using Settings = CallaLio.Client.Commons.Settings;
using CallaLio.Client.Controls.Windows;
using System.Windows.Threading;
using CallaLio.Client.ViewModels.Common;
using AutoGen = CallaLio.Service.AutoGen.Prod;
using CallaLio.Client.Commons.Utils;
using System.Collections.Generic;
using System.Linq;

namespace CallaLio.Client.ViewModels.StoreManager
{
    public class BuyModulesViewModel : BindableBase
    {
        /// <summary>
        /// Started in the constructor and, within this class, stopped only when the poll reports
        /// payment; until _orderId is set, each tick does nothing.
        /// </summary>
        private DispatcherTimer _scanDispatcherTimer;
        private Visibility _loadingVisibility;

        private bool? _dialogResult;
        private ObservableCollection<Models.StoreManager.MYVersion> _modules;
        private Models.StoreManager.MYVersion _selectedModule;
        private ObservableCollection<Models.StoreManager.AnnualFees> _annualFeeses;
        private Models.StoreManager.AnnualFees _selectedFees;
        private bool _isFeesEnabled;
        /// <summary>
        /// Amount shown to the user: the selected version's ProPrice when buying a version, or the
        /// selected plan's Fees when paying an annual fee.
        /// </summary>
        private decimal _cost;
        private ImageSource _qRCodePath;
        /// <summary>
        /// Order number from the last successful order reply. The timer polls payment status only
        /// while this is non-blank, and each new order number replaces it.
        /// </summary>
        private string _orderId;

        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }

        public decimal Cost
        {
            get { return _cost; }
            set { SetProperty(ref _cost, value); }
        }

        public ObservableCollection<Models.StoreManager.MYVersion> Modules
        {
            get { return _modules; }
            set { SetProperty(ref _modules, value); }
        }

        public Models.StoreManager.MYVersion SelectedModule
        {
            get { return _selectedModule; }
            set
            {
                SetProperty(ref _selectedModule, value);
                // A null value is only stored. Otherwise fee plans are enabled only when the
                // chosen version is purchased, so annual fees can be paid only for the version the
                // store already owns.
                if (value != null)
                {
                    foreach (var fee in AnnualFeeses)
                    {
                        fee.IsEnabled = value.IsPurchased;
                    }

                    // A purchased version switches to fee payment. Assigning the first plan runs
                    // the SelectedFees setter, which sets Cost and requests an annual-fee order
                    // because that plan was just enabled. With no plans, SelectedFees is null,
                    // Cost becomes zero and no order is requested.
                    if (value.IsPurchased)
                    {
                        SelectedFees = AnnualFeeses.FirstOrDefault();
                        Cost = SelectedFees == null ? decimal.Zero : SelectedFees.Fees;
                    }
                    else
                    {
                        // An unpurchased version clears any plan selection, charges its discounted
                        // price and requests a version-purchase order.
                        foreach (var fee in AnnualFeeses)
                        {
                            fee.IsSelected = false;
                        }

                        Cost = value.ProPrice;
                        CreateQRCode(true);
                    }
                }
            }
        }

        public ObservableCollection<Models.StoreManager.AnnualFees> AnnualFeeses
        {
            get { return _annualFeeses; }
            set { SetProperty(ref _annualFeeses, value); }
        }

        public Models.StoreManager.AnnualFees SelectedFees
        {
            get { return _selectedFees; }
            set
            {
                SetProperty(ref _selectedFees, value);
                // Plans disabled by SelectedModule are ignored here, so picking a fee while an
                // unpurchased version is selected creates no order and leaves Cost unchanged.
                if(value!=null && value.IsEnabled)
                {
                    Cost = value.Fees;
                    CreateQRCode(false);
                }
            }
        }

        public bool IsFeesEnabled
        {
            get { return _isFeesEnabled; }
            set { SetProperty(ref _isFeesEnabled, value); }
        }

        public ImageSource QRCodePath
        {
            get { return _qRCodePath; }
            set { SetProperty(ref _qRCodePath, value); }
        }

        /// <summary>
        /// The collections start empty, so bindings and the SelectedModule setter have non-null
        /// lists before LoadModules replaces them.
        /// </summary>
        public BuyModulesViewModel()
        {
            _modules = new ObservableCollection<Models.StoreManager.MYVersion>();
            _annualFeeses = new ObservableCollection<Models.StoreManager.AnnualFees>();
            LoadModules();

            _scanDispatcherTimer = new DispatcherTimer()
            {
                Interval = TimeSpan.FromSeconds(1)
            };
            _scanDispatcherTimer.Tick += _scanDispatcherTimer_Tick;
            _scanDispatcherTimer.Start();
        }

        /// <summary>
        /// Builds fresh collections off the UI thread and swaps them in through the dispatcher in
        /// one step, so change notifications are raised on the thread that owns the bindings.
        /// </summary>
        private void LoadModules()
        {
            LoadingVisibility = Visibility.Collapsed;

            Task.Factory.StartNew(() => 
            {
                ObservableCollection<Models.StoreManager.MYVersion> versions = new ObservableCollection<Models.StoreManager.MYVersion>();
                ObservableCollection<Models.StoreManager.AnnualFees> feeses = new ObservableCollection<Models.StoreManager.AnnualFees>();

                Response<List<AutoGen.ModuleVersion>> vResult = Service.StandApi.SinglePost<List<AutoGen.ModuleVersion>>("mod-prod.queryVersionList",new Dictionary<string,string>());
                Response<List<AutoGen.AnnualFee>> fResult = Service.StandApi.SinglePost<List<AutoGen.AnnualFee>>("mod-prod.queryAnnualFeeList",new Dictionary<string,string>());

                if(vResult != null && vResult.Data != null)
                {
                    foreach(var d in vResult.Data)
                    {
                        // Only versions whose ModuleComb equals 255 are kept; other entries in the
                        // reply are skipped.
                        if(d.ModuleComb == 255)
                        {
                            versions.Add(new Models.StoreManager.MYVersion
                            {
                                Title = d.VersionName,
                                Id = (int)d.VersionId,
                                Price = DbDecimalConverter.ToDecimalData(d.VersionPrice),
                                ProPrice = DbDecimalConverter.ToDecimalData(d.DiscountPrice),
                                ModuleFlags = (int)d.ModuleComb
                            });
                        }
                    }
                }

                // Fills each kept version's Items text from the module combination whose flags add
                // up to its ModuleFlags.
                versions = CombineModuleNames(versions);

                if(fResult != null && fResult.Data!=null)
                {
                    foreach(var d in fResult.Data)
                    {
                        // UnitFees is a per-day price: AnnualPrice / 365 / Year, rounded to two
                        // places with decimal Math.Round's default to-even midpoint rule. For
                        // example, 1095 over 3 years gives 1095 / 365 = 3, then 3 / 3 = 1.00.
                        feeses.Add(new Models.StoreManager.AnnualFees
                        {
                            Id = (int)d.Id,
                            Years = (int)d.Year,
                            Fees = DbDecimalConverter.ToDecimalData(d.AnnualPrice),
                            UnitFees = Math.Round(DbDecimalConverter.ToDecimalData(d.AnnualPrice) / 365 / d.Year,2)
                        });
                    }
                }

                Response<List<AutoGen.ModuleVersion>> purchaseResult = Service.StandApi.SinglePost<List<AutoGen.ModuleVersion>>("mod-prod.queryPurchasedVersionList",new Dictionary<string,string>{ { "storeCode", Settings.StoreInfoSetting.StoreCode } });
                // Only the first purchased entry is matched, by VersionId, against the kept
                // versions. If it is not among them, no version is marked purchased.
                if(purchaseResult!=null && purchaseResult.Data!=null && purchaseResult.Data.Any())
                {
                    var temp = versions.FirstOrDefault(v => v.Id == purchaseResult.Data[0].VersionId);
                    if(temp!=null)
                    {
                        temp.IsPurchased = true;
                    }
                }

                Application.Current.Dispatcher.BeginInvoke(new Action(()=>
                {
                    Modules = versions;
                    AnnualFeeses = feeses;
                    var m = Modules.FirstOrDefault(a => a.IsPurchased);
                    // Prefers the purchased version, else the first one. Assigning it runs the
                    // SelectedModule setter, which sets Cost and requests the first payment order.
                    SelectedModule = m == null ? Modules.FirstOrDefault() : m;

                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        /// <summary>
        /// 合并版本名称
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<Models.StoreManager.MYVersion> CombineModuleNames(ObservableCollection<Models.StoreManager.MYVersion> versions)
        {
            // Each combination is a list of entries with Name and Flag. The first combination
            // whose Flag total equals a version's ModuleFlags supplies that version's names; a
            // version with no match keeps its Items unchanged.
            var moduleCombinations = DomainDataHelper.InitModCombinations();

            foreach (var v in versions)
            {
                var ps = moduleCombinations.FirstOrDefault(c => c.Sum(m => m.Flag) == v.ModuleFlags);
                if (ps != null)
                {
                    // Names are appended in list order after whatever Items already holds, with 、
                    // between them and none after the last. For example, entries A (flag 1) and B
                    // (flag 2) match ModuleFlags 3 and yield A、B.
                    for (int i = 0; i < ps.Count; i++)
                    {
                        if (i != ps.Count - 1)
                        {
                            v.Items = string.Format("{0}{1}、", v.Items, ps[i].Name);
                        }
                        else
                        {
                            v.Items = string.Format("{0}{1}", v.Items, ps[i].Name);
                        }
                    }
                }
            }

            // The same collection instance is returned, with its versions changed in place.
            return versions;
        }

        /// <summary>
        /// isBuyVersion chooses between a version-purchase order keyed by SelectedModule.Id and an
        /// annual-fee order keyed by SelectedFees.Id. Both properties are read when the background
        /// task runs, not when this method is called.
        /// </summary>
        private void CreateQRCode(bool isBuyVersion)
        {
            LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(() => 
            {
                Response<AutoGen.Result> result = null;
                if(isBuyVersion)
                {
                    result = Service.StandApi.SinglePost<AutoGen.Result>("mod-prod.createBuyVersionPayOrder", new Dictionary<string, string>
                    {
                        { "storeCode",Settings.StoreInfoSetting.StoreCode},
                        { "versionId",SelectedModule.Id.ToString() }
                    });
                }
                else
                {
                    result = Service.StandApi.SinglePost<AutoGen.Result>("mod-prod.createAnnualVersionPayOrder", new Dictionary<string, string>
                    {
                        { "storeCode",Settings.StoreInfoSetting.StoreCode},
                        { "annualFeeId",SelectedFees.Id.ToString()}
                    });
                }

                Application.Current.Dispatcher.BeginInvoke(new Action(()=>
                {
                    // Runs on the UI thread, so it can set bound properties and open message
                    // windows.
                    if(result!=null && result.Data!=null)
                    {
                        if(result.Data.ErrCode == 0)
                        {
                            // The order number and the QR url are taken independently. A success
                            // reply missing either key leaves the matching value as it was.
                            if(result.Data.Data.ContainsKey("no_order"))
                            {
                                _orderId = result.Data.Data["no_order"];
                            }

                            if (result.Data.Data.ContainsKey("url"))
                            {
                                QRCodePath = Commons.Utils.QRCodeHelper.CreateQrCodeImage(result.Data.Data["url"]);
                            }
                        }
                        else
                        {
                            // A service error shows its message and clears the QR image; a null
                            // reply does the same with a fixed failure text.
                            new MessageTipWindow(result.Data.ErrMsg).ShowDialog();
                            QRCodePath = null;
                        }
                    }
                    else
                    {
                        new MessageTipWindow("订单生成失败").ShowDialog();
                        QRCodePath = null;
                    }

                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        /// <summary>
        /// DispatcherTimer raises Tick on the UI thread. The status request here therefore runs
        /// synchronously on that thread, and its result can drive dialogs directly.
        /// </summary>
        private void _scanDispatcherTimer_Tick(object sender, EventArgs e)
        {
            if(!string.IsNullOrWhiteSpace(_orderId))
            {
                var parameters = new Dictionary<string, string>
                {
                    { "storeCode", Settings.StoreInfoSetting.StoreCode },
                    { "orderNo",_orderId}
                };
                var result = Service.StandApi.SinglePost<AutoGen.PayOrder>("mod-prod.getPayOrderResult", parameters);
                if (result != null && result.Data!=null)
                {
                    // Status 1 is handled as paid. The timer is stopped first, so no further tick
                    // polls while the modal confirm window is open.
                    if(result.Data.OrderStatus == 1)
                    {
                        _scanDispatcherTimer.Stop();
                        DialogResult = true;
                        var wnd = new ConfirmTipWindow("购买成功,请重新登录", true, 360, 150);
                        var re = wnd.ShowDialog();
                        if(re != null && re.Value)
                        {
                            // The switch to login happens only when the main window is the
                            // expected MainWindow type. The login window is shown before the main
                            // window closes, so a window stays open.
                            var mainWnd = Application.Current.MainWindow as Views.MainWindow.MainWindow;
                            if(mainWnd != null)
                            {
                                Views.Login.LoginWindow wow = new Views.Login.LoginWindow();
                                wow.Show();
                                mainWnd.Close();
                            }
                        }
                    }
                }
            }
        } 
    }

    /// <summary>
    /// Pairs a display name with an integer flag, the two members CombineModuleNames reads from
    /// each combination entry.
    /// </summary>
    public class ModCombination
    {
        public string Name { get; set; }
        public int Flag { get; set; }
    }
}
