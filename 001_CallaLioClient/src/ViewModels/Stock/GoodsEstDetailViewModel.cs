/*
 * Lets the user edit which goods a service consumes, and how much of each, in two lists: available
 * goods and goods already set for the service. The constructor starts a background load of the
 * full goods catalogue, which marks set goods that have left the catalogue and then fills both
 * lists on the UI thread. Search, add and delete move items between the two lists and keep the
 * empty-list warnings current. Save compares the edited list with the setting's original goods and
 * posts one dose list to the server, which also flags removed goods as deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Stock;
using Microsoft.Practices.Prism.Commands;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.ViewModels.Common;
using Obravan = CallaLio.Service.AutoGen.Obravan;
using Prod = CallaLio.Service.AutoGen.Prod;

namespace CallaLio.Client.ViewModels.Stock
{
    public class EstServiceDetailViewModel : BindableBase
    {
        private ServiceSetting _editServiceSetting;
        /// <summary>
        /// Refers to the same collection object as the setting's SettedGoodses, not a copy. Save
        /// compares against it to find goods the user removed. Because SignDeletedGoods changes
        /// items in place, its items also carry the IsDeleted flags.
        /// </summary>
        private ObservableCollection<SGoods> _backupGoodses;
        public EstServiceDetailViewModel(ServiceSetting setting)
        {
            _editServiceSetting = setting;
            _backupGoodses = _editServiceSetting.SettedGoodses;
            // Commands are assigned after the load starts; the load finishes on the dispatcher
            // later, so lists may still be null while the window first shows.
            this.LoadDatas();
            SearchGoodsCommand = new DelegateCommand(this.OnSearchGoods);
            DeleteSettedGoodsCommand = new DelegateCommand<SGoods>(this.OnDeleteSettedGoods);
            SaveCommand = new DelegateCommand(this.OnSave);
        }      
         
        #region Properties
        private Visibility _loadingVisibility;
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { this.SetProperty(ref _loadingVisibility, value); }
        }
        private bool? _dialogResult;
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { this.SetProperty(ref _dialogResult, value); }
        }
        private String _searchCondition;
        public String SearchCondition
        {
            get { return _searchCondition; }
            set { this.SetProperty(ref _searchCondition, value); }
        }
        /// <summary>
        /// Full catalogue from the last load; search and delete read from it, and it is never
        /// filtered itself.
        /// </summary>
        private ObservableCollection<SGoods> _allGoodses;
        private ObservableCollection<SGoods> _setGoodses;
        public ObservableCollection<SGoods> SetGoodses
        {
            get { return _setGoodses; }
            set { this.SetProperty(ref _setGoodses, value); }
        }
        private SGoods _selectedSetGoods;
        public SGoods SelectedSetGoods
        {
            get { return _selectedSetGoods; }
            set { 
                this.SetProperty(ref _selectedSetGoods, value);
            }
        }
        private ObservableCollection<SGoods> _settedGoodses;
        public ObservableCollection<SGoods> SettedGoodses
        {
            get { return _settedGoodses; }
            set { this.SetProperty(ref _settedGoodses, value); }
        }
        private Visibility _noSetGoodsWarnVisibility;
        public Visibility NoSetGoodsWarnVisibility
        {
            get { return _noSetGoodsWarnVisibility; }
            set { this.SetProperty(ref _noSetGoodsWarnVisibility, value); }
        }
        private Visibility _noSettedGoodsWarnVisibility;
        public Visibility NoSettedGoodsWarnVisibility
        {
            get { return _noSettedGoodsWarnVisibility; }
            set { this.SetProperty(ref _noSettedGoodsWarnVisibility, value); }
        }
        public DelegateCommand SearchGoodsCommand { get; set; }
        public DelegateCommand<SGoods> DeleteSettedGoodsCommand { get; set; }
        public DelegateCommand SaveCommand { get; set; }
        #endregion

        private void LoadDatas()
        {
            LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(() =>
                {
                    // Runs off the UI thread. Only fields are written here; bound properties are
                    // set inside the dispatcher callback below.
                    ObservableCollection<SGoods> goodses = DomainDataHelper.GetSGoodses(0, string.Empty);
                    _allGoodses = goodses;
                    this.SignDeletedGoods();
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.SetGoodses = _allGoodses;
                        SettedGoodses = _editServiceSetting.SettedGoodses;
                        // Sorting by the boolean puts false before true, so goods still in the
                        // catalogue come first and removed ones sink to the end. The new
                        // collection also leaves the setting's own collection unchanged by later
                        // add and delete.
                        SettedGoodses = new ObservableCollection<SGoods>(SettedGoodses.OrderBy(g => g.IsDeleted));
                        // Takes already-set goods out of the available list so no goods shows in
                        // both lists.
                        this.RemoveSettedService(this.SetGoodses.ToList());
                        RefreshStates();
                        LoadingVisibility = Visibility.Collapsed;
                    }));
                });
        }

        private void RefreshStates()
        {
            this.NoSetGoodsWarnVisibility = this.SetGoodses.Any() ? Visibility.Collapsed : Visibility.Visible;
            this.NoSettedGoodsWarnVisibility = this.SettedGoodses.Any() ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// A set goods counts as deleted when no catalogue item shares its Id. For example, with
        /// catalogue Ids {1,2} and set Ids {2,5}, goods 5 gets IsDeleted = true and goods 2 gets
        /// false.
        /// </summary>
        private void SignDeletedGoods()
        {
            foreach (var gd in _editServiceSetting.SettedGoodses)
            {
                gd.IsDeleted = _allGoodses.All(g => g.Id != gd.Id);
            }
        }

        /// <summary>
        /// Builds a new collection of the given goods whose Id is not already set, then replaces
        /// SetGoodses with it rather than editing the bound list. Before the first load completes
        /// SettedGoodses is null, so it falls back to the setting's collection.
        /// </summary>
        private void RemoveSettedService(List<SGoods> originalGoodses)
        {
            ObservableCollection<SGoods> rtnColl = new ObservableCollection<SGoods>();
            var settedGoodses = SettedGoodses ?? _editServiceSetting.SettedGoodses;
            foreach (var gd in originalGoodses)
            {
                var existGoods = settedGoodses.FirstOrDefault(g => g.Id == gd.Id);
                if (existGoods == null)
                {
                    rtnColl.Add(gd);
                }
            }
            this.SetGoodses = rtnColl;
        }

        private void OnSearchGoods()
        {
            List<SGoods> waitAddGoodses = new List<SGoods>();
            if (string.IsNullOrWhiteSpace(this.SearchCondition) == false)
            {
                // A query of only ASCII letters and digits is matched, ignoring case, as a
                // substring of FirstLetters; any other query (for example one with spaces or
                // non-Latin text) is matched against Name. "ab" matches FirstLetters "xAbc".
                if (System.Text.RegularExpressions.Regex.IsMatch(this.SearchCondition.Trim(), @"^[0-9A-Za-z]+$"))
                {
                    waitAddGoodses = this._allGoodses.Where(g => g.FirstLetters.ToUpper()
                        .Contains(this.SearchCondition.Trim().ToUpper())).ToList();
                }
                else
                {
                    waitAddGoodses = this._allGoodses.Where(g => g.Name.ToUpper()
                        .Contains(this.SearchCondition.Trim().ToUpper())).ToList();
                }
            }
            else
            {
                // An empty or whitespace query restores the whole catalogue, minus goods that are
                // already set.
                waitAddGoodses = _allGoodses.ToList();
            }
            this.RemoveSettedService(waitAddGoodses);
            this.RefreshStates();
        }

        public void OnAddGoods()
        {
            if (SelectedSetGoods != null)
            {
                // If the goods was in the original setting, its server dose Id is copied back, so
                // re-adding it after a delete sends the existing record Id rather than a new one.
                var orignal = _backupGoodses.FirstOrDefault(g=>g.Id == SelectedSetGoods.Id);
                if (orignal != null)
                {
                    SelectedSetGoods.DosageId = orignal.DosageId;
                }
                // New goods go to the top of the set list, ahead of the deleted goods sorted to
                // the end.
                SettedGoodses.Insert(0, SelectedSetGoods);
                SetGoodses.Remove(SelectedSetGoods);
                this.RefreshStates();
            }
        }

        private void OnDeleteSettedGoods(SGoods goods)
        {
            if (goods != null)
            {
                // Goods no longer in the catalogue are only dropped. Others are appended to the
                // available list even if they do not match the current search text.
                if (goods.IsDeleted == false)
                {
                    var addToSet = _allGoodses.FirstOrDefault(g => g.Id == goods.Id);
                    if (addToSet != null)
                    {
                        SetGoodses.Add(addToSet);
                    }
                }
                
                SettedGoodses.Remove(goods);
                this.RefreshStates();
            }
        }

        private void OnSave()
        {
            if (SettedGoodses.Any() == false)
            {
                new MessageTipWindow("未添加任何商品").ShowDialog();
                return;
            }
            //给要删除的商品挑出来，并提示，确定后删除
            if (SettedGoodses.Any(g => g.IsDeleted))
            {
                bool? dr = new ConfirmTipWindow("已经删除商品将会被清除，是否保存？",true,360,150).ShowDialog();
                if (dr != null && dr == true)
                {
                    // Goods flagged as no longer in stock are dropped only when the user confirms.
                    SettedGoodses = new ObservableCollection<SGoods>(SettedGoodses.Where(g=>g.IsDeleted == false));
                    if(SettedGoodses.Any() == false)
                    {
                        new MessageTipWindow("未添加任何商品").ShowDialog();
                        return;
                    }
                }
                else
                {
                    // If the user declines, nothing is sent and the dialog stays open.
                    return;
                }
            }
            // Every goods still in the list is sent with IsDeleted = false and its DosageId as the
            // server record Id.
            var serverDoseInfos = new List<Obravan.SServerDoseInfo>();
            foreach (var gd in SettedGoodses)
            {
                serverDoseInfos.Add(new Obravan.SServerDoseInfo {GoodsId = gd.Id, Number = gd.Dosage,IsDeleted = false,ServerDoseId = gd.DosageId});
            }
            //所有原有的商品中，把没有的加进去设置为删除
            foreach (var backup in _backupGoodses)
            {
                var dose = serverDoseInfos.FirstOrDefault(g => g.GoodsId == backup.Id);
                if (dose == null)
                {
                    serverDoseInfos.Add(new Obravan.SServerDoseInfo { GoodsId = backup.Id, Number = backup.Dosage, IsDeleted = true, ServerDoseId = backup.DosageId });
                }
            }
            Dictionary<String, String> arguments = new Dictionary<string, string>
                {
                    {"storeCode",StoreInfoSetting.StoreCode},
                    {"serviceId",this._editServiceSetting.ServiceId.ToString()},
                    {"serverDoseList",JsonSerializerHelper.SerializerToJson(serverDoseInfos)},
                    { "createBy",StoreInfoSetting.LoginEmpId.ToString()}
                };
            // Posts synchronously on the UI thread, so the window waits until the call returns.
            var saveResult = CallaLio.Service.StandApi.SinglePost<Prod.Result>("mod-store-warehouse.updateMaterialUsage", arguments);
            if (saveResult != null && saveResult.Data != null)
            {
                // Only ErrCode 0 counts as success and sets DialogResult to true. Other codes show
                // the server's ErrMsg, and a missing result or Data shows a generic failure
                // message; in both cases the dialog stays open.
                if (saveResult.Data.ErrCode == 0)
                {
                    DialogResult = true;
                }
                else
                {
                    new MessageTipWindow(saveResult.Data.ErrMsg).ShowDialog();
                }
            }
            else
            {
                new MessageTipWindow("保存失败").ShowDialog();
            }
        }
    }

    #region GoodsEst 商品估计用量
    /// <summary>
    /// Plain data holder pairing a goods name and spec with stock and estimate figures; it has no
    /// behaviour of its own.
    /// </summary>
    public class GoodsEst
    {
        public string GoodsName { get; set; }
        public string Spec { get; set; }
        public int LastRec { get; set; }
        public decimal StandardAmount { get; set; }
        public double EstResult { get; set; }
    }
    #endregion
}
