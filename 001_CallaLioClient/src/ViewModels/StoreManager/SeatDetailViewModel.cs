/*
 * Backs a dialog for adding or editing a seat. A null seat passed to the constructor means add
 * mode; otherwise the form is prefilled from that seat. The area list is loaded in the background
 * and published on the UI thread with a trailing pseudo-entry that opens the add-area window. The
 * list is reloaded after an area is added or deleted. Submit checks area, name and capacity in
 * that order, then saves through the service with id 0 for a new seat, and sets DialogResult true
 * on success.
 */
using AutoGen = CallaLio.Service.AutoGen.Obravan;
using System;
using System.Windows;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Com.Line.Api.Sdk;
using CallaLio.Client.Bases;
using CallaLio.Client.Views.StoreManager;
using CallaLio.Client.Commons.Settings;
using Settings = CallaLio.Client.Commons.Settings;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Commons.Utils.Serializer;

namespace CallaLio.Client.ViewModels.StoreManager
{
    public class SeatDetailViewModel : BindableBase
    {
        private Visibility _loadingVisibility;
        private bool? _dialogResult;
        private ObservableCollection<Models.StoreManager.Area> _areas;
        private Models.StoreManager.Area _selectedArea;
        private Visibility _areaWarnVisibility;
        private string _name;
        private Visibility _nameWarnVisibility;
        private int _capacity;
        private Visibility _capacityWarnVisibility;
        private bool _isEnabled;
        /// <summary>
        /// Seat being edited, or null for a new seat. It decides the title, the preselected area
        /// and the id sent on save.
        /// </summary>
        private Models.StoreManager.Seat _editSeat;

        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }

        /// <summary>
        /// Plain property with no change notification; it is set only in InitDatas during
        /// construction.
        /// </summary>
        public string Title { get; set; }

        public ObservableCollection<Models.StoreManager.Area> Areas
        {
            get { return _areas; }
            set { SetProperty(ref _areas, value); }
        }

        public Models.StoreManager.Area SelectedArea
        {
            get { return _selectedArea; }
            set { SetProperty(ref _selectedArea, value); }
        }

        public Visibility AreaWarnVisibility
        {
            get { return _areaWarnVisibility; }
            set { SetProperty(ref _areaWarnVisibility, value); }
        }

        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        public Visibility NameWarnVisibility
        {
            get { return _nameWarnVisibility; }
            set { SetProperty(ref _nameWarnVisibility, value); }
        }

        public int Capacity
        {
            get { return _capacity; }
            set { SetProperty(ref _capacity, value); }
        }

        public Visibility CapacityWarnVisibility
        {
            get { return _capacityWarnVisibility; }
            set { SetProperty(ref _capacityWarnVisibility, value); }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { SetProperty(ref _isEnabled, value); }
        }

        public Microsoft.Practices.Prism.Commands.DelegateCommand<Models.StoreManager.Area> DeleteAreaCommand { get; set; }

        public Microsoft.Practices.Prism.Commands.DelegateCommand<Models.StoreManager.Area> AddAreaCommand { get; set; }

        public Microsoft.Practices.Prism.Commands.DelegateCommand SubmitCommand { get; set; }

        public SeatDetailViewModel(Models.StoreManager.Seat editSeat)
        {
            _editSeat = editSeat;

            InitDatas();
            InitCommands();
        }

        /// <summary>
        /// Warnings start hidden. A new seat defaults to enabled, while an edited seat is enabled
        /// unless it is marked disabled.
        /// </summary>
        private void InitDatas()
        {
            AreaWarnVisibility = Visibility.Collapsed;
            NameWarnVisibility = Visibility.Collapsed;
            CapacityWarnVisibility = Visibility.Collapsed;

            if(_editSeat != null)
            {
                Title = "编辑位置";

                Name = _editSeat.Name;
                Capacity = _editSeat.Capacity;
                IsEnabled = !_editSeat.IsDisabled;
            }
            else
            {
                Title = "新增位置";
                IsEnabled = true;
            }

            SearchAreas();
        }

