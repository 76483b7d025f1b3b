/*
 * Backs a dialog that changes a VIP member's card type. The constructor starts a background load
 * of the types, keeps only stored-value types for stored-value members, and then, on the UI
 * thread, selects the member's current type or the first one. Choosing a type recomputes the
 * discount text. Submit posts the store code, member id and type id to "customer.changeCusType"
 * and sets DialogResult to true when ErrCode is 0; otherwise it shows a failure message and the
 * dialog stays open.
 */
namespace CallaLio.Client.ViewModels.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.Practices.Prism;
    using Microsoft.Practices.Prism.Commands;
    using Com.Line.Api.Sdk;
    using CallaLio.Service;
    using CallaLio.Client.Models.Common;
    using System.Collections.ObjectModel;
    using System.Threading.Tasks;
    using CallaLio.Client.Commons.Settings;
    using CallaLio.Service.AutoGen.Prod;
    using CallaLio.Client.Controls.Windows;
    using CallaLio.Client.Models.VipManager;
    using CallaLio.Service.AutoGen.Obravan;
    using CallaLio.Client.Models.StoreManager;
    using Result = CallaLio.Service.AutoGen.Obravan.Result;

    public class UpdateVTypeViewModel : Bases.BindableBase
    {
        private bool? _dialogResult;
        private Visibility _loadingVisibility;
        private VipMember _vipMember;
        private ObservableCollection<VipType> _vipTypes;
        private VipType _selectedType;
        private String _discount;
        private Visibility _vTypeWarnVisibility;
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                SetProperty(ref _dialogResult, value);
            }
        }

        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set
            {
                SetProperty(ref _loadingVisibility, value);
            }
        }

        public VipMember VipMember
        {
            get { return _vipMember; }
            set
            {
                SetProperty(ref _vipMember, value);
            }
        }

        public ObservableCollection<VipType> VipTypes
        {
            get { return _vipTypes; }
            set
            {
                SetProperty(ref _vipTypes, value);
            }
        }

        public VipType SelectedType
        {
            get { return _selectedType; }
            set
            {
                SetProperty(ref _selectedType, value);
                // Cleared first so that a null selection leaves the text empty instead of showing
                // the previous type's discount.
                Discount = string.Empty;
                if (value != null)
                {
                    // A discount is shown only for CzMember types whose value is strictly between
                    // 0 and 10; for example, 8 gives "8折", while 0 or 10 gives "无折扣".
                    if (value.Type == (short)ECardStyleType.CzMember && value.Discount > 0 && value.Discount < 10)
                    {
                        Discount = string.Format("{0}折", value.Discount);
                    }
                    else
                    {
                        Discount = "无折扣";
                    }
                }
            }
        }

        public String Discount
        {
            get { return _discount; }
            set
            {
                SetProperty(ref _discount, value);
            }
        }

        public Visibility VTypeWarnVisibility
        {
            get { return _vTypeWarnVisibility; }
            set
            {
                SetProperty(ref _vTypeWarnVisibility, value);
            }
        }

        public DelegateCommand SubmitCommand { get; set; }

        public UpdateVTypeViewModel(VipMember vipMember)
        {
            // Assigned through the field, so the warning starts hidden without raising a change
            // notification.
            _vTypeWarnVisibility = Visibility.Collapsed;
            VipMember = vipMember;
            SubmitCommand = new DelegateCommand(OnSubmit);
            // Returns before the types arrive, so VipTypes and SelectedType stay null until the
            // dispatcher callback runs.
            LoadVTypes();
        }

        private void LoadVTypes()
        {
            LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(() =>
                {
                    // Runs on a thread-pool thread, so the blocking fetch does not freeze the UI.
                    ObservableCollection<VipType> types = DomainDataHelper.GetVipTypes(CallaLio.Service.AutoGen.Obravan.ECardKind.YhqCell);
                    //储值卡会员只可选择储值卡类型
                    if (_vipMember.IsStoreCard)
                    {
                        // Stored-value members may only move to stored-value types.
                        types = new ObservableCollection<VipType>(types.Where(t => t.IsStoreCard));
                    }

                    // Bound properties are assigned back on the UI dispatcher, because the view
                    // observes them.
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            VipTypes = types;
                            // Matches the member's current type by Id and falls back to the first
                            // type. If the list is empty the selection stays null, and OnSubmit
                            // then shows the warning.
                            SelectedType = VipTypes.FirstOrDefault(t => t.Id == VipMember.VTypeId);
                            if (SelectedType == null)
                            {
                                SelectedType = VipTypes.FirstOrDefault();
                            }

                            LoadingVisibility = Visibility.Collapsed;
                        }));
                });
        }

        private void OnSubmit()
        {
            // Reset on every attempt, so a warning from an earlier empty selection does not
            // linger.
            VTypeWarnVisibility = Visibility.Collapsed;
            if (SelectedType == null)
            {
                VTypeWarnVisibility = Visibility.Visible;
                return;
            }

            Dictionary<string, string> dir = new Dictionary<string, string>();
            dir.Add("storeCode", StoreInfoSetting.StoreCode);
            dir.Add("id", VipMember.CusId.ToString());
            dir.Add("tid", SelectedType.Id.ToString());
            // A synchronous call made on the UI thread, so the dialog waits for the reply.
            Response<Result> eitResp = StandApi.SinglePost<Result>("customer.changeCusType", dir);
            // Only ErrCode 0 counts as success and closes the dialog through DialogResult.
            if (eitResp.Data.ErrCode == 0)
            {
                DialogResult = true;
            }
            else
            {
                // DialogResult is left unset, so the user can pick another type and retry.
                new MessageTipWindow("升级失败").ShowDialog();
            }
        }
    }
}
