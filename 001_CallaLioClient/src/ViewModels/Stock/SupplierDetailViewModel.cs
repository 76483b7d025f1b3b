/*
 * Backs the dialog that adds a supplier, when no supplier is given, or edits an existing one. The
 * constructor copies the supplier's fields into bindable properties and loads supplier categories
 * on a worker thread. Each load's result is applied on the UI dispatcher, which also picks the
 * selected category. Category add and delete reload the list the same way. Submit first runs
 * CheckParameters, which controls one warning per field, and then posts the form to the service.
 * Only an ErrCode of zero sets DialogResult to true.
 */
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Stock;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Prod;
using CallaLio.Client.Views.Stock;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using System.Linq;
using CallaLio.Service.AutoGen.Obravan;
namespace CallaLio.Client.ViewModels.Stock
{
    using Result = CallaLio.Service.AutoGen.Obravan.Result;

    public class SupplierDetailViewModel : CallaLio.Client.Bases.BindableBase
    {
        #region Constructors
        /// <summary>
        /// Null means add mode. The field decides the title, which category is preselected, and
        /// whether "0" or the real Id is posted as the id.
        /// </summary>
        private Supplier _supplier;

        public SupplierDetailViewModel(Supplier supplier)
        {
            _supplier = supplier;
            this.Title = _supplier == null ? "新增供应商": "编辑供应商";
            LoadDatas();
            this.AddSupplierCatCommand = new DelegateCommand<SupplierCat>(OnAddSupplierCat);
            this.DeleteSupplierCatCommand = new DelegateCommand<SupplierCat>(OnDeleteSupplierCat);
            this.SubmitCommand = new DelegateCommand(OnSubmit);
        }

