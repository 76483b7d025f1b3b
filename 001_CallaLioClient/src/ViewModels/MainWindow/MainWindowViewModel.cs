/*
 * Builds and drives the main shell window: a two-level navigation menu, a content area that loads
 * a XAML user control for the chosen entry, a tray icon, and the window's custom close, minimise,
 * resize and drag behaviour. The constructor builds the menu tree from fixed entries, filters it
 * for non-admin users and publishes it to GlobalSetting.AllMenus. Nothing that touches the window
 * runs until LoadedCommand hands over the window, stores it in _mainWindow, refreshes the store's
 * authorisation settings and opens the cashier entry. Clicks on the menus, the tray items and
 * SetMeunContent all go through OnMenuItemClick. OnMenuItemClick fills the second-level list,
 * loads the content and keeps the highlight state consistent.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Com.Line.Api.Sdk;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.MainWindow;
using CallaLio.Client.Views.Login;
using CallaLio.Client.Views.MainWindow;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Prod;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using MenuItem = CallaLio.Client.Models.MainWindow.MenuItem;
using UserControl = System.Windows.Controls.UserControl;

namespace CallaLio.Client.ViewModels.MainWindow
{
    /// <summary>
    /// View model bound to the main window; BindableBase.SetProperty raises change notifications
    /// for the bindable properties.
    /// </summary>
    public class MainWindowViewModel : BindableBase
    {
        #region Private Member

        /// <summary>
        /// Window position and size saved just before OnResize enlarges the window to the work
        /// area, and put back on the next toggle.
        /// </summary>
        private Rect _originalRect;
        /// <summary>
        /// Tracks OnResize's own maximised state; WindowState is never set to Maximized here, so
        /// this flag alone decides which way the toggle goes.
        /// </summary>
        private bool _isMaximized;
        private string _storeName;
        /// <summary>
        /// Null until OnLoaded receives the window, and every window-related handler checks for
        /// null first, so commands fired earlier do nothing.
        /// </summary>
        private Views.MainWindow.MainWindow _mainWindow;
        private ObservableCollection<MenuItem> _parentMenuItems;
        private MenuItem _parentSelectedMeunItem;
        private ObservableCollection<MenuItem> _childrenMenuItems;
        private MenuItem _childrenSelectedMenuItem;
        private Visibility _childrenMenuVisibility;
        private UserControl _meunContent;
        /// <summary>
        /// Entries reachable only by id through SetMeunContent; they never appear in either menu
        /// list.
        /// </summary>
        private List<MenuItem> _otherMenus;
        /// <summary>
        /// True while the second-level list holds the store-setting entries; set from ids starting
        /// with "700" in OnMenuItemClick and checked by OnExpandedStoreSetting and SetMeunContent.
        /// </summary>
        private bool _isStoreSettingExpanded;

        #endregion Private Member

        #region Public Members

        public string StoreName
        {
            get { return _storeName; }
            set { SetProperty(ref _storeName, value); }
        }

        public ObservableCollection<MenuItem> ParentMeunItems
        {
            get { return _parentMenuItems; }
            set { SetProperty(ref _parentMenuItems, value); }
        }

        public MenuItem ParentSelectedMeunItem
        {
            get { return _parentSelectedMeunItem; }
            set
            {
                // The return value of SetProperty is ignored, so selecting the same item again
                // still reloads its content; a null value, as when a selection is cleared, loads
                // nothing.
                SetProperty(ref _parentSelectedMeunItem, value);
                if (value != null)
                    OnMenuItemClick(value);
            }
        }

        public ObservableCollection<MenuItem> ChildrenMeunItems
        {
            get { return _childrenMenuItems; }
            set { SetProperty(ref _childrenMenuItems, value); }
        }

        public MenuItem ChildrenSelectedMenuItem
        {
            get { return _childrenSelectedMenuItem; }
            set
            {
                // Same pattern as the parent setter: every non-null assignment runs
                // OnMenuItemClick, even if the item was already selected.
                SetProperty(ref _childrenSelectedMenuItem, value);
                if (value != null)
                    OnMenuItemClick(value);
            }
        }

        public Visibility ChildrenMenuVisibility
        {
            get { return _childrenMenuVisibility; }
            set { SetProperty(ref _childrenMenuVisibility, value); }
        }

        public UserControl MeunContent
        {
            get { return _meunContent; }
            set { SetProperty(ref _meunContent, value); }
        }

        /// <summary>
        /// Takes the window itself as the command parameter; OnLoaded keeps it for the other
        /// commands.
        /// </summary>
        public DelegateCommand<Views.MainWindow.MainWindow> LoadedCommand { get; set; }
        public DelegateCommand CloseCommand { get; set; }
        public DelegateCommand MinimizeCommand { get; set; }
        public DelegateCommand ResizeCommand { get; set; }
        public DelegateCommand DragMoveCommand { get; set; }
        public DelegateCommand BaseSetCommand { get; set; }
        public DelegateCommand ExpandStoreSettingCommand { get; set; }

        public DelegateCommand SwitchAccountCommand { get; set; }

        #endregion Public Members

        #region Constructor

        /// <summary>
        ///  初始化
        /// </summary>
        public MainWindowViewModel()
        {
            // Fields are set directly rather than through the properties, so no change
            // notifications fire while the object is still being built.
            _storeName = StoreInfoSetting.StoreName;
            _childrenMenuVisibility = Visibility.Collapsed;
            // The tray icon is set up before the menus, so it exists from construction on, but its
            // handlers do nothing until OnLoaded sets _mainWindow.
            InitNotifyIcon();
            _parentMenuItems = new ObservableCollection<MenuItem>();
            _childrenMenuItems = new ObservableCollection<MenuItem>();
            // The menu build reads StoreInfoSetting.IsAdmin, so the login settings must already be
            // filled in when this view model is created.
            InitMenuItems();
            // Commands are created last; they reference handlers that depend on the menu
            // collections built just above.
            InitCommands();
        }

        #endregion Constructor

        #region Private Method

        /// <summary>
        /// 初始化Command
        /// </summary>
        private void InitCommands()
        {
            LoadedCommand = new DelegateCommand<Views.MainWindow.MainWindow>(OnLoaded);
            CloseCommand = new DelegateCommand(OnClose);
            MinimizeCommand = new DelegateCommand(OnMinimize);
            ResizeCommand = new DelegateCommand(OnResize);
            DragMoveCommand = new DelegateCommand(OnDragMove);
            BaseSetCommand = new DelegateCommand(OnBaseSet);
            ExpandStoreSettingCommand = new DelegateCommand(OnExpandedStoreSetting);
            SwitchAccountCommand = new DelegateCommand(OnSwitchAccount);
        }

        /// <summary>
        /// 托盘
        /// </summary>
        private void InitNotifyIcon()
        {
            // The icon is held only in this local variable; its context menu and double-click
            // handler connect it to this view model.
            var notifyIcon = new NotifyIcon();
            notifyIcon.BalloonTipText = "青禾美助理";
            notifyIcon.ShowBalloonTip(2000);
            notifyIcon.Text = "青禾美助理";
            // The Icon constructor reads this .ico file from the application folder at once, so
            // the file must be present there when the view model is built.
            notifyIcon.Icon = new Icon(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources/Images/Notify/Logo_01.ico"));
            notifyIcon.Visible = true;
            var showMenuItem = new System.Windows.Forms.MenuItem("打开美助理");
            showMenuItem.Click += InitNotifyShow;
            var closeMenuItem = new System.Windows.Forms.MenuItem("退出美助理");
            closeMenuItem.Click += InitNotifyClose;
            var menuItems = new[] { showMenuItem, closeMenuItem };
            // The tray menu has two entries, show and exit, wired to the same handlers the window
            // uses for restoring and confirmed closing.
            notifyIcon.ContextMenu = new System.Windows.Forms.ContextMenu(menuItems);
            notifyIcon.MouseDoubleClick += (o, e) =>
            {
                if (e.Button == MouseButtons.Left)
                {
                    // The tray icon is created in the constructor, before OnLoaded assigns
                    // _mainWindow, so a double-click that arrives early must find it null and do
                    // nothing; otherwise it acts as the "open" item.
                    InitNotifyShow(o, e);
                }
            };
        }

        /// <summary>
        /// 初始化菜单栏
        /// </summary>
        private void InitMenuItems()
        {
                // Replaces the empty collection made in the constructor; entries are appended in
                // the order they are shown.
                _parentMenuItems = new ObservableCollection<MenuItem>();
                #region 首页
                // Ids are five-digit strings whose first two digits group a top-level entry with
                // its children; for example 40000 has children 40001 and 40002. ModuleFlag values
                // are distinct powers of two, from 1 for store settings to 128 for stock.
                _parentMenuItems.Add(new MenuItem
                {
                    Id = "10000",
                    Name = "首页",
                    IsHomePage = true,
                    IsCashierEnabled = true,
                    Level = 1,
                    Url = @"../../Views/HomePage/HomePageControl.xaml",
                    ModuleFlag = 2
                });
            #endregion

                #region 收银台
                // The first three top-level entries are the only ones that set IsCashierEnabled to
                // true. They survive the non-admin filter further down, and
                // SetMeunContent("20000") in OnLoaded depends on this cashier entry being present.
                _parentMenuItems.Add(new MenuItem
                {
                    Id = "20000",
                    Name = "收银",
                    IsCashierEnabled = true,
                    Level = 1,
                    Url = @"../../Views/Cashier/CashierControl.xaml",
                    ModuleFlag = 4
                });
            #endregion

                #region 订单
                _parentMenuItems.Add(new MenuItem
                {
                    Id = "30000",
                    Name = "订单",
                    IsCashierEnabled = true,
                    Level = 1,
                    Url = @"../../Views/Order/OrderCenterControl.xaml",
                    ModuleFlag = 8
                });
            #endregion

            #region 会员管理
            // This entry has no Url, so clicking it goes through its Children branch in
            // OnMenuItemClick and shows its first child's content instead.
            var vipMenu = new MenuItem
            {
                Id = "40000",
                Name = "会员",
                IsCashierEnabled = false,
                Level = 1,
                ModuleFlag = 16,
            };
            _parentMenuItems.Add(vipMenu);
            // Each child points back to its parent through Parent; the highlight code in
            // OnMenuItemClick compares Parent.Id against the top-level items.
            vipMenu.Children.Add(new MenuItem
            {
                Id = "40001",
                Parent = vipMenu,
                Name = "会员名单",
                ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainVipMember_01.png",
                ChildSelectedImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainVipMember_02.png",
                Url = @"../../Views/VipManager/VipMemberControl.xaml"
            });
            vipMenu.Children.Add(new MenuItem
            {
                Id = "40002",
                Parent = vipMenu,
                Name = "会员营销",
                ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainVipActivity_01.png",
                ChildSelectedImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainVipActivity_02.png",
                Url = @"../../Views/Activity/VipPromotion/VipPromotionControl.xaml"
            });
            #endregion

            #region 营销管理
            // Top-level entries with children carry no Url of their own; OnMenuItemClick opens
            // their first child.
            var activityMenu = new MenuItem
            {
                Id = "80000",
                Name = "营销",
                Level = 1,
                ModuleFlag = 32
            };
            _parentMenuItems.Add(activityMenu);
            activityMenu.Children.Add(new MenuItem
                {
                    Id = "80001",
                    Parent = activityMenu,
                    Name = "开卡营销活动",
                    ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainStoreVipType_01.png",
                    ChildSelectedImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainStoreVipType_02.png",
                    Url = @"../../Views/VipManager/OpenActivityControl.xaml"
                });
            activityMenu.Children.Add(new MenuItem
                {
                    Id = "80002",
                    Parent = activityMenu,
                    Name = "充值营销活动",
                    ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainRechargeCardActivity_01.png",
                    ChildSelectedImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainRechargeCardActivity_02.png",
                    Url = @"../../Views/VipManager/RechargeActivityControl.xaml"
                });
            activityMenu.Children.Add(new MenuItem
            {
                Id = "80003",
                Parent = activityMenu,
                Name = "短信营销",
                ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainMsgActivity_01.png",
                ChildSelectedImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainMsgActivity_02.png",
                Url = @"../../Views/Activity/MsgPromotion/BlessingMsgControl.xaml"
            });
            activityMenu.Children.Add(new MenuItem()
            {
                Id = "80004", 
                Parent = activityMenu, 
                Name = "员工分红", 
                ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainEBonus_01.png",
                ChildSelectedImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainEBonus_02.png",
                Url = @"../../Views/Activity/EmpBonus/EmployeeBonusControl.xaml"
            });
            activityMenu.Children.Add(new MenuItem()
            {
                Id = "80005",
                Parent = activityMenu,
                Name = "散客营销",
                ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainTouristsActivity_01.png",
                ChildSelectedImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainTouristsActivity_02.png",
                Url = @"../../Views/Activity/TouristsPromotion/TouristsPromotionControl.xaml"
            });

            activityMenu.Children.Add(new MenuItem()
            {
                Id = "80006",
                Parent = activityMenu,
                Name = "现金券",
                ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainCashCoupon_01.png",
                ChildSelectedImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainCashCoupon_02.png",
                Url = @"../../Views/Activity/Coupon/CashCouponControl.xaml"
            });
            activityMenu.Children.Add(new MenuItem()
            {
                Id = "80007",
                Parent = activityMenu,
                Name = "抽奖",
                ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainPrize_01.png",
                ChildSelectedImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainPrize_02.png",
                Url = @"../../Views/Activity/PrizeDraw/PrizeControl.xaml"
            });
            #endregion

            #region 财务管理
            var finMenu = new MenuItem
            {
                Id = "60000",
                Name = "财务",
                Level = 1,
                ModuleFlag =64
            };
            _parentMenuItems.Add(finMenu);
            finMenu.Children.Add(new MenuItem
            {
                Id = "60001",
                Parent = finMenu,
                Name = "店铺钱包",
                ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainWallet_01.png",
                ChildSelectedImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainWallet_02.png",
                Url = @"../../Views/Finance/TimePayControl.xaml"
            });
            finMenu.Children.Add(new MenuItem
            {
                Id = "60002",
                Parent = finMenu,
                Name = "现金收入报表",
                ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainReportIncome_01.png",
                ChildSelectedImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainReportIncome_02.png",
                Url = @"../../Views/Report/CashIncomeControl.xaml"
            });
            finMenu.Children.Add(new MenuItem
            {
                Id = "60003",
                Parent = finMenu,
                Name = "业绩报表",
                ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainReportAchievement_01.png",
                ChildSelectedImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainReportAchievement_02.png",
                Url = @"../../Views/Report/AchievementControl.xaml"
            });
            finMenu.Children.Add(new MenuItem
            {
                Id = "60004",
                Parent = finMenu,
                Name = "会员报表",
                ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainReportVip_01.png",
                ChildSelectedImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainReportVip_02.png",
                Url = @"../../Views/Report/VipControl.xaml"
            });
            #endregion

            #region 常用功能
            // These two entries name vipMenu as Parent but are not added to its Children, so they
            // can only be opened by id via SetMeunContent.
            _otherMenus = new List<MenuItem>();
            _otherMenus.Add(new MenuItem
            {
                Id = "40004",
                Parent = vipMenu,
                Name = "会员开卡",
                Url = @"../../Views/VipManager/VipCardOpenControl.xaml"
            });
            _otherMenus.Add(new MenuItem
            {
                Id = "40005",
                Parent = vipMenu,
                Name = "会员充值",
                Url = @"../../Views/VipManager/VipCardRechargeControl.xaml"
            });
            #endregion

            #region 库存管理
            var stockMenu=new MenuItem
                {
                    Id = "90000",
                    Name = "库存",
                    Level = 1,
                    ModuleFlag = 128
                };
                _parentMenuItems.Add(stockMenu);
                stockMenu.Children.Add(new MenuItem
                {
                    Id = "90001",
                    Parent = stockMenu,
                    Name = "进货管理",
                    ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainStorageManager_01.png",
                    ChildSelectedImageSource =
                        "pack://application:,,,/Resources/Images/MainWindow/MainStorageManager_02.png",
                    Url = @"../../Views/Stock/StorageManagerControl.xaml"
                });
                stockMenu.Children.Add(new MenuItem
                {
                    Id = "90002",
                    Parent = stockMenu,
                    Name = "进销报表",
                    ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainPSI_01.png",
                    ChildSelectedImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainPSI_02.png",
                    Url = @"../../Views/Stock/PSIControl.xaml"
                });
                stockMenu.Children.Add(new MenuItem
                {
                    Id = "90003",
                    Parent = stockMenu,
                    Name = "院品管理",
                    ChildImageSource =
                        "pack://application:,,,/Resources/Images/MainWindow/MainGoodsManager_01.png",
                    ChildSelectedImageSource =
                        "pack://application:,,,/Resources/Images/MainWindow/MainGoodsManager_02.png",
                    Url = @"../../Views/Stock/GoodsManagerControl.xaml"
                });
                stockMenu.Children.Add(new MenuItem
                {
                    Id = "90004",
                    Parent = stockMenu,
                    Name = "库存盘点",
                    ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainInventory_01.png",
                    ChildSelectedImageSource =
                        "pack://application:,,,/Resources/Images/MainWindow/MainInventory_02.png",
                    Url = @"../../Views/Stock/InventoryControl.xaml"
                });
                stockMenu.Children.Add(new MenuItem
                {
                    Id = "90005",
                    Parent = stockMenu,
                    Name = "过期提醒",
                    ChildImageSource =
                        "pack://application:,,,/Resources/Images/MainWindow/MainExpiryWarning_01.png",
                    ChildSelectedImageSource =
                        "pack://application:,,,/Resources/Images/MainWindow/MainExpiryWarning_02.png",
                    Url = @"../../Views/Stock/ExpiryWarningControl.xaml"
                });
                stockMenu.Children.Add(new MenuItem
                {
                    Id = "90006",
                    Parent = stockMenu,
                    Name = "库存预警",
                    ChildImageSource =
                        "pack://application:,,,/Resources/Images/MainWindow/MainStockWarning_01.png",
                    ChildSelectedImageSource =
                        "pack://application:,,,/Resources/Images/MainWindow/MainStockWarning_02.png",
                    Url = @"../../Views/Stock/StockWarningControl.xaml"
                });
                stockMenu.Children.Add(new MenuItem
                {
                    Id = "90007",
                    Parent = stockMenu,
                    Name = "供应商管理",
                    ChildImageSource =
                        "pack://application:,,,/Resources/Images/MainWindow/MainSupplierManager_01.png",
                    ChildSelectedImageSource =
                        "pack://application:,,,/Resources/Images/MainWindow/MainSupplierManager_02.png",
                    Url = @"../../Views/Stock/SupplierManagerControl.xaml"
                });

            // For non-admin users, top-level entries without IsCashierEnabled are dropped into a
            // new collection. Each remaining entry's children are filtered the same way. None of
            // the child entries built above set that flag.
            if (!StoreInfoSetting.IsAdmin)
            {
                _parentMenuItems = new ObservableCollection<MenuItem>(_parentMenuItems.Where(item => item.IsCashierEnabled));
                foreach (var parentMenuItem in _parentMenuItems)
                {
                    // Children is reassigned on the shared MenuItem objects themselves, so the
                    // filtered children are also what GlobalSetting.AllMenus sees below.
                    parentMenuItem.Children = new ObservableCollection<MenuItem>(parentMenuItem.Children.Where(i => i.IsCashierEnabled));
                }
            }

            // Clearing first keeps a rebuild from stacking duplicate entries in the global list.
            GlobalSetting.AllMenus.Clear();
            // The store-setting group (70000) goes only into the global list, not into the visible
            // top-level menu. Its children come from a fresh InitSettingMenus call, so they are
            // different instances from any list shown in the second-level menu.
            GlobalSetting.AllMenus.Add(new MenuItem
            {
                Id = "70000",
                Name = "店铺设置",
                Level = 1,
                ModuleFlag = 1,
                Children = InitSettingMenus()
            });
            // Adds the top-level entries after the non-admin filter, so the global list matches
            // what the user can see, plus the store-setting group at its head.
            GlobalSetting.AllMenus.AddRange(_parentMenuItems);


            #endregion
        }

        /// <summary>
        /// 托盘恢复
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InitNotifyShow(object sender, EventArgs e)
        {
            if (_mainWindow != null)
            {
                // The tray "open" item shows a hidden window again, puts it back in the taskbar
                // and restores it when it is minimized.
                _mainWindow.ShowInTaskbar = true;
                _mainWindow.Show();
                if (_mainWindow.WindowState == WindowState.Minimized)
                {
                    _mainWindow.WindowState = WindowState.Normal;
                }
            }
        }

        /// <summary>
        /// 托盘退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InitNotifyClose(object sender, EventArgs e)
        {
            if (_mainWindow != null)
            {
                // Exiting from the tray asks the same confirmation as the window's close button;
                // ShowDialog returns a nullable bool, and both null and false count as cancel.
                ConfirmTipWindow window = new ConfirmTipWindow("是否退出美助理系统", true, 360.0, 150.0);
                bool? isConfirm = window.ShowDialog();
                if (isConfirm != null && isConfirm.Value)
                {
                    _mainWindow.Close();
                }
            }
        }

        /// <summary>
        /// 窗口Loaded触发
        /// </summary>
        /// <param name="mainWindow"></param>
        private void OnLoaded(Views.MainWindow.MainWindow mainWindow)
        {
            // A null parameter leaves _mainWindow unset, so every window handler stays inert and
            // no menu content is loaded.
            if (mainWindow != null)
            {
                _mainWindow = mainWindow;
                // Synchronous call to the service with the store code from login; it runs on the
                // UI thread during Loaded, so the window waits for the reply.
                Response<StoreAuth> response = StandApi.SinglePost<StoreAuth>("mod-prod.queryStoreModPerm", new Dictionary<string, string>
                {
                    { "storeCode", StoreInfoSetting.StoreCode }
                });
                // If the call returns nothing or no Data, IsOfficial and RemainDays keep whatever
                // values they already had, and the menu content still loads below.
                if (response != null && response.Data != null)
                {
                    // Only an Authorised value of exactly 2 sets IsOfficial; any other value
                    // clears it.
                    StoreInfoSetting.IsOfficial = response.Data.Authorised == 2;

                    // RemainingTime is narrowed to int before conversion, so a value outside the
                    // int range would wrap before being turned into days.
                    int days = DateTimeConverer.UnixTimeStampToDays((int)response.Data.RemainingTime);

                    // Negative results are clamped, so a helper result of -3 stores 0 rather than
                    // a negative day count.
                    StoreInfoSetting.RemainDays = days >= 0 ? days : 0;
                }
                // Opens the cashier entry first; if the store is waiting to open, OnMenuItemClick
                // redirects this to the store basic-info page.
                SetMeunContent("20000");
            }
        }

        /// <summary>
        /// 窗体关闭触发
        /// </summary>
        private void OnClose()
        {
            if (_mainWindow != null)
            {
                // With the tray option on, the close button offers to hide the window instead of
                // exiting; declining leaves the window as it was and never offers to exit.
                if (GlobalSetting.IsHiddenTray)
                {
                    ConfirmTipWindow window = new ConfirmTipWindow("是否最小化到托盘", true, 360.0, 150.0);
                    bool? isConfirm = window.ShowDialog();
                    if (isConfirm != null && isConfirm.Value)
                    {
                        // The window is hidden and taken out of the taskbar but stays open, so the
                        // tray icon's open item or a double-click can bring it back through
                        // InitNotifyShow.
                        _mainWindow.ShowInTaskbar = false;
                        _mainWindow.Visibility = Visibility.Hidden;
                    }
                }
                else
                {
                    ConfirmTipWindow window = new ConfirmTipWindow("是否退出美助理系统", true, 360.0, 150.0);
                    bool? isConfirm = window.ShowDialog();
                    if (isConfirm != null && isConfirm.Value)
                    {
                        _mainWindow.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 窗口最小化
        /// </summary>
        private void OnMinimize()
        {
            if (_mainWindow != null)
                _mainWindow.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// 窗口恢复正常及最大化
        /// </summary>
        private void OnResize()
        {
            if (_mainWindow != null)
            {
                // The first toggle saves the current bounds and fills the work area; the next one
                // restores the saved bounds.
                if (_isMaximized == false)
                {
                    // _originalRect is a struct field, so setting its members updates the stored
                    // value in place.
                    _originalRect.X = _mainWindow.Left;
                    _originalRect.Y = _mainWindow.Top;
                    _originalRect.Width = _mainWindow.Width;
                    _originalRect.Height = _mainWindow.Height;

                    _mainWindow.Left = 0;
                    _mainWindow.Top = 0;

                    // WorkArea is the screen area minus the taskbar, so a 1920×1040 work area
                    // gives a 1920×1040 window at (0,0) that leaves the taskbar visible.
                    var workingArea = SystemParameters.WorkArea;
                    _mainWindow.Width = workingArea.Width;
                    _mainWindow.Height = workingArea.Height;
                    _isMaximized = true;
                }
                else
                {
                    // Restores the bounds saved by the previous toggle; for a Rect, Top returns
                    // the same value as Y.
                    _mainWindow.Left = _originalRect.X;
                    _mainWindow.Top = _originalRect.Top;
                    _mainWindow.Width = _originalRect.Width;
                    _mainWindow.Height = _originalRect.Height;
                    _isMaximized = false;
                }
            }    
        }

        private void OnDragMove()
        {
            if (_mainWindow != null)
            {
                // WPF's DragMove throws if the left mouse button is not down, so the check keeps
                // stray command calls from failing.
                if (System.Windows.Input.Mouse.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                    _mainWindow.DragMove();
            }
        }

        /// <summary>
        /// 系统设置
        /// </summary>
        private void OnBaseSet()
        {
            // Opens settings as a modal dialog; the main window is blocked until it closes.
            SystemSettingWindow window = new SystemSettingWindow();
            window.ShowDialog();
        }

        /// <summary>
        /// 菜单
        /// </summary>
        /// <param name="selectedItem"></param>
        private void OnMenuItemClick(MenuItem selectedItem)
        {
            if (selectedItem != null)
            {
                //判断是否是店铺基本信息
                if (selectedItem.Id == "70001")
                {
                    // The store basic-info page (70001) is always reachable, even while the store
                    // is waiting to open; every other entry goes through the checks below.
                    MeunContent = System.Windows.Application.LoadComponent(new Uri(selectedItem.Url, UriKind.RelativeOrAbsolute)) as UserControl;
                }
                else
                {
                    //判断店铺是否为待开业状态
                    if (StoreInfoSetting.StoreState == 0)
                    {
                        // While StoreState is 0, any other entry is replaced by the store
                        // basic-info page. The store-setting list is expanded first if needed,
                        // then 70001 is found in it and loaded.
                        if (!_isStoreSettingExpanded)
                            OnExpandedStoreSetting();
                        // For non-admins OnExpandedStoreSetting returns without building the list,
                        // so 70001 is usually not found, selectedItem becomes null, and no content
                        // or highlight changes.
                        selectedItem = ChildrenMeunItems.FirstOrDefault(i => i.Id == "70001");
                        if (selectedItem != null)
                            MeunContent = System.Windows.Application.LoadComponent(new Uri(selectedItem.Url, UriKind.RelativeOrAbsolute)) as UserControl;
                    }
                    else
                    {
                        // An entry with children shows the second-level list, loads the first
                        // child's content and highlights it. For the stock group this loads
                        // purchase management (90001).
                        if (selectedItem.Children != null && selectedItem.Children.Any())
                        {
                            ChildrenMenuVisibility = Visibility.Visible;
                            ChildrenMeunItems = selectedItem.Children;
                            // Content is loaded fresh from the XAML resource on every click, so
                            // the previous page's state is not kept; a URI that is not a
                            // UserControl leaves MeunContent null.
                            MeunContent =
                                System.Windows.Application.LoadComponent(new Uri(ChildrenMeunItems[0].Url, UriKind.RelativeOrAbsolute)) as
                                    UserControl;
                            ChildrenMeunItems[0].IsSelected = true;
                        }
                        else
                        {
                            // Only top-level entries hide the second-level list; a child or extra
                            // entry without children keeps the current list visible.
                            if (selectedItem.Level == 1)
                            {
                                ChildrenMenuVisibility = Visibility.Collapsed;
                            }
                            // A blank Url leaves the current content in place instead of failing
                            // in the Uri constructor.
                            if (!string.IsNullOrWhiteSpace(selectedItem.Url))
                                MeunContent =
                                    System.Windows.Application.LoadComponent(new Uri(selectedItem.Url, UriKind.RelativeOrAbsolute)) as
                                        UserControl;
                        }
                    }
                }

                #region 菜单高亮显示

                // Marks the clicked or redirected item; earlier selections are cleared only in the
                // level-2 branch below.
                if (selectedItem != null) selectedItem.IsSelected = true;
                // None of the entries built in this view model set Level to 2, so whether this
                // branch runs depends on the MenuItem default.
                if (selectedItem != null && selectedItem.Level == 2)
                {
                    foreach (var childrenMeunItem in ChildrenMeunItems)
                    {
                        childrenMeunItem.IsSelected = childrenMeunItem.Id == selectedItem.Id;
                    }
                    // Clears every top-level item other than the child's parent, so the parent
                    // group stays highlighted while its child is chosen; a missing Parent clears
                    // them all.
                    var parent = selectedItem.Parent;
                    foreach (var parentMeunItem in ParentMeunItems)
                    {
                        if (parent == null)
                            parentMeunItem.IsSelected = false;
                        else if (parent.Id != parentMeunItem.Id)
                        {
                            parentMeunItem.IsSelected = false;
                        }
                    }
                }

                #endregion

                // Any store-setting id (prefix 700) marks the setting list as showing; opening any
                // other entry clears the flag, so the next expand rebuilds the list.
                if (selectedItem != null)
                    _isStoreSettingExpanded = selectedItem.Id.StartsWith("700");
            }
        }

        /// <summary>
        /// 二级菜单展开店铺设置
        /// </summary>
        private void OnExpandedStoreSetting()
        {
            // Non-admins cannot open the store-setting list; this also affects the pending-store
            // redirect in OnMenuItemClick.
            if (!StoreInfoSetting.IsAdmin)
                return;

            // Prevents rebuilding the list, and losing its current highlight, when it is already
            // showing.
            if (_isStoreSettingExpanded)
                return;

            _isStoreSettingExpanded = true;
            ChildrenMenuVisibility = Visibility.Visible;
            // Builds new item instances each time, so IsSelected values from an earlier expansion
            // are not carried over.
            ChildrenMeunItems = InitSettingMenus();
            // Only the highlight is set here; content is loaded when an entry is clicked or,
            // during redirection, by OnMenuItemClick. Index 0 is 70001, the store basic-info page.
            ChildrenMeunItems[0].IsSelected = true;
        }

        /// <summary>
        /// 店铺设置下的菜单栏
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<MenuItem> InitSettingMenus()
        {
            // The order differs from the id order: 70001 is kept first because callers take
            // element 0 as the basic-info page, and the remaining ids follow in menu order.
            ObservableCollection<MenuItem> settingMenus = new ObservableCollection<MenuItem>();
            settingMenus.Add(new MenuItem
            {
                Id = "70001",
                Name = "店铺基本信息",
                ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainStoreBase_01.png",
                ChildSelectedImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainStoreBase_02.png",
                Url = @"../../Views/StoreManager/StoreInfoControl.xaml"
            });
            settingMenus.Add(new MenuItem
            {
                Id = "70006",
                Name = "岗位设置",
                ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainStorePost_01.png",
                ChildSelectedImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainStorePost_02.png",
                Url = @"../../Views/StoreManager/PostCmsControl.xaml"
            });
            settingMenus.Add(new MenuItem
            {
                Id = "70003",
                Name = "员工设置",
                ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainStoreEmployee_01.png",
                ChildSelectedImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainStoreEmployee_02.png",
                Url = @"../../Views/StoreManager/EmployeeControl.xaml"
            });
            settingMenus.Add(new MenuItem
            {
                Id = "70002",
                Name = "会员卡设置",
                ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainStoreVipType_01.png",
                ChildSelectedImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainStoreVipType_02.png",
                Url = @"../../Views/StoreManager/VipTypeControl.xaml"
            });
            settingMenus.Add(new MenuItem
            {
                Id = "70004",
                Name = "服务项目设置",
                ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainStoreService_01.png",
                ChildSelectedImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainStoreService_02.png",
                Url = @"../../Views/StoreManager/ServiceControl.xaml"
            });
            settingMenus.Add(new MenuItem
            {
                Id = "70005",
                Name = "软件授权",
                ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainAuthorize_01.png",
                ChildSelectedImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainAuthorize_02.png",
                Url = @"../../Views/StoreManager/AuthorizeControl.xaml"
            });
            settingMenus.Add(new MenuItem()
            {
                Id = "70007",
                Name = "位置设置",
                ChildImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainArea_01.png",
                ChildSelectedImageSource = "pack://application:,,,/Resources/Images/MainWindow/MainArea_01.png",
                Url = @"../../Views/StoreManager/AreaSettingControl.xaml"
            });

            return settingMenus;
        }

        /// <summary>
        /// 根据菜单Id设置当前显示
        /// </summary>
        /// <param name="id"></param>
        public void SetMeunContent(string id)
        {
            // Searches top-level entries, then each one's children, then the extra entries, and
            // last the store-setting list. The first match wins, and an unknown id changes
            // nothing.
            foreach (var parentMeunItem in ParentMeunItems)
            {
                if (parentMeunItem.Id == id)
                {
                    OnMenuItemClick(parentMeunItem);
                    return;
                }
                foreach (var childMenuItem in parentMeunItem.Children)
                {
                    if (childMenuItem.Id == id)
                    {
                        OnMenuItemClick(childMenuItem);
                        return;
                    }
                }
            }

            // The extra entries, such as card opening 40004, are reached only here, so this loop
            // is their only way to be opened.
            foreach (var otherMenu in _otherMenus)
            {
                if (otherMenu.Id == id)
                {
                    OnMenuItemClick(otherMenu);
                    return;
                }
            }

            // Store-setting ids are only found while that list is showing; otherwise an id like
            // "70003" matches nothing and nothing happens.
            if (_isStoreSettingExpanded)
            {
                foreach (var childrenMeunItem in ChildrenMeunItems)
                {
                    if (childrenMeunItem.Id == id)
                    {
                        OnMenuItemClick(childrenMeunItem);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 切换账号
        /// </summary>
        private void OnSwitchAccount()
        {
            if (_mainWindow != null)
            {
                // The login window is shown before the main window closes, so one window stays
                // open throughout the switch.
                LoginWindow window = new LoginWindow();
                window.Show();
                _mainWindow.Close();
            }
        }
        #endregion
    }
}
