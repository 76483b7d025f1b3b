/*
 * Drives a dialog for adding or editing one bonus scheme: a name, a percent and the employees it
 * covers. On construction, LoadDatas fetches every employee and every existing employee-to-scheme
 * assignment on a background task. It then builds a checkable tree of all employees grouped by
 * post, plus a flat list of the employees already in the edited scheme. The UI thread receives
 * both collections. SelectEmpCommand and RemoveEmpCommand keep the tree's check marks and
 * SelectedEmps in step by EmpId. SaveCommand validates the input, posts the scheme with the
 * selected EmpIds, and sets DialogResult on success.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CallaLio.Client.Bases;
using Settings = CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Activity.EmpBonus;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen;
using CallaLio.Service.AutoGen.AfterMarket;
using CallaLio.Service.AutoGen.Obravan;
using Microsoft.Practices.Prism.Commands;
using System.Threading.Tasks;
using System.Windows;

namespace CallaLio.Client.ViewModels.Activity.EmpBonus
{
    using Result = CallaLio.Service.AutoGen.Obravan.Result;

    public class BonusSchemeDetailViewModel : BindableBase
    {
        private bool? _dialogResult;
        private Visibility _loadingVisibility;
        private Visibility _nameWarnVisibility;
        private Visibility _percentWarnVisibility;
        private Visibility _noSelectedEmpWarnVisibility;
        private Visibility _noEmpVisibility;
        private Visibility _noSelectedEmpVisibility;
        private ObservableCollection<BonusEmp> _allEmps;
        private ObservableCollection<BonusEmp> _selectedEmps;
        /// <summary>
        /// Null when adding a new scheme; otherwise the scheme being edited, whose Id decides which
        /// employees start selected and which stay toggleable.
        /// </summary>
        private BonusScheme _editBonusScheme;

        public string Title { get; set; }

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

        public string Name { get; set; }

        public Visibility NameWarnVisibility
        {
            get
            {
                return _nameWarnVisibility;
            }
            set
            {
                SetProperty(ref _nameWarnVisibility, value);
            }
        }

        public decimal Percent { get; set; }

        public Visibility PercentWarnVisibility
        {
            get
            {
                return _percentWarnVisibility;
            }
            set
            {
                SetProperty(ref _percentWarnVisibility, value);
            }
        }

        public Visibility NoEmpVisibility
        {
            get
            {
                return _noEmpVisibility;
            }
            set
            {
                SetProperty(ref _noEmpVisibility, value);
            }
        }

        public Visibility NoSelectedEmpVisibility
        {
            get
            {
                return _noSelectedEmpVisibility;
            }
            set
            {
                SetProperty(ref _noSelectedEmpVisibility, value);
            }
        }

        public Visibility NoSelectedEmpWarnVisibility
        {
            get
            {
                return _noSelectedEmpWarnVisibility;
            }
            set
            {
                SetProperty(ref _noSelectedEmpWarnVisibility, value);
            }
        }

        public ObservableCollection<BonusEmp> AllEmps
        {
            get
            {
                return _allEmps;
            }
            set
            {
                SetProperty(ref _allEmps, value);
            }
        }

        public ObservableCollection<BonusEmp> SelectedEmps
        {
            get
            {
                return _selectedEmps;
            }
            set
            {
                SetProperty(ref _selectedEmps, value);
            }
        }

        public DelegateCommand<BonusEmp> SelectEmpCommand { get; set; }

        public DelegateCommand<BonusEmp> RemoveEmpCommand { get; set; }

        public DelegateCommand SaveCommand { get; set; }

        /// <summary>
        /// The title is one of two fixed strings, picked by whether a scheme is passed in.
        /// </summary>
        public BonusSchemeDetailViewModel(BonusScheme editBonusScheme)
        {
            Title = editBonusScheme == null
                        ? "添加分红方案"
                        : "编辑分红方案";

            _editBonusScheme = editBonusScheme;

            // All hint and warning markers start hidden; LoadDatas and CheckParameters reveal them
            // later.
            NoEmpVisibility              = Visibility.Collapsed;
            NoSelectedEmpVisibility      = Visibility.Collapsed;
            NameWarnVisibility           = Visibility.Collapsed;
            PercentWarnVisibility        = Visibility.Collapsed;
            NoSelectedEmpWarnVisibility = Visibility.Collapsed;

            SelectEmpCommand = new DelegateCommand<BonusEmp>(OnSelectEmp);
            RemoveEmpCommand = new DelegateCommand<BonusEmp>(OnRemoveEmp);
            SaveCommand      = new DelegateCommand(OnSave);

            // When editing, only Name and Percent are copied here; the scheme's employees are
            // found by SchemeId once LoadDatas finishes.
            if (editBonusScheme != null)
            {
                Name    = editBonusScheme.SchemeName;
                Percent = editBonusScheme.Percent;
            }

            // This runs last, so the commands and initial state exist before the background load
            // can finish and touch them.
            LoadDatas();
        }

        private void LoadDatas()
        {
            Task.Factory.StartNew(() =>
            {
                // The assignments must load first, because LoadAllEmps uses them to mark each tree
                // node as checked and to lock employees that belong to another scheme.
                var settedEmps = LoadSettedEmps();
                var allEmps    = LoadAllEmps(settedEmps);
                // In add mode this stays empty, so no employee starts on the selected list even
                // when others are assigned elsewhere.
                var currentSettedEmps =new ObservableCollection<BonusEmp>();
                if (_editBonusScheme != null)
                {
                    // These are the objects from LoadSettedEmps, not tree nodes, so later code
                    // matches the two lists by EmpId rather than by reference.
                    currentSettedEmps = new ObservableCollection<BonusEmp>(settedEmps.Where(e => e.SchemeId == _editBonusScheme.Id));
                }

                // The bound collections and visibilities are assigned on the UI thread; only the
                // service calls and tree building run in the background.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    AllEmps         = allEmps;
                    SelectedEmps    = currentSettedEmps;
                    NoEmpVisibility         = AllEmps.Any()      ? Visibility.Collapsed : Visibility.Visible;
                    NoSelectedEmpVisibility = SelectedEmps.Any() ? Visibility.Collapsed : Visibility.Visible;

                    // LoadingVisibility is never set to Visible in this class; its field starts at
                    // the enum default Visible, so the indicator shows from construction until
                    // this line.
                    LoadingVisibility       = Visibility.Collapsed;
                }));
            });
        }

        /// <summary>
        /// 读取员工的信息
        /// </summary>
        private ObservableCollection<BonusEmp> LoadAllEmps(ObservableCollection<BonusEmp> settedEmps)
        {
            // Builds a tree with three levels: one root node, one node per distinct Post, and one
            // employee node under its post. With no employees at all, the result is an empty
            // collection rather than a lone root, which makes NoEmpVisibility show.
            var all = DomainDataHelper.GetEmployees(true);

            if (all.Any())
            {
                var treeAll = new BonusEmp { EmpName = "全部员工"};
                var posts     = all.GroupBy(e => e.Post);
                foreach (var post in posts)
                {
                    var treePost = new BonusEmp
                        {
                            EmpName = post.Key,
                            Parent  = treeAll
                        };
                    foreach (var emp in post)
                    {
                        //如存在则代表已经设置过,如不存在则未设置
                        var setEmp = settedEmps.FirstOrDefault(e => e.EmpId == emp.Id);
                        // UnSetted marks a node the user may freely check and uncheck. Example:
                        // editing scheme 5, an unassigned employee gets IsChecked false and
                        // UnSetted true. One in scheme 3 gets IsChecked true and UnSetted false,
                        // so it is locked. One in scheme 5 is checked and, after the override
                        // below, also UnSetted true.
                        var treeEmp = new BonusEmp
                            {
                                Parent    = treePost,
                                EmpName   = emp.Name,
                                EmpId     = emp.Id,
                                IsEmp     = true,
                                IsChecked = setEmp != null ,
                                UnSetted  = setEmp == null,
                                SchemeId  = setEmp == null ? 0 : setEmp.SchemeId
                            };
                        // Employees already in the edited scheme are unlocked so they can be
                        // removed from it.
                        if (_editBonusScheme!=null)
                        {
                            if (treeEmp.SchemeId==_editBonusScheme.Id)
                            {
                                treeEmp.UnSetted = true;                                
                            }
                        }
                        treePost.Children.Add(treeEmp);
                    }
                    treeAll.Children.Add(treePost);
                }
                // The root is the only top-level item; OnRemoveEmp relies on this when it reads
                // AllEmps[0].
                return new ObservableCollection<BonusEmp>{treeAll};
            }
            return new ObservableCollection<BonusEmp>();
        }

        /// <summary>
        /// 查询已经设置分红的员工
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<BonusEmp> LoadSettedEmps()
        {
            // Lists every employee of the current store that already has a scheme, with that
            // scheme's id as SchemeId. If the response carries no data, the list is empty, so
            // every employee ends up unassigned.
            var emps = new ObservableCollection<BonusEmp>();

            var getBonusRequest = new Dictionary<string, string>
                {
                    { "storeCode", Settings.StoreInfoSetting.StoreCode }
                };
            var response = StandApi.SinglePost<List<SEbUser>>("mod-eb-store.queryUserList", getBonusRequest);
            if (response.Data != null)
            {
                foreach (var empBonus in response.Data)
                {
                    emps.Add(new BonusEmp
                        {
                            EmpId    = empBonus.EmpId,
                            EmpName  = empBonus.EmpName,
                            UnSetted = false,
                            IsEmp    = true,
                            SchemeId = empBonus.PlanId,
                            IsChecked=true
                        });
                }
            }
            return emps;
        }

        private void OnSelectEmp(BonusEmp emp)
        {
            // Acts only on employee leaves with a known check state; root and post nodes, and a
            // null IsChecked, are ignored.
            if (emp != null &&emp.IsChecked!=null && emp.IsEmp )            
            {
                //如果员工是未设置过方案,则添加或者删除,如果员工是设置过二选择,则只做添加
                if (emp.UnSetted)
                {
                    // The node's IsChecked already holds its new state when the command runs, so
                    // this mirrors it into SelectedEmps. The EmpId check prevents duplicates,
                    // because edit mode seeds the list with separate objects.
                    if (emp.IsChecked.Value)
                    {
                        if (SelectedEmps.All(e => e.EmpId != emp.EmpId))
                        {
                            SelectedEmps.Add(emp);    
                        }
                    }
                    else 
                    {
                        var rmEmp = SelectedEmps.FirstOrDefault(e => e.EmpId == emp.EmpId);
                        if (rmEmp!=null)
                        {
                            SelectedEmps.Remove(rmEmp);
                        }
                    }
                }
                else
                {
                    // An employee locked to another scheme cannot be unchecked; its check mark is
                    // forced back on and it is not added to the selection.
                    emp.IsChecked = true;
                }
                

                NoSelectedEmpVisibility = SelectedEmps.Any()
                                                       ? Visibility.Collapsed
                                                       : Visibility.Visible;
            }
        }

        /// <summary>
        /// 删除人员
        /// </summary>
        /// <param name="emp"></param>
        private void OnRemoveEmp(BonusEmp emp)
        {
            // Removal takes the exact object from SelectedEmps, then clears the matching tree
            // leaf's check mark by EmpId so the tree and the list agree.
            if (emp != null)
            {
                var empId = emp.EmpId;
                SelectedEmps.Remove(emp);
                NoSelectedEmpVisibility = SelectedEmps.Any()
                                                  ? Visibility.Collapsed
                                                  : Visibility.Visible; 
                //删除右侧员工列表中员工之后,应该将左侧员工列表中对应的员工清除  
                if (AllEmps.Any())  //没有员工信息时不处理
                {
                    // Searches only the employee level, two levels below the root; an EmpId
                    // missing from the tree leaves the tree unchanged.
                    var delEmp = AllEmps[0].Children.SelectMany(node => node.Children).OfType<BonusEmp>().FirstOrDefault(x => x.EmpId == empId);
                    if (delEmp != null)
                    {
                        delEmp.IsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// 验证数据，并且保存
        /// </summary>
        private void OnSave()
        {
            if (CheckParameters())
            {
                // The plan goes as one JSON string and the selection as a JSON list of EmpIds. An
                // Id of 0 is sent when adding, so the server tells create from update by that
                // value.
                var saveParas = new Dictionary<string, string>
                    {
                        {"storeCode",Settings.StoreInfoSetting.StoreCode},
                        {"plan" ,new SEbPlan{
                            PlanName = Name,
                            PlanRate = Percent.ToDbData(),
                            Id = _editBonusScheme == null ? 0 : _editBonusScheme.Id        //编辑时为方案的 id, 否则为0
                        }.SerializerToJson()},
                        {"userList",SelectedEmps.Select(e => e.EmpId).ToList().SerializerToJson()}
                    };
                var response = StandApi.SinglePost<Result>("mod-eb-store.saveBonusPlan", saveParas);
                // A null payload gets a generic failure message; a payload with a non-zero ErrCode
                // shows the server's own ErrMsg. The dialog stays open in both cases.
                if (response.Data != null)
                {
                    if (response.Data.ErrCode == 0)
                    {
                        DialogResult = true;
                    }
                    else
                    {
                        new MessageTipWindow(response.Data.ErrMsg).ShowDialog();
                    }
                }
                else
                {
                    new MessageTipWindow("保存失败").ShowDialog();
                }
            }
        }

        /// <summary>
        /// 检测必填项
        /// </summary>
        /// <returns></returns>
        private bool CheckParameters()
        {
            // All warnings are cleared first, so a warning from an earlier attempt does not linger
            // once its field is fixed.
            NameWarnVisibility           = Visibility.Collapsed;
            PercentWarnVisibility        = Visibility.Collapsed;
            NoSelectedEmpWarnVisibility = Visibility.Collapsed;

            // The checks stop at the first failure, so at most one warning is visible at a time.
            if (string.IsNullOrWhiteSpace(Name))
            {
                NameWarnVisibility = Visibility.Visible;
                return false;
            }
            // Only an exact zero is rejected here; a negative percent passes this check.
            if (Percent == 0M)
            {
                PercentWarnVisibility = Visibility.Visible;
                return false;
            }
            if (!SelectedEmps.Any())
            {
                NoSelectedEmpWarnVisibility = Visibility.Visible;
                return false;
            }
            return true;
        }
    }
}
