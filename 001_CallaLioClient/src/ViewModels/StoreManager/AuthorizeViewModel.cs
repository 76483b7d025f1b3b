/*
 * Drives the store authorization screen, which shows the license state or the remaining trial
 * days, the bound promoter, and the purchased version with its module names. InitDatas resets the
 * display properties to defaults on the UI thread, fetches the promoter and the purchased version
 * on a worker task, and applies both through the dispatcher. A successful promoter binding, a
 * renewal and a purchase each call InitDatas again afterwards. Promoter data comes through
 * WebRequestHelper from a separate web service, while version data comes through StandApi.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.Views.StoreManager;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using CallaLio.Service.AutoGen.Prod;
using Microsoft.Practices.Prism.Commands;

namespace CallaLio.Client.ViewModels.StoreManager
{
    using Result = CallaLio.Service.AutoGen.Obravan.Result;

    public class AuthorizeViewModel : BindableBase
    {
        /// <summary>
        /// Loading starts before the commands exist. The commands are created right after, while
        /// the fetch is still running.
        /// </summary>
        public AuthorizeViewModel()
        {
            this.InitDatas();
            this.InitCommands();
        }

        private void InitDatas()
        {
            // The defaults below assume no promoter is bound: the phone input is shown and the
            // name reads "-". The fetch overwrites them only when it finds a promoter.
            this.LoadingVisibility = Visibility.Visible;

            this.Versions = new ObservableCollection<MYVersion>();
            this.PPhoneWarnVisibility = Visibility.Collapsed;
            // License state and trial days are read from StoreInfoSetting, not fetched, so they
            // reflect whatever was last stored there.
            this.AuthorizedVisibility = StoreInfoSetting.IsOfficial ? Visibility.Visible : Visibility.Collapsed;
            this.UnauthorizedVisibility = StoreInfoSetting.IsOfficial ? Visibility.Collapsed : Visibility.Visible;
            this.TrialDays = StoreInfoSetting.RemainDays;
            this.EditPromoterVisibility = Visibility.Visible;
            this.DisplayPromoterVisibility = Visibility.Collapsed;
            this.PromoterName = "-";

            Task.Factory.StartNew(() =>
            {
                // Both requests run one after the other on the worker, and their results are used
                // only on the UI thread.
                var res = this.LoadAuthorization();
                var versions = this.SearchPurchasedVersions();

                Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    // A promoter counts as bound when the call returned ErrCode 0 and Data
                    // deserializes to an Authorization. The edit fields are then swapped for the
                    // read-only display.
                    if (res != null && res.ErrCode == 0)
                    {
                        var authorize = res.Data.DeserializeFromJson<Authorization>();
                        if (authorize != null)
                        {
                            this.EditPromoterVisibility = Visibility.Collapsed;
                            this.DisplayPromoterVisibility = Visibility.Visible;
                            this.PromoterPhone = authorize.SpreadPhone;
                            this.PromoterName = authorize.SpreadName;
                        }
                    }
                    // Versions is replaced even when the new collection is empty, which clears any
                    // earlier list.
                    this.Versions = versions;
                    this.LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        /// <summary>
        /// Returns an empty collection when the request fails or returns nothing. Only the first
        /// entry with IsBuy == 1 is added, so at most one version appears.
        /// </summary>
        private ObservableCollection<MYVersion> SearchPurchasedVersions()
        {
            var versions = new ObservableCollection<MYVersion>();
            //加载已购模块
            var sres = StandApi.SinglePost<List<ModuleVersion>>("mod-prod.queryVersionAndPurchasedList", new Dictionary<string, string>
            {
                {"storeCode", StoreInfoSetting.StoreCode}
            });
            if (sres != null && sres.Data != null && sres.Data.Any())
            {
                var bvm = sres.Data.FirstOrDefault(v => v.IsBuy == 1);
                if (bvm != null)
                {
                    // ModuleComb is stored as an int flag sum, which CombineModuleNames matches
                    // against known module combinations.
                    versions.Add(new MYVersion
                    {
                        Title = bvm.VersionName,
                        ModuleFlags = (int)bvm.ModuleComb
                    });
                }
                versions = this.CombineModuleNames(versions);
            }

            return versions;
        }

        /// <summary>
        /// For each version, finds the first combination from DomainDataHelper whose Flag values
        /// add up to ModuleFlags and appends its module names to Items, separated by 、. Example:
        /// modules X and Y with flags 1 and 4 match ModuleFlags 5 and produce X、Y. Without a match,
        /// Items is left unchanged.
        /// </summary>
        private ObservableCollection<MYVersion> CombineModuleNames(ObservableCollection<MYVersion> versions)
        {
            var list = DomainDataHelper.InitModCombinations();
            foreach (var v in versions)
            {
                var tmpList = list.FirstOrDefault(c => c.Sum(m => m.Flag) == v.ModuleFlags);
                if (tmpList != null)
                {
                    for (var i = 0; i < tmpList.Count; i++)
                    {
                        // Every name except the last gets a trailing separator.
                        if (i != tmpList.Count - 1)
                        {
                            v.Items = string.Format("{0}{1}、", v.Items, tmpList[i].Name);
                        }
                        else
                        {
                            v.Items = string.Format("{0}{1}", v.Items, tmpList[i].Name);
                        }
                    }
                }
            }
            return versions;
        }

        /// <summary>
        /// 获取推广信息
        /// </summary>
        /// <returns></returns>
        private Result LoadAuthorization()
        {
            // Posts only the store code. The returned Result is the Obravan type named by the
            // alias, and its Data holds the promoter as JSON.
            var url = "https://agent.salon-service.example/manage/promoters/getSpread";
            var parameters = new Dictionary<string, string>
            {
                {"storeCode", StoreInfoSetting.StoreCode}
            };
            return WebRequestHelper.Post<Result>(url, parameters);
        }

        private void InitCommands()
        {
            this.AddPromoterCommand = new DelegateCommand(this.OnAddPromoter);
            this.RenewCommand = new DelegateCommand(this.OnRenew);
            this.BuyCommand = new DelegateCommand(this.OnBuy);
        }

        /// <summary>
        /// 添加推广员
        /// </summary>
        private void OnAddPromoter()
        {
            // Hidden first so that a warning from an earlier attempt does not remain after a valid
            // number is entered.
            this.PPhoneWarnVisibility = Visibility.Collapsed;
            // Only a number that passes PhoneCheckHelper.IsPhone is sent. Otherwise no request is
            // made and the warning is shown.
            if (PhoneCheckHelper.IsPhone(this.PromoterPhone))
            {
                var url = "https://agent.salon-service.example/manage/promoters/bindingShop";
                var parameters = new Dictionary<string, string>
                {
                    {"phone", this.PromoterPhone},
                    {"storeCode", StoreInfoSetting.StoreCode}
                };
                // Runs on the calling thread. On ErrCode 0 the whole screen is reloaded through
                // InitDatas.
                var res = WebRequestHelper.Post<Result>(url, parameters);
                if (res != null)
                {
                    if (res.ErrCode == 0)
                    {
                        this.InitDatas();
                    }
                    else
                    {
                        new MessageTipWindow(res.ErrMsg).ShowDialog();
                    }
                }
                else
                {
                    // A null response gets a generic message, since there is no server ErrMsg to
                    // show.
                    new MessageTipWindow("绑定推广员失败").ShowDialog();
                }
            }
            else
            {
                this.PPhoneWarnVisibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// 续费
        /// </summary>
        private void OnRenew()
        {
            // Renewing opens the same purchase window as buying. The screen is reloaded after
            // the window closes.
            var ubvModel = new BuyModulesWindow();
            // The screen is reloaded after the dialog closes whether or not anything was bought,
            // because the window's result is not checked.
            ubvModel.ShowDialog();
            this.InitDatas();
        }

        /// <summary>
        /// 购买
        /// </summary>
        private void OnBuy()
        {
            // Same flow as OnRenew: the screen is reloaded once the dialog closes, without
            // checking its result.
            var ubvModel = new BuyModulesWindow();
            ubvModel.ShowDialog();
            this.InitDatas();
        }

        /// <summary>
        /// Visible from the start of InitDatas until the dispatcher applies the fetched data.
        /// </summary>
        private Visibility _loadingVisibility;
        public Visibility LoadingVisibility
        {
            get { return this._loadingVisibility; }
            set { this.SetProperty(ref this._loadingVisibility, value); }
        }

        /// <summary>
        /// Two-way input for the phone number to bind. After a load finds a promoter, it holds that
        /// promoter's phone.
        /// </summary>
        private string _promoterPhone;

        public string PromoterPhone
        {
            get { return this._promoterPhone; }
            set { this.SetProperty(ref this._promoterPhone, value); }
        }

        private Visibility _pPhoneWarnVisibility;
        public Visibility PPhoneWarnVisibility
        {
            get { return this._pPhoneWarnVisibility; }
            set { this.SetProperty(ref this._pPhoneWarnVisibility, value); }
        }

        private string _promoterName;

        public string PromoterName
        {
            get { return this._promoterName; }
            set { this.SetProperty(ref this._promoterName, value); }
        }

        private Visibility _editPromoterVisibility;
        public Visibility EditPromoterVisibility
        {
            get { return this._editPromoterVisibility; }
            set { this.SetProperty(ref this._editPromoterVisibility, value); }
        }

        /// <summary>
        /// Shown instead of the edit fields once a promoter is found. This property and
        /// EditPromoterVisibility are always set together as opposites.
        /// </summary>
        private Visibility _displayPromoterVisibility;
        public Visibility DisplayPromoterVisibility
        {
            get { return this._displayPromoterVisibility; }
            set { this.SetProperty(ref this._displayPromoterVisibility, value); }
        }

        /// <summary>
        /// AuthorizedVisibility and UnauthorizedVisibility are set as opposites from
        /// StoreInfoSetting.IsOfficial.
        /// </summary>
        private Visibility _authorizedVisibility;
        public Visibility AuthorizedVisibility
        {
            get { return this._authorizedVisibility; }
            set { this.SetProperty(ref this._authorizedVisibility, value); }
        }

        private Visibility _upgradeVisibility;
        public Visibility UpgradeVisibility
        {
            get { return this._upgradeVisibility; }
            set { this.SetProperty(ref this._upgradeVisibility, value); }
        }

        private Visibility _unauthorizedVisibility;
        public Visibility UnauthorizedVisibility
        {
            get { return this._unauthorizedVisibility; }
            set { this.SetProperty(ref this._unauthorizedVisibility, value); }
        }

        /// <summary>
        /// Copied from StoreInfoSetting.RemainDays on each InitDatas.
        /// </summary>
        private int _trialDays;
        public int TrialDays
        {
            get { return this._trialDays; }
            set { this.SetProperty(ref this._trialDays, value); }
        }

        /// <summary>
        /// Holds at most one version, as built by SearchPurchasedVersions.
        /// </summary>
        private ObservableCollection<MYVersion> _versions;

        public ObservableCollection<MYVersion> Versions
        {
            get { return this._versions; }
            set { this.SetProperty(ref this._versions, value); }
        }

        public DelegateCommand AddPromoterCommand { get; set; }
        public DelegateCommand RenewCommand { get; set; }
        public DelegateCommand BuyCommand { get; set; }
    }
}
