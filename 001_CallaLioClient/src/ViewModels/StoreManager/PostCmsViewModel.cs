/*
 * Backs an editable grid of commission rates per post. LoadPostCommissions fetches the list on a
 * worker thread and swaps it in on the dispatcher, updating the loading and empty-list indicators.
 * Each row switches between display and edit mode through its EditVisibility/ShowVisibility pair.
 * OnAdd inserts a new edit-mode row at the top, and OnEdit snapshots the selected row into
 * _backupPostCmses before entering edit mode. OnCancel removes a new row or copies the snapshot
 * back, and OnSave posts the row's rates to "merchant.saveStoreRoleSettings" and reloads. OnDelete
 * and OnSetAllCms both ask for confirmation before calling the server, and every row command acts
 * on SelectedPostCms.
 */
using Com.Line.Api.Sdk;
using Settings = CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using CallaLio.Service.AutoGen.Prod;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using CallaLio.Client.Bases;

namespace CallaLio.Client.ViewModels.StoreManager
{
    public class PostCmsViewModel : BindableBase
    {

        private Visibility _loadingVisibility;
        /// <summary>
        /// 等待动画显示
        /// </summary>
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        private ObservableCollection<PostCommission> _postCommissions;
        /// <summary>
        /// 岗位提成
        /// </summary>
        public ObservableCollection<PostCommission> PostCommissions
        {
            get { return _postCommissions; }
            set { SetProperty(ref _postCommissions, value); }
        }

        private Visibility _noPostWarnVisibility;
        /// <summary>
        /// 无岗位警告
        /// </summary>
        public Visibility NoPostWarnVisibility
        {
            get { return _noPostWarnVisibility; }
            set { SetProperty(ref _noPostWarnVisibility, value); }
        }

        /// <summary>
        /// Maps a row object to a deep copy of it taken when editing began. An entry is overwritten
        /// on each new edit of that row and never removed, even across reloads.
        /// </summary>
        private readonly Dictionary<PostCommission, PostCommission> _backupPostCmses = new Dictionary<PostCommission, PostCommission>();

        private PostCommission _selectedPostCms;
        /// <summary>
        /// 选中的岗位
        /// </summary>
        public PostCommission SelectedPostCms
        {
            get { return _selectedPostCms; }
            set { SetProperty(ref _selectedPostCms, value); }
        }



        /// <summary>
        /// 新增命令
        /// </summary>
        public DelegateCommand AddCommand { get; set; }

        /// <summary>
        /// 删除命令
        /// </summary>
        public DelegateCommand DeleteCommand { get; set; }

        /// <summary>
        /// 保存命令
        /// </summary>
        public DelegateCommand SaveCommand { get; set; }

        /// <summary>
        /// 取消命令
        /// </summary>
        public DelegateCommand CancelCommand { get; set; }

        /// <summary>
        /// 编辑命令
        /// </summary>
        public DelegateCommand EditCommand { get; set; }

        /// <summary>
        /// 统一设置提成
        /// </summary>
        public DelegateCommand SetAllCmsCommand { get; set; }


        public PostCmsViewModel()
        {
            // LoadPostCommissions only starts the work. Its dispatcher callback runs later, after
            // InitCommands has assigned the commands.
            LoadPostCommissions();
            InitCommands();
        }

