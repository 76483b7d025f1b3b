/*
 * Lets the user move a set of customer assignments to one chosen bonus employee. The constructor
 * keeps the given assignments and starts LoadBonusEmps. That method fetches the store's bonus
 * users on a background task and publishes them as BonusEmps on the UI thread. The user's pick
 * arrives through SelectedBonusEmp. OnSave sends that employee's EmpId together with the CusId of
 * every kept assignment, and sets DialogResult only when the server reports ErrCode 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using CallaLio.Client.Bases;
using Settings = CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Activity.EmpBonus;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using Microsoft.Practices.Prism.Commands;
using System.Collections.ObjectModel;
using CallaLio.Service.AutoGen;

namespace CallaLio.Client.ViewModels.Activity.EmpBonus
{
    using Result = CallaLio.Service.AutoGen.Obravan.Result;

    public class ManualDistributeViewModel : BindableBase
    {
        private bool? _dialogResult;
        /// <summary>
        /// Kept from the constructor and used only at save time; every entry's CusId goes into the
        /// single update request.
        /// </summary>
        private List<VAssignment> _vAssignments;
        private Visibility _loadingVisibility;
        private ObservableCollection<BonusEmp> _bonusEmps;

        public bool? DialogResult
        {
            get
            {
                return _dialogResult;
            }
            set
            {
                SetProperty(ref _dialogResult, value);
            }
        }

        public Visibility LoadingVisibility
        {
            get
            {
                return _loadingVisibility;
            }
            set
            {
                SetProperty(ref _loadingVisibility, value);
            }
        }

        public ObservableCollection<BonusEmp> BonusEmps
        {
            get
            {
                return _bonusEmps;
            }
            set
            {
                SetProperty(ref _bonusEmps, value);
            }
        }

        /// <summary>
        /// Set by the view's selection; while it is null, saving does nothing and shows no message.
        /// </summary>
        public BonusEmp SelectedBonusEmp { get; set; }

        public DelegateCommand SaveCommand { get; set; }

        public ManualDistributeViewModel(List<VAssignment> vAssignments)
        {
            _vAssignments = vAssignments;
            // The load starts before SaveCommand is assigned, but its results reach BonusEmps only
            // through the dispatcher, so nothing here depends on that order.
            LoadBonusEmps();

            SaveCommand = new DelegateCommand(OnSave);
        }

        private void LoadBonusEmps()
        {
            LoadingVisibility = Visibility.Visible;
            // The list is created on the calling thread, filled on the background task, and made
            // visible only when the dispatcher assigns it to BonusEmps. A null response payload
            // yields an empty list instead of an error.
            var bouns = new ObservableCollection<BonusEmp>();
            Task.Factory.StartNew(() => 
                {
                    var getBonusRequest = new Dictionary<string, string>
                        {
                            { "storeCode", Settings.StoreInfoSetting.StoreCode }
                        };
                    var response = StandApi.SinglePost<List<SEbUser>>("mod-eb-user.queryEbUserList", getBonusRequest);
                    if (response.Data != null)
                    {
                        foreach (var empBonus in response.Data)
                        {
                            // PostName is filled from WorkName for display; UnSetted and IsEmp are
                            // fixed values here, since this dialog has no tree or selection rules.
                            bouns.Add(new BonusEmp
                                {
                                    EmpId    = empBonus.EmpId,
                                    EmpName  = empBonus.EmpName,
                                    UnSetted = false,
                                    IsEmp    = true,
                                    SchemeId = empBonus.PlanId,
                                    PostName = empBonus.WorkName
                                });
                        }
                    }

                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        BonusEmps = bouns;
                        LoadingVisibility = Visibility.Collapsed;
                    }));
                });
        }

        private void OnSave()
        {
            if (SelectedBonusEmp != null)
            {
                // Every assignment moves to the same employee in one call: grantUser is the EmpId
                // as text, and cusId is a JSON list of the assignments' CusId values.
                var saveParas = new Dictionary<string, string>
                    {
                        {"storeCode", Settings.StoreInfoSetting.StoreCode},
                        {"grantUser", SelectedBonusEmp.EmpId.ToString()},
                        {"cusId", _vAssignments.Select(v => v.CusId).ToList().SerializerToJson()}
                    };

                var response = StandApi.SinglePost<Result>("mod-eb-user.updateGrantUser", saveParas);
                // A null payload and a non-zero ErrCode are treated alike: a generic failure
                // message is shown and the dialog stays open.
                if (response.Data != null && response.Data.ErrCode == 0)
                {
                    DialogResult = true;
                }
                else
                {
                    new MessageTipWindow("保存失败").ShowDialog();
                }
            }
        }
    }
}