        private void SearchAreas()
        {
            LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(() => 
            {
                ObservableCollection<Models.StoreManager.Area> areas = new ObservableCollection<Models.StoreManager.Area>();

                // The query is sent with areaId -1. The reply's Data field holds the areas as JSON
                // text, which is deserialized below.
                Response<AutoGen.Result> result = Service.StandApi.SinglePost<AutoGen.Result>("mod-consume-place.queryConsumePlaceList", new Dictionary<string, string>
                {
                    { "storeCode", Settings.StoreInfoSetting.StoreCode},
                    { "areaId","-1"}
                });

                if (result != null && result.Data != null)
                {
                    var datas = JsonSerializerHelper.DeserializeFromJson<List<AutoGen.SAreaVo>>(result.Data.Data);
                    // A null result from deserialization is treated as an empty list so the
                    // loading overlay is still hidden.
                    foreach (var d in datas ?? new List<AutoGen.SAreaVo>())
                    {
                        // An area counts as default only when its name equals the fixed
                        // default-area name, which makes OnDeleteArea refuse to delete it.
                        var areaModel = new Models.StoreManager.Area
                        {
                            Id = d.AreaId,
                            Name = d.AreaName,
                            IsDefault = d.AreaName == "默认区域"
                        };
                        areas.Add(areaModel);
                    }
                }

                Application.Current.Dispatcher.BeginInvoke(new Action(()=>
                {
                    // The add-area entry is appended last even when the query failed. IsDefault
                    // keeps OnDeleteArea from deleting it, and IsAdd makes OnAddArea react to it.
                    areas.Add(new Models.StoreManager.Area 
                    {
                        Name = "＋新增区域",
                        IsDefault = true,
                        IsAdd = true
                    });
                    Areas = areas;

                    // When editing, the seat's own area is selected by Id; if that area is not in
                    // the list, SelectedArea becomes null and CheckParameters will show the area
                    // warning. A new seat gets the first entry, which is the add-area entry when
                    // no areas were loaded.
                    if (_editSeat != null)
                    {
                        SelectedArea = Areas.FirstOrDefault(a => a.Id == _editSeat.AreaId);
                    }
                    else
                    {
                        SelectedArea = Areas.FirstOrDefault();
                    }

                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        private void InitCommands()
        {
            DeleteAreaCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand<Models.StoreManager.Area>(OnDeleteArea);
            AddAreaCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand<Models.StoreManager.Area>(OnAddArea);
            SubmitCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnSubmit);
        }

        /// <summary>
        /// Null and default areas are ignored. Otherwise the user must confirm before the delete
        /// request, which runs synchronously on the calling thread, and the list is reloaded only
        /// on ErrCode 0.
        /// </summary>
        private void OnDeleteArea(Models.StoreManager.Area area)
        {
            if (area != null && !area.IsDefault)
            {
                var wnd = new ConfirmTipWindow(string.Format("是否删除区域：{0}", area.Name),true,360,150);
                var wndResult = wnd.ShowDialog();
                if (wndResult != null && wndResult.Value)
                {
                    Response<AutoGen.Result> result = Service.StandApi.SinglePost<AutoGen.Result>("mod-consume-place.deleteConsumeArea", new Dictionary<string, string>
                    {
                        { "storeCode", Settings.StoreInfoSetting.StoreCode},
                        { "id", area.Id.ToString()}
                    });

                    if (result != null && result.Data != null)
                    {
                        if(result.Data.ErrCode == 0)
                        {
                            SearchAreas();
                        }
                        else
                        {
                            new MessageTipWindow(result.Data.ErrMsg).ShowDialog();
                        }
                    }
                    else
                    {
                        new MessageTipWindow("删除失败").ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Only the add-area entry opens the dialog. The list is reloaded after the dialog closes,
        /// whatever its result, so a newly created area appears.
        /// </summary>
        private void OnAddArea(Models.StoreManager.Area area)
        {
            if(area.IsAdd)
            {
                AddAreaWindow wnd = new AddAreaWindow();
                wnd.ShowDialog();
                SearchAreas();
            }
        }

        private void OnSubmit()
        {
            if (CheckParameters())
            {
                // A new seat is sent with id 0. The enabled switch maps to the InnerUse or Disuse
                // status value, and remark is always empty.
                var parameters = new Dictionary<string, string>
                {
                    { "storeCode", Settings.StoreInfoSetting.StoreCode },
                    { "areaId",SelectedArea.Id.ToString()},
                    { "name",Name},
                    { "number",Capacity.ToString()},
                    { "id",_editSeat == null ? "0":_editSeat.Id.ToString() },
                    { "remark",string.Empty},
                    { "status",IsEnabled ? ((int)Service.AutoGen.Obravan.ConsumePlaceStatus.InnerUse).ToString()
                    : ((int)Service.AutoGen.Obravan.ConsumePlaceStatus.Disuse).ToString()}
                };
                var result = Service.StandApi.SinglePost<AutoGen.Result>("mod-consume-place.saveConsumePlace", parameters);
                if (result != null && result.Data != null)
                {
                    if (result.Data.ErrCode == 0)
                    {
                        // Success only sets DialogResult true; on an error the message is shown
                        // and the form stays as it is.
                        DialogResult = true;
                    }
                    else
                    {
                        new MessageTipWindow(result.Data.ErrMsg).ShowDialog();
                    }
                }
                else
                {
                    new MessageTipWindow("保存失败").ShowDialog();
                }
            }
        }

        /// <summary>
        /// Clears all warnings, then stops at the first failing check, so only one warning shows at
        /// a time. For example, with no area and a blank name, only the area warning appears.
        /// Capacity must be at least 1.
        /// </summary>
        private bool CheckParameters()
        {
            AreaWarnVisibility = Visibility.Collapsed;
            NameWarnVisibility = Visibility.Collapsed;
            CapacityWarnVisibility = Visibility.Collapsed;

            if(SelectedArea == null)
            {
                AreaWarnVisibility = Visibility.Visible;
                return false;
            }
            else if(string.IsNullOrWhiteSpace(Name))
            {
                NameWarnVisibility = Visibility.Visible;
                return false;
            }
            else if(Capacity <= 0)
            {
                CapacityWarnVisibility = Visibility.Visible;
                return false;
            }

            return true;
        }
    }
}
