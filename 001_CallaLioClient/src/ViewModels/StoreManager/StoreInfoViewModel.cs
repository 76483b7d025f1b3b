/*
 * Shows and edits the current store's profile by posting requests to the shop API and holding the
 * results in bindable properties. On load it fetches the store categories and then the store
 * record, copying each field twice: into editable properties and into S-prefixed display copies.
 * An address dictionary, filled from the server or replaced by the upload-address dialog, carries
 * province, city, detail address and coordinates to the save call. The edit, cancel and submit
 * commands always set EditVisibility and ShowVisibility opposite to each other. Submit validates
 * the form, saves, reloads and updates the shared StoreInfoSetting values, and it grants
 * product-module permissions on the save that completes a state-0 store.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.ViewModels.MainWindow;
using CallaLio.Client.Views.StoreManager;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using CallaLio.Service.AutoGen.Prod;
using Microsoft.Practices.Prism.Commands;
using System;

namespace CallaLio.Client.ViewModels.StoreManager
{
    using Result = CallaLio.Service.AutoGen.Obravan.Result;

    /// <summary>
    /// Every public property raises change notification through SetProperty, so commands assign the
    /// properties rather than the fields. Only InitProperties writes the fields directly, and it
    /// runs in the constructor before any view can bind.
    /// </summary>
    public class StoreInfoViewModel : BindableBase
    {
        /// <summary>
        /// Server ID of the store, taken from shop.getStore and sent back as ID on save. It stays 0
        /// if no load has succeeded.
        /// </summary>
        private int _storeId;
        /// <summary>
        /// Holds the keys province, city, address, lat and lng. LoadStoreInfo rebuilds it from the
        /// store record, the upload dialog replaces it wholesale, and OnSubmit reads it key by key.
        /// </summary>
        private Dictionary<string, string> _addresses;

        /// <summary>
        /// Editable values bound to the form; OnSubmit reads these, not the S-prefixed copies.
        /// </summary>
        private StoreType _selectedStoreType;
        private string _storeName;
        private string _storePhone;
        private Address _selectedProvince;
        private Address _selectedCity;
        private string _streetAddress;
        private string _bossName;
        private string _bossPhone;

        /// <summary>
        /// The detail address as shown. It is set from the server or the upload dialog, and
        /// CheckParameters requires it to be non-blank.
        /// </summary>
        private string _storeAddress;
        private Visibility _storeAddressVisibility;
        private Visibility _storeTypeWarnVisibility;
        private Visibility _storeNameWarnVisibility;
        private Visibility _addressWarnVisibility;
        private Visibility _storePhoneWarnVisibility;
        private Visibility _bossNameWarnVisibility;
        private Visibility _cancelVisibility;
        private Visibility _editVisibility;
        private Visibility _showVisibility;

        /// <summary>
        /// Display copies of the store fields, set only by LoadStoreInfo (SBossPhone also in
        /// InitProperties). Edits in the form do not change them until a save or cancel reloads
        /// from the server.
        /// </summary>
        private string _sStoreType;
        private string _sStoreName;
        private string _sStorePhone;
        private string _sStoreAddress;
        private string _sBossName;
        private string _sBossPhone;

        /// <summary>
        /// Filled by LoadStoreTypes; LoadStoreInfo picks SelectedStoreType from it by Id.
        /// </summary>
        public ObservableCollection<StoreType> StoreTypes { get; set; }

        public StoreType SelectedStoreType
        {
            get { return _selectedStoreType; }
            set { SetProperty(ref _selectedStoreType, value); }
        }

        public string StoreName
        {
            get { return _storeName; }
            set { SetProperty(ref _storeName, value); }
        }

        public string StorePhone
        {
            get { return _storePhone; }
            set { SetProperty(ref _storePhone, value); }
        }

        public Address SelectedProvince
        {
            get { return _selectedProvince; }
            set { SetProperty(ref _selectedProvince, value); }
        }

        public Address SelectedCity
        {
            get { return _selectedCity; }
            set { SetProperty(ref _selectedCity, value); }
        }

        public string StreetAddress
        {
            get { return _streetAddress; }
            set { SetProperty(ref _streetAddress, value); }
        }

        public string BossName
        {
            get { return _bossName; }
            set { SetProperty(ref _bossName, value); }
        }

        public string BossPhone
        {
            get { return _bossPhone; }
            set { SetProperty(ref _bossPhone, value); }
        }

        public Visibility StoreTypeWarnVisibility
        {
            get { return _storeTypeWarnVisibility; }
            set { SetProperty(ref _storeTypeWarnVisibility, value); }
        }

        public Visibility StoreNameWarnVisibility
        {
            get { return _storeNameWarnVisibility; }
            set { SetProperty(ref _storeNameWarnVisibility, value); }
        }

        public Visibility StorePhoneWarnVisibility
        {
            get { return _storePhoneWarnVisibility; }
            set { SetProperty(ref _storePhoneWarnVisibility, value); }
        }

        public Visibility AddressWarnVisibility
        {
            get { return _addressWarnVisibility; }
            set { SetProperty(ref _addressWarnVisibility, value); }
        }

        public Visibility BossNameWarnVisibility
        {
            get { return _bossNameWarnVisibility; }
            set { SetProperty(ref _bossNameWarnVisibility, value); }
        }

        public Visibility CancelVisibility
        {
            get { return _cancelVisibility; }
            set { SetProperty(ref _cancelVisibility, value); }
        }

        public Visibility EditVisibility
        {
            get { return _editVisibility; }
            set { SetProperty(ref _editVisibility, value); }
        }

        public Visibility ShowVisibility
        {
            get { return _showVisibility; }
            set { SetProperty(ref _showVisibility, value); }
        }

        public string SStoreType
        {
            get { return _sStoreType; }
            set { SetProperty(ref _sStoreType, value); }
        }

        public string SStoreName
        {
            get { return _sStoreName; }
            set { SetProperty(ref _sStoreName, value); }
        }

        public string SStorePhone
        {
            get { return _sStorePhone; }
            set { SetProperty(ref _sStorePhone, value); }
        }

        public string SStoreAddress
        {
            get { return _sStoreAddress; }
            set { SetProperty(ref _sStoreAddress, value); }
        }

        public string SBossName
        {
            get { return _sBossName; }
            set { SetProperty(ref _sBossName, value); }
        }

        public string SBossPhone
        {
            get { return _sBossPhone; }
            set { SetProperty(ref _sBossPhone, value); }
        }

        public string StoreAddress
        {
            get { return _storeAddress; }
            set { SetProperty(ref _storeAddress, value); }
        }

        public Visibility StoreAddressVisibility
        {
            get { return _storeAddressVisibility; }
            set { SetProperty(ref _storeAddressVisibility, value); }
        }

        public DelegateCommand LoadedCommand { get; set; }
        public DelegateCommand UploadAddressCommand { get; set; }
        public DelegateCommand CancelCommand { get; set; }
        public DelegateCommand EditCommand { get; set; }
        public DelegateCommand SubmitCommand { get; set; }

        /// <summary>
        /// No server call happens here; data loads only when LoadedCommand runs.
        /// </summary>
        public StoreInfoViewModel()
        {
            InitProperties();
            InitCommands();
        }

        /// <summary>
        /// 初始化属性
        /// </summary>
        private void InitProperties()
        {
            _addresses = new Dictionary<string, string>();
            StoreTypes = new ObservableCollection<StoreType>();

            // 默认不显示警告信息
            _storeTypeWarnVisibility = Visibility.Collapsed;
            _storeNameWarnVisibility = Visibility.Collapsed;
            _addressWarnVisibility = Visibility.Collapsed;
            _storePhoneWarnVisibility = Visibility.Collapsed;
            _bossNameWarnVisibility = Visibility.Collapsed;

            // CancelVisibility starts collapsed and only OnEdit makes it visible. Nothing sets it
            // back, so once shown it stays visible.
            _cancelVisibility = Visibility.Collapsed;
            _showVisibility = Visibility.Collapsed;
            _editVisibility = Visibility.Collapsed;

            // BossPhone comes from settings first so a value shows before loading; LoadStoreInfo
            // overwrites both copies when shop.getStore succeeds.
            _bossPhone = StoreInfoSetting.BossPhone;
            _sBossPhone = StoreInfoSetting.BossPhone;
            // StoreState 0 opens the form in edit mode, the same case in which OnLoaded shows its
            // tip; any other value opens the display panel.
            if (StoreInfoSetting.StoreState == 0)
            {
                _editVisibility = Visibility.Visible;
            }
            else
            {
                _showVisibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// 加载店铺类型
        /// </summary>
        private void LoadStoreTypes()
        {
            // Posts with no parameters. A null Data or a nonzero ErrCode leaves StoreTypes
            // unchanged and shows no message.
            var response = StandApi.SinglePost<Result>("shop.getCategoryList", new Dictionary<string, string>());
            if ((response.Data != null) && (response.Data.ErrCode == 0))
            {
                // Data carries the category list as a JSON string, and each entry keeps only Id
                // and Name. Items are appended without clearing the collection, and OnLoaded is
                // the only caller in this class.
                var shopModels = JsonSerializerHelper.DeserializeFromJson<List<SResponseCategoryList>>(response.Data.Data);
                if (shopModels != null)
                {
                    foreach (var shopModel in shopModels)
                    {
                        StoreTypes.Add(new StoreType
                        {
                            Id = shopModel.Id,
                            Name = shopModel.Name
                        });
                    }
                }
            }
        }

        /// <summary>
        /// 加载店铺信息
        /// </summary>
        private void LoadStoreInfo()
        {
            // Cleared first so the Add calls below never meet an existing key. If the request
            // fails, the dictionary stays empty and OnSubmit sends no address fields.
            _addresses.Clear();
            var response = StandApi.SinglePost<SStore>("shop.getStore", new Dictionary<string, string>
            {
                {"storeCode", StoreInfoSetting.StoreCode}
            });
            if ((response.Data != null) && (response.Data.ErrCode == 0))
            {
                var shopModel = response.Data;
                if (shopModel != null)
                {
                    _storeId = shopModel.ID;
                    // This needs StoreTypes loaded already. For example, TradeClass 5 with no
                    // category of Id 5 falls back to the first category, and an empty list leaves
                    // the selection null and SStoreType empty.
                    SelectedStoreType = StoreTypes.FirstOrDefault(s => s.Id == shopModel.TradeClass);
                    if (SelectedStoreType == null)
                    {
                        SelectedStoreType = StoreTypes.FirstOrDefault();
                    }

                    SStoreType = SelectedStoreType == null ? string.Empty : SelectedStoreType.Name;
                    
                    StoreName = shopModel.Name;
                    SStoreName = shopModel.Name;

                    StorePhone = shopModel.StorePhone;
                    SStorePhone = shopModel.StorePhone;

                    // Only the codes come back from the server, so these Address objects carry
                    // just Code.
                    SelectedProvince = new Address { Code = shopModel.Province };
                    SelectedCity = new Address { Code = shopModel.City };

                    StoreAddress = shopModel.DetailAddress;
                    StoreAddressVisibility = string.IsNullOrWhiteSpace(StoreAddress) ? Visibility.Collapsed : Visibility.Visible;
                    
                    // StreetAddress is reset on each load; the full address lives in StoreAddress.
                    StreetAddress = string.Empty;
                    // A blank detail address shows as placeholder text in the display copy while
                    // StoreAddress stays blank, so CheckParameters still rejects it.
                    SStoreAddress = string.IsNullOrWhiteSpace(StoreAddress) ? "未上传" : StoreAddress;
                    
                    BossName = shopModel.OwnerName;
                    SBossName = shopModel.OwnerName;
                    
                    BossPhone = shopModel.OwnerPhone;
                    SBossPhone = shopModel.OwnerPhone;

                    // Province and city are stored as their integer text, so OnSubmit's int.Parse
                    // reads them back; for example, 12 is stored as "12" and parses back to 12.
                    _addresses.Add("province", shopModel.Province.ToString());
                    _addresses.Add("city", shopModel.City.ToString());
                    _addresses.Add("address", string.IsNullOrWhiteSpace(shopModel.DetailAddress) ? string.Empty : shopModel.DetailAddress.Trim());
                    // Lat and Lng pass through unchanged as strings.
                    _addresses.Add("lat", shopModel.Lat);
                    _addresses.Add("lng", shopModel.Lng);
                }
            }
        }

        /// <summary>
        /// 初始化命令
        /// </summary>
        private void InitCommands()
        {
            // Each command runs its handler unconditionally; none has a can-execute check.
            LoadedCommand = new DelegateCommand(OnLoaded);
            UploadAddressCommand = new DelegateCommand(OnUploadAddress);
            CancelCommand = new DelegateCommand(OnCancel);
            EditCommand = new DelegateCommand(OnEdit);
            SubmitCommand = new DelegateCommand(OnSubmit);
        }

        /// <summary>
        /// 加载窗体
        /// </summary>
        private void OnLoaded()
        {
            // The tip is modal, so loading waits until it is closed.
            if (StoreInfoSetting.StoreState == 0)
            {
                new MessageTipWindow("请完善店铺信息").ShowDialog();
            }
            // Types must load first because LoadStoreInfo matches the store's TradeClass against
            // StoreTypes.
            LoadStoreTypes();
            LoadStoreInfo();
        }

        /// <summary>
        /// 上传地址
        /// </summary>
        private void OnUploadAddress()
        {
            var uploadAddressWindow = new UploadAddressWindow();
            var result = uploadAddressWindow.ShowDialog();
            // ShowDialog returns a nullable bool, and only an explicit true applies the result.
            // Closing or cancelling the dialog leaves the address untouched.
            if (result != null && result.Value)
            {
                var uploadAddressViewModel = uploadAddressWindow.DataContext as UploadAddressViewModel;
                if (uploadAddressViewModel != null)
                {
                    // The dialog's dictionary object replaces the field, so its keys, not the
                    // previous ones, go to OnSubmit. If it has no address key, StoreAddress keeps
                    // its old text.
                    _addresses = uploadAddressViewModel.Addresses;
                    if (_addresses.ContainsKey("address"))
                    {
                        StoreAddress = _addresses["address"];
                    }
                }

                // This runs even if the DataContext was not an UploadAddressViewModel, and it
                // clears any address warning left by CheckParameters.
                StoreAddressVisibility = string.IsNullOrWhiteSpace(StoreAddress) ? Visibility.Collapsed : Visibility.Visible;
                AddressWarnVisibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void OnCancel()
        {
            // Reloading from the server discards unsaved edits, including an address picked in the
            // upload dialog, because the current _addresses dictionary is cleared and rebuilt.
            EditVisibility = Visibility.Collapsed;
            ShowVisibility = Visibility.Visible;

            LoadStoreInfo();
        }

        /// <summary>
        /// 编辑
        /// </summary>
        private void OnEdit()
        {
            // Form fields keep their current values; nothing is reloaded when entering edit mode.
            EditVisibility = Visibility.Visible;
            ShowVisibility = Visibility.Collapsed;
            CancelVisibility = Visibility.Visible;
        }

        /// <summary>
        /// 提交
        /// </summary>
        private void OnSubmit()
        {
            if (CheckParameters())
            {
                // SelectedStoreType is non-null here because CheckParameters rejects a missing
                // type. State 1 is sent with every save.
                var store = new SStore
                {
                    ID = _storeId,
                    Code = StoreInfoSetting.StoreCode,
                    Name = StoreName,
                    TradeClass = SelectedStoreType.Id,
                    StorePhone = StorePhone,
                    OwnerName = BossName,
                    OwnerPhone = BossPhone,
                    State = 1
                };

                // Each address field is copied only if its key exists; a missing key leaves the
                // SStore default. int.Parse needs the stored text to be an integer.
                if (_addresses.ContainsKey("province"))
                {
                    store.Province = int.Parse(_addresses["province"]);
                }

                if (_addresses.ContainsKey("city"))
                {
                    store.City = int.Parse(_addresses["city"]);
                }

                if (_addresses.ContainsKey("lng"))
                {
                    store.Lng = _addresses["lng"];
                }

                if (_addresses.ContainsKey("lat"))
                {
                    store.Lat = _addresses["lat"];
                }

                if (_addresses.ContainsKey("address"))
                {
                    store.DetailAddress = _addresses["address"];
                }

                // The store travels as a JSON string next to the store code.
                var response = StandApi.SinglePost<Result>("shop.saveStore", new Dictionary<string, string>
                    {
                        {"store", JsonSerializerHelper.SerializerToJson(store)},
                        {"storeCode", StoreInfoSetting.StoreCode}
                    });
                // response.Data is checked for null here, as on the load paths.
                if (response == null || response.Data == null)
                {
                    // A missing response or Data gives a generic failure tip; nothing is reloaded
                    // and edit mode stays on.
                    new MessageTipWindow("保存失败").ShowDialog();
                }
                else if (response.Data.ErrCode != 0)
                {
                    // The server's ErrMsg is shown as is, and the form stays in edit mode for
                    // another try.
                    new MessageTipWindow(response.Data.ErrMsg).ShowDialog();
                }
                else
                {
                    // After a successful save the form reloads from the server, so both the
                    // editable fields and the display copies show what was saved. It then switches
                    // to display mode.
                    LoadStoreInfo();
                    EditVisibility = Visibility.Collapsed;
                    ShowVisibility = Visibility.Visible;

                    // Pushes the new name to the main window's view model when its DataContext is
                    // that type.
                    var mainWindowViewModel = App.Current.MainWindow.DataContext as MainWindowViewModel;
                    if (mainWindowViewModel != null)
                    {
                        mainWindowViewModel.StoreName = StoreName;
                    }

                    // StoreState is read here before it is set to 1 below, so the permission grant
                    // runs only on the save that completes a state-0 store.
                    if (StoreInfoSetting.StoreState == 0)
                    {
                        // --- 为当前门店授权商品模块功能
                        var response1 = StandApi.SinglePost<Result>("mod-prod.grantStoreModPerm", new Dictionary<string, string>
                        {
                            {"storeCode", StoreInfoSetting.StoreCode}
                        });
                        // The permission query runs only after the grant has succeeded. Any
                        // failure in either call produces no message, and the save still counts as
                        // done.
                        if (response1 != null && response1.Data != null && response1.Data.ErrCode == 0)
                        {
                            var response2 = StandApi.SinglePost<StoreAuth>("mod-prod.queryStoreModPerm", new Dictionary<string, string>
                            {
                                {"storeCode", StoreInfoSetting.StoreCode}
                            });
                            // Authorised equal to 2 marks the store official; every other value,
                            // including trial and expired, sets IsOfficial false.
                            if (response2 != null && response2.Data != null)
                            {
                                // --- 1.已授权；2.正式授权；0.试用；-1.已过期
                                StoreInfoSetting.IsOfficial = response2.Data.Authorised == 2;

                                // --- 剩余天数
                                var days = DateTimeConverer.UnixTimeStampToDays((int)response2.Data.RemainingTime);
                                // Negative remaining days are stored as 0; for example, -3 becomes
                                // 0 and 12 stays 12.
                                StoreInfoSetting.RemainDays = days >= 0 ? days : 0;
                            }
                        }
                    }

                    // These settings update after every successful save, whether or not the
                    // permission calls succeeded. StoreState 1 makes the next open start in
                    // display mode.
                    StoreInfoSetting.StoreName = StoreName;
                    StoreInfoSetting.StoreState = 1;
                    StoreInfoSetting.LoginEmpName = BossName;
                    StoreInfoSetting.StoreAddress = StoreAddress;
                }
            }
        }

        /// <summary>
        /// 验证参数
        /// </summary>
        /// <returns></returns>
        private bool CheckParameters()
        {
            // All warnings are cleared first so that only the first failing field shows one.
            StoreTypeWarnVisibility = Visibility.Collapsed;
            StoreNameWarnVisibility = Visibility.Collapsed;
            AddressWarnVisibility = Visibility.Collapsed;
            StorePhoneWarnVisibility = Visibility.Collapsed;
            BossNameWarnVisibility = Visibility.Collapsed;

            // Fields are checked in the order type, name, phone, address, owner name. For example,
            // a whitespace-only StoreName shows its warning and returns false before StorePhone is
            // checked.
            if (SelectedStoreType == null)
            {
                StoreTypeWarnVisibility = Visibility.Visible;
                return false;
            }
            if (string.IsNullOrWhiteSpace(StoreName))
            {
                StoreNameWarnVisibility = Visibility.Visible;
                return false;
            }
            if (string.IsNullOrWhiteSpace(StorePhone))
            {
                StorePhoneWarnVisibility = Visibility.Visible;
                return false;
            }
            // A blank address also hides the address text and shows the address warning instead; a
            // successful upload in OnUploadAddress later clears that warning.
            if (string.IsNullOrWhiteSpace(StoreAddress))
            {
                StoreAddressVisibility = Visibility.Collapsed;
                AddressWarnVisibility = Visibility.Visible;
                return false;
            }
            if (string.IsNullOrWhiteSpace(BossName))
            {
                BossNameWarnVisibility = Visibility.Visible;
                return false;
            }
            return true;
        }
    }
}