        private void LoadPostCommissions()
        {
            LoadingVisibility = Visibility.Visible;
            // The empty collection is written to the backing field, so no change notification
            // fires. The bound view updates only when the callback assigns PostCommissions.
            _postCommissions = new ObservableCollection<PostCommission>();
            Task.Factory.StartNew(() =>
            {
                // The returned collection becomes the bound list as is, with no copying or
                // filtering.
                var cmses = ViewModels.Common.DomainDataHelper.GetPostCommissions();
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    PostCommissions = cmses;
                    // An empty result shows the no-post warning; any rows hide it.
                    NoPostWarnVisibility = PostCommissions.Any() ? Visibility.Collapsed : Visibility.Visible;
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        private void InitCommands()
        {
            AddCommand = new DelegateCommand(OnAdd);
            DeleteCommand = new DelegateCommand(OnDelete);
            SaveCommand = new DelegateCommand(OnSave);
            CancelCommand = new DelegateCommand(OnCancel);
            EditCommand = new DelegateCommand(OnEdit);
            SetAllCmsCommand = new DelegateCommand(OnSetAllCms);
        }

        private void OnAdd()
        {
            // The new row goes in at index 0 already in edit mode. IsAdd marks it so that cancel
            // removes the row instead of looking for a backup.
            PostCommissions.Insert(0, new PostCommission
            {
                IsAdd = true,
                EditVisibility = Visibility.Visible,
                ShowVisibility = Visibility.Collapsed
            });
        }

        private void OnDelete()
        {
            if (SelectedPostCms != null)
            {
                ConfirmTipWindow w = new ConfirmTipWindow("是否删除该岗位？", true, 360, 150);
                var result = w.ShowDialog();
                // Nothing is deleted unless the confirmation dialog returns true.
                if (result.HasValue && result.Value)
                {
                    // The row's Id is sent as a string. Success reloads the whole list, a server
                    // error shows its message, and a null response or null Data shows a fixed
                    // failure text.
                    var resp = StandApi.SinglePost<CallaLio.Service.AutoGen.Prod.Result>("merchant.deleteStoreRole", new Dictionary<string, string>
                    {
                        {"storeCode",Settings.StoreInfoSetting.StoreCode},
                        {"id",SelectedPostCms.Id.ToString()}
                    });
                    if (resp != null && resp.Data != null)
                    {
                        if (resp.Data.ErrCode == 0)
                        {
                            LoadPostCommissions();
                        }
                        else
                        {
                            MessageTipWindow mw = new MessageTipWindow(resp.Data.ErrMsg);
                            mw.ShowDialog();
                        }
                    }
                    else
                    {
                        MessageTipWindow mw = new MessageTipWindow("删除失败");
                        mw.ShowDialog();
                    }
                }
            }
        }

        private void OnSave()
        {
            if (SelectedPostCms != null)
            {
                // The rates are mapped and each one is passed through DbDecimalConverter.ToDbData:
                // VipRechargeCms goes to ChargeRate, VipOpenCms to CardRate, TimeCardOpenCms to
                // Card2Rate, ServiceCms to VirtualRate and GoodsCms to ProdRate.
                var setting = new SStoreRoleSetting
                {
                    Id = SelectedPostCms.Id,
                    RoleId = SelectedPostCms.PostId,
                    ChargeRate = DbDecimalConverter.ToDbData(SelectedPostCms.VipRechargeCms),
                    CardRate = DbDecimalConverter.ToDbData(SelectedPostCms.VipOpenCms),
                    Card2Rate = DbDecimalConverter.ToDbData(SelectedPostCms.TimeCardOpenCms),
                    VirtualRate = DbDecimalConverter.ToDbData(SelectedPostCms.ServiceCms),
                    ProdRate = DbDecimalConverter.ToDbData(SelectedPostCms.GoodsCms),
                    Name = SelectedPostCms.Name
                };
                // Unlike loading, this call is made directly on the command's thread with no Task.
                var resp = StandApi.SinglePost<CallaLio.Service.AutoGen.Prod.Result>("merchant.saveStoreRoleSettings", new Dictionary<string, string>
                {
                    {"storeCode",Settings.StoreInfoSetting.StoreCode},
                    {"storeRoleSettings",JsonSerializerHelper.SerializerToJson<SStoreRoleSetting>(setting)}
                });
                if (resp != null && resp.Data != null)
                {
                    if (resp.Data.ErrCode == 0)
                    {
                        // The row returns to display mode before the reload replaces the whole
                        // collection. On failure the row stays in edit mode with its unsaved
                        // values.
                        SelectedPostCms.EditVisibility = Visibility.Collapsed;
                        SelectedPostCms.ShowVisibility = Visibility.Visible;
                        LoadPostCommissions();
                    }
                    else
                    {
                        MessageTipWindow mw = new MessageTipWindow(resp.Data.ErrMsg);
                        mw.ShowDialog();
                    }
                }
                else
                {
                    MessageTipWindow mw = new MessageTipWindow("保存失败");
                    mw.ShowDialog();
                }
            }
        }

        private void OnCancel()
        {
            if (SelectedPostCms != null)
            {
                // Rows added with OnAdd have no snapshot, so cancelling simply drops the unsaved
                // row.
                if (SelectedPostCms.IsAdd)
                {
                    PostCommissions.Remove(SelectedPostCms);
                }
                else
                {
                    PostCommission backup;
                    // Values are restored only if OnEdit stored a snapshot for this row; otherwise
                    // the row is left unchanged and stays in edit mode. Only Name and the five
                    // rates are copied back; Id and PostId are not.
                    if (_backupPostCmses.TryGetValue(SelectedPostCms, out backup))
                    {
                        SelectedPostCms.Name = backup.Name;
                        SelectedPostCms.ServiceCms = backup.ServiceCms;
                        SelectedPostCms.GoodsCms = backup.GoodsCms;
                        SelectedPostCms.VipOpenCms = backup.VipOpenCms;
                        SelectedPostCms.VipRechargeCms = backup.VipRechargeCms;
                        SelectedPostCms.TimeCardOpenCms = backup.TimeCardOpenCms;
                        SelectedPostCms.EditVisibility = Visibility.Collapsed;
                        SelectedPostCms.ShowVisibility = Visibility.Visible;
                    }
                }
            }
        }

        private void OnEdit()
        {
            if (SelectedPostCms != null)
            {
                // The snapshot is taken before switching to edit mode, so cancel restores the
                // values as they were at this moment. Editing the same row again replaces the
                // earlier snapshot.
                _backupPostCmses[SelectedPostCms] = DeepClone.DeepCopy(SelectedPostCms);
                SelectedPostCms.EditVisibility = Visibility.Visible;
                SelectedPostCms.ShowVisibility = Visibility.Collapsed;
            }
        }

        private void OnSetAllCms()
        {
            ConfirmTipWindow w = new ConfirmTipWindow("确定将服务和商品中的所有提成，全部替换为本表比例？", true, 400, 210);
            var result = w.ShowDialog();
            // A null or false dialog result does nothing.
            if (result.HasValue)
            {
                if (result.Value)
                {
                    LoadingVisibility = Visibility.Visible;
                    Task.Factory.StartNew(() =>
                    {
                        // Only the store code is sent, so the request carries no rates from this
                        // view.
                        var resp = StandApi.SinglePost<CallaLio.Service.AutoGen.Prod.Result>("shop.resetAllProdAwardRate", new Dictionary<string, string>
                        {
                            {"storeCode",Settings.StoreInfoSetting.StoreCode}
                        });
                        // The result is handled back on the dispatcher, and the loading indicator
                        // is hidden before the message box opens. Success needs a non-null
                        // response, non-null Data and ErrCode 0; anything else is reported as a
                        // failure.
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            LoadingVisibility = Visibility.Collapsed;
                            if (resp != null && resp.Data != null && resp.Data.ErrCode == 0)
                            {
                                MessageTipWindow tw = new MessageTipWindow("设置成功");
                                tw.ShowDialog();
                            }
                            else
                            {
                                MessageTipWindow tw = new MessageTipWindow("设置失败");
                                tw.ShowDialog();
                            }
                        }));
                    });
                }
            }
        }
    }
}
