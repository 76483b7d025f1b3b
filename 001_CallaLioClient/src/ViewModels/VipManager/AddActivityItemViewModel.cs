/*
 * Edits the list of goods and service entries attached to a time card type. Goods and services are
 * loaded on a background task and assigned back on the UI dispatcher. Each incoming entry whose
 * goods or service no longer exists is then flagged IsDeleted and moved to the top. The add
 * commands either create a one-count entry from the current selection or raise the count of a
 * matching entry, within a cap of six entries. Submit offers to drop flagged entries before
 * closing through DialogResult.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Common;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.Views.Common;
using CallaLio.Client.ViewModels.Common;

namespace CallaLio.Client.ViewModels.VipManager
{
    using Service = CallaLio.Client.Models.StoreManager.Service;

    public class AddActivityItemViewModel : BindableBase
    {
        #region 数据绑定属性

        private bool? _dialogResult;
        public bool? DialogResult
        {
            get { return this._dialogResult; }
            set { SetProperty<bool?>(ref _dialogResult, value); }
        }

        private Visibility _loadingVisibility;
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        /// <summary>
        /// Full lists as loaded; SetIsDeletedState checks entry ids against these, not against the
        /// bound Services/Goodses.
        /// </summary>
        private ObservableCollection<Service> _originalServices;
        private ObservableCollection<Service> _services;
        public ObservableCollection<Service> Services
        {
            get { return _services; }
            set { SetProperty(ref _services, value); }
        }

        private Service _selectedService;
        public Service SelectedService
        {
            get { return _selectedService; }
            set { SetProperty(ref _selectedService, value); }
        }

        private ObservableCollection<Goods> _originalGoodses;
        private ObservableCollection<Goods> _goodses;
        public ObservableCollection<Goods> Goodses
        {
            get { return _goodses; }
            set { SetProperty(ref _goodses, value); }
        }

        private Goods _selectedGoods;
        public Goods SelectedGoods
        {
            get { return _selectedGoods; }
            set { SetProperty(ref _selectedGoods, value); }
        }

        private ObservableCollection<TimeCardTypeProject> _projects;
        public ObservableCollection<TimeCardTypeProject> Projects
        {
            get { return _projects; }
            set { SetProperty(ref _projects, value); }
        }

        #endregion

        #region Ctors

        public AddActivityItemViewModel(ObservableCollection<TimeCardTypeProject> projects)
        {
            // A null argument becomes an empty list, so the loops and commands below never see
            // null.
            _projects = projects == null ? new ObservableCollection<TimeCardTypeProject>() : projects;
            InitProperties();
            InitCommands();
        }

        private void InitProperties()
        {
            // The loading indicator stays visible until the dispatcher callback below finishes.
            LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(() =>
                {
                    _originalGoodses = DomainDataHelper.GetGoodses();
                    _originalServices = DomainDataHelper.GetServices();
                    // Bound properties are set back on the UI thread; SetIsDeletedState runs only
                    // here because it needs both original lists loaded.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            Services = _originalServices;
                            Goodses = _originalGoodses;
                            SelectedService = Services.FirstOrDefault();
                            SelectedGoods = Goodses.FirstOrDefault();

                            SetIsDeletedState();
                            LoadingVisibility = Visibility.Collapsed;
                        }));
                });
        }

        private void SetIsDeletedState()
        {
            foreach (var project in _projects)
            {
                // Type 2 entries are matched against services and type 1 against goods by TypeId;
                // entries of any other type are left untouched.
                if (project.Type == 2)
                {
                    if (_originalServices.All(s => s.Id != project.TypeId))
                    {
                        project.IsDeleted = true;
                    }
                }
                else if (project.Type == 1)
                {
                    if (_originalGoodses.All(g => g.Id != project.TypeId))
                    {
                        project.IsDeleted = true;
                    }
                }
            }
            // Sorting by IsDeleted descending puts flagged entries first, since true sorts above
            // false. The flags were set on the passed-in objects themselves, and Projects is
            // replaced by a new collection holding those same objects.
            Projects = new ObservableCollection<TimeCardTypeProject>(_projects.OrderByDescending(p => p.IsDeleted));
        }

    
        private void InitCommands()
        {
            AddGoodsCommand = new DelegateCommand(OnAddGoods);
            AddServiceCommand = new DelegateCommand(OnAddService);
            RemoveProjectCommand = new DelegateCommand<TimeCardTypeProject>(OnRemoveProject);
            SubmitCommand = new DelegateCommand(OnSubmnit);
        }
        #endregion

        #region Commands

        public DelegateCommand AddServiceCommand { get; set; }

        public DelegateCommand AddGoodsCommand { get; set; }

        public DelegateCommand<TimeCardTypeProject> RemoveProjectCommand { get; set; }

        /// <summary>
        /// Removes by reference; a null parameter is ignored.
        /// </summary>
        private void OnRemoveProject(TimeCardTypeProject project)
        {
            if (project != null)
            {
                Projects.Remove(project);
            }
        }

        public DelegateCommand SubmitCommand { get; set; }
        

        public void OnAddService()
        {
            if (SelectedService != null)
            {
                // && binds tighter than ||, so the add is allowed when there are fewer than six
                // entries. It is also allowed with six or more when this service is already
                // listed, which only raises its count. E.g. with six entries and a new service,
                // the tip window is shown instead.
                if (Projects.Count > 5 && Projects.Any(p => p.Type == 2 && p.TypeId == SelectedService.Id) || Projects.Count < 6)
                {
                    // Goods and services may share ids, so the match filters on Type first.
                    var existItem = Projects.Where(p => p.Type == 2).FirstOrDefault(p => p.TypeId == SelectedService.Id);
                    if (existItem == null)
                    {
                        Projects.Add(new TimeCardTypeProject()
                        {
                            Type = 2,
                            TypeId = SelectedService.Id,
                            Name = SelectedService.Name,
                            Price = SelectedService.Price,
                            TimeCardPrice = SelectedService.Price,
                            Amount = 1,
                            SumMoney = SelectedService.Price
                        });
                    }
                    else
                    {
                        // Repeated adds refresh the name and list price but keep the TimeCardPrice
                        // stored at creation, which drives SumMoney. E.g. TimeCardPrice 12.5 with
                        // Amount going from 2 to 3 gives SumMoney 37.5.
                        existItem.Name = SelectedService.Name;
                        existItem.Price = SelectedService.Price;
                        existItem.Amount += 1;
                        existItem.SumMoney = Math.Round(existItem.Amount * existItem.TimeCardPrice, 2);
                    }

                }
                else
                {
                    new MessageTipWindow("最多只可赠送6种不同的项目").ShowDialog();
                }
            }
        }

        public void OnAddGoods()
        {
            if (SelectedGoods != null)
            {
                // Same cap rule as OnAddService, applied to goods (Type 1).
                if (Projects.Count > 5 && Projects.Any(p => p.Type == 1 && p.TypeId == SelectedGoods.Id) || Projects.Count < 6)
                {
                    var existItem = Projects.Where(p => p.Type == 1).FirstOrDefault(p => p.TypeId == SelectedGoods.Id);
                    if (existItem == null)
                    {
                        Projects.Add(new TimeCardTypeProject()
                        {
                            Type = 1,
                            TypeId = SelectedGoods.Id,
                            Name = SelectedGoods.Name,
                            Price = SelectedGoods.Price,
                            TimeCardPrice = SelectedGoods.Price,
                            Amount = 1,
                            SumMoney = SelectedGoods.Price
                        });
                    }
                    else
                    {
                        existItem.Name = SelectedGoods.Name;
                        existItem.Price = SelectedGoods.Price;
                        existItem.Amount += 1;
                        existItem.SumMoney = Math.Round(existItem.Amount * existItem.TimeCardPrice, 2);
                    }
                }
                else
                {
                    new MessageTipWindow("最多只可赠送6种不同的项目").ShowDialog();
                }
            }
        }

        private void OnSubmnit()
        {
            // Entries flagged during loading that the user has not removed yet.
            var deletedItems = Projects.Where(p => p.IsDeleted).ToList();
            if (deletedItems.Any())
            {
                var result = new ConfirmTipWindow("是否移除已删除项目", true).ShowDialog();
                // ShowDialog returns bool?; only an explicit true drops the flagged entries and
                // confirms, while false or null closes with DialogResult false.
                if (result.HasValue && result.Value)
                {
                    Projects = new ObservableCollection<TimeCardTypeProject>(Projects.Where(p => !p.IsDeleted));
                    DialogResult = true;
                }
                else
                {
                    DialogResult = false;
                }
            }
            else
            {
                // Nothing is flagged, so the list is confirmed as it stands.
                DialogResult = true;
            }
        }

        #endregion
    }
}