        /// <summary>
        /// Resets every warning to hidden, fills the text fields synchronously and leaves the
        /// category list to a background task, so the list stays null until that task's dispatcher
        /// callback runs.
        /// </summary>
        private void LoadDatas()
        {
            this.LoadingVisibility = Visibility.Visible;
            this.SupplierCatWarnVisibility = Visibility.Collapsed;
            this.SupplierNameWarnVisibility = Visibility.Collapsed;
            this.ContactWarnVisibility = Visibility.Collapsed;
            this.PhoneWarnVisibility = Visibility.Collapsed;

            #region 初始化界面UI数据
            // In add mode the name, contact and phone stay null, and CheckParameters reports the
            // first empty one when the user submits.
            if (_supplier != null)
            {
                this.SupplierName = _supplier.SupplierName;
                this.Contact = _supplier.Contact;
                this.Phone = _supplier.Phone;
            }
            #endregion

            #region 异步加载供应商类型数据
            // The service call runs off the UI thread. Bound properties are set only inside
            // Dispatcher.BeginInvoke, because they raise change notifications the view consumes on
            // the UI thread.
            Task.Factory.StartNew(() =>
            {
                ObservableCollection<SupplierCat> categories;
                try
                {
                    categories = LoadSupplierCategories();
                }
                catch (Exception)
                {
                    // On failure the loading indicator is hidden and a message is shown. The
                    // return keeps SupplierCats and SelectedSupplierCat null, so a later submit
                    // stops at the category warning.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.LoadingVisibility = Visibility.Collapsed;
                        new MessageTipWindow("加载供应商类型失败").ShowDialog();
                    }));
                    return;
                }
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.SupplierCats = categories;
                    // Add mode picks the first entry that is default but not the add item, which
                    // is the entry LoadSupplierCategories marks by name. Edit mode matches
                    // CategoryId. If that category is no longer listed, the result is null and the
                    // category warning appears on submit.
                    this.SelectedSupplierCat = _supplier == null ? this.SupplierCats.FirstOrDefault(c => c.IsDefault && !c.IsAdd) : this.SupplierCats.FirstOrDefault(s => s.Id == _supplier.CategoryId);
                    this.LoadingVisibility = Visibility.Collapsed;
                }));
            });
            #endregion
        }
        #endregion

        #region Properties
        /// <summary>
        ///  加载指示状态
        /// </summary>
        private Visibility _loadingVisibility;
        public Visibility LoadingVisibility
        {
            get { return this._loadingVisibility; }
            set { this.SetProperty(ref this._loadingVisibility, value); }
        }
        /// <summary>
        /// DialogResult
        /// </summary>
        private bool? _dialogResult;
        public bool? DialogResult
        {
            get { return this._dialogResult; }
            set { this.SetProperty(ref this._dialogResult, value); }
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 供应商类型
        /// </summary>
        private ObservableCollection<SupplierCat> _supplierCats;
        public ObservableCollection<SupplierCat> SupplierCats
        {
            get { return this._supplierCats; }
            set { this.SetProperty(ref this._supplierCats, value); }
        }
        /// <summary>
        /// 已选择供应商类型
        /// </summary>
        private SupplierCat _selectedSupplierCat;
        public SupplierCat SelectedSupplierCat
        {
            get { return this._selectedSupplierCat; }
            set { this.SetProperty(ref this._selectedSupplierCat, value); }
        }
        /// <summary>
        /// 供应商类型选择为空
        /// </summary>
        private Visibility _supplierCatWarnVisibility;
        public Visibility SupplierCatWarnVisibility
        {
            get { return this._supplierCatWarnVisibility; }
            set { this.SetProperty(ref this._supplierCatWarnVisibility, value); }
        }
        /// <summary>
        /// 供货商名
        /// </summary>
        private string _supplierName;
        public string SupplierName
        {
            get { return this._supplierName; }
            set { this.SetProperty(ref this._supplierName, value); }
        }
        /// <summary>
        /// 供货商名不能为空
        /// </summary>
        private Visibility _supplierNameWarnVisibility;
        public Visibility SupplierNameWarnVisibility
        {
            get { return this._supplierNameWarnVisibility; }
            set { this.SetProperty(ref this._supplierNameWarnVisibility, value); }
        }
        /// <summary>
        /// 供货商联系人
        /// </summary>
        private string _contact;
        public string Contact
        {
            get { return this._contact; }
            set { this.SetProperty(ref this._contact, value); }
        }
        /// <summary>
        /// 供货商名联系人不能为空
        /// </summary>
        private Visibility _contactWarnVisibility;
        public Visibility ContactWarnVisibility
        {
            get { return this._contactWarnVisibility; }
            set { this.SetProperty(ref this._contactWarnVisibility, value); }
        }
        /// <summary>
        /// 供货商电话
        /// </summary>
        private string _phone;
        public string Phone
        {
            get { return this._phone; }
            set { this.SetProperty(ref this._phone, value); }
        }
        /// <summary>
        /// 供货商电话格式不正确
        /// </summary>
        private Visibility _phoneWarnVisibility;
        public Visibility PhoneWarnVisibility
        {
            get { return this._phoneWarnVisibility; }
            set { this.SetProperty(ref this._phoneWarnVisibility, value); }
        }
        #endregion

        #region  Commands
        /// <summary>
        /// 删除供应商类型
        /// </summary>
        public DelegateCommand<SupplierCat> DeleteSupplierCatCommand { get; set; }
        /// <summary>
        /// 新增供应商类型
        /// </summary>
        public DelegateCommand<SupplierCat> AddSupplierCatCommand { get; set; }
        /// <summary>
        /// 提交操作
        /// </summary>
        public DelegateCommand SubmitCommand { get; set; }

        /// <summary>
        /// 删除供应商类型
        /// </summary>
        /// <param name="category"></param>
        private void OnDeleteSupplierCat(SupplierCat category)
        {
            // A null parameter does nothing, and the deletion only proceeds when the confirm
            // window returns true. Both cancel and close give false or null.
            if (category != null)
            {
                var dialog = new ConfirmTipWindow(string.Format("确定要删除供应商类型：{0}", category.Name), true, 360, 150).ShowDialog();
                if (dialog.HasValue && dialog.Value)
                {
                    this.LoadingVisibility = Visibility.Visible;
                    Task.Factory.StartNew(() =>
                    {
                        // DeleteCategory yields a tuple whose Item1 is a message and whose Item2
                        // is the success flag. The list is reloaded whatever the outcome, so the
                        // combo box matches the server either way.
                        var result = DomainDataHelper.DeleteCategory(category.Id);
                        var categories = LoadSupplierCategories();
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            // The failure message is shown before the list is swapped. The reload
                            // and the reset of the selection to the first entry still happen after
                            // a failed delete.
                            if (!result.Item2)
                            {
                                new MessageTipWindow(result.Item1).ShowDialog();
                            }
                            this.SupplierCats = categories;
                            this.SelectedSupplierCat = this.SupplierCats.FirstOrDefault();
                            this.LoadingVisibility = Visibility.Collapsed;
                        }));
                    });
                }
            }
        }
        /// <summary>
        /// 新增供应商类型
        /// </summary>
        /// <param name="category"></param>
        private void OnAddSupplierCat(SupplierCat category)
        {
            // This command fires for any selected category, but it acts only for the synthetic add
            // entry that LoadSupplierCategories appends. Real categories pass through untouched.
            if (category != null && category.IsAdd)
            {
                // The dialog's result is ignored. The list is reloaded even when the user cancels,
                // and the selection moves to the first entry, so the add entry never stays
                // selected.
                var dialog = new AddCategoryWindow(ESpecType.Supplier).ShowDialog();
                this.LoadingVisibility = Visibility.Visible;
                Task.Factory.StartNew(() =>
                {
                    var categories = LoadSupplierCategories();
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.SupplierCats = categories;
                        this.SelectedSupplierCat = this.SupplierCats.FirstOrDefault();
                        this.LoadingVisibility = Visibility.Collapsed;
                    }));
                });
            }
        }
        /// <summary>
        /// 加载供应商类型
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<SupplierCat> LoadSupplierCategories()
        {
            // Rebuilds the list from the service on every call and copies only Id and Name, so
            // IsAdd and IsDefault start false for server categories.
            var categories = new ObservableCollection<SupplierCat>(DomainDataHelper.GetCategories(ESpecType.Supplier).Select(
                t => new SupplierCat { Id = t.Id, Name = t.Name }));
            // The add entry is appended last. It has no Id set and is flagged IsAdd so that
            // OnAddSupplierCat and the add-mode preselection can tell it apart. Its IsDefault flag
            // is set too, which is why the preselection also tests IsAdd.
            categories.Add(new SupplierCat { Name = "＋新增供应商类型", IsAdd = true, IsDefault = true });
            // Marks as default every server category whose name equals the fixed literal. If none
            // matches, add mode finds no entry and preselects nothing.
            foreach (var item in categories)
            {
                if (item.Name == "未分类")
                {
                    item.IsDefault = true;
                }
            }
            return categories;
        }
        /// <summary>
        /// 提交操作
        /// </summary>
        private void OnSubmit()
        {
            // Nothing is posted unless all fields pass. The check also ensures SelectedSupplierCat
            // is non-null before its Id is read for cType.
            if (CheckParameters())
            {
                var postParams = new Dictionary<string, string>
                    {
                        {"storeCode",StoreInfoSetting.StoreCode},
                        {"name",this.SupplierName},
                        {"contact",this.Contact},
                        {"phone",this.Phone},
                        {"cType",this.SelectedSupplierCat.Id.ToString()},
                        {"id",_supplier == null ?"0": _supplier.Id.ToString()}
                    };

                // The post is synchronous on the UI thread, and the service returns a Result
                // carrying ErrCode and ErrMsg.
                var resp = StandApi.SinglePost<Result>("mod-store-warehouse.saveSupplier", postParams);
                // A null response or null Data counts as failure and shows the generic message.
                // Otherwise, a nonzero ErrCode shows the server's ErrMsg and keeps the dialog
                // open.
                if (resp != null && resp.Data != null)
                {
                    if (resp.Data.ErrCode != 0)
                    {
                        new MessageTipWindow(resp.Data.ErrMsg).ShowDialog();
                    }
                    else
                    {
                        this.DialogResult = true;
                    }
                }
                else
                {
                    new MessageTipWindow("保存失败").ShowDialog();
                }
            }
        }
        /// <summary>
        /// 检查数据合法性
        /// </summary>
        /// <returns></returns>
        private bool CheckParameters()
        {
            // All four warnings are hidden first, so a warning left over from an earlier submit
            // disappears once its field is corrected.
            this.SupplierCatWarnVisibility = Visibility.Collapsed;
            this.SupplierNameWarnVisibility = Visibility.Collapsed;
            this.ContactWarnVisibility = Visibility.Collapsed;
            this.PhoneWarnVisibility = Visibility.Collapsed;

            // Checks run in the order category, name, contact, phone and stop at the first
            // failure, so only one warning shows at a time. For example, with an empty name and a
            // bad phone, only the name warning appears; after the name is filled, the next submit
            // shows the phone warning.
            if (this.SelectedSupplierCat == null)
            {
                this.SupplierCatWarnVisibility = Visibility.Visible;
                return false;
            }
            else if (string.IsNullOrWhiteSpace(SupplierName))
            {
                this.SupplierNameWarnVisibility = Visibility.Visible;
                return false;
            }
            else if (string.IsNullOrWhiteSpace(Contact))
            {
                this.ContactWarnVisibility = Visibility.Visible;
                return false;
            }
            else if (!PhoneCheckHelper.IsPhone(Phone))
            {
                this.PhoneWarnVisibility = Visibility.Visible;
                return false;
            }
            return true;
        }
        #endregion
    }
}
