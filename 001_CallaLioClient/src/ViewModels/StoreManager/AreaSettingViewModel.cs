/*
 * Backs the store's area and seat settings screen. It loads areas and their seats from the server
 * on a worker thread and publishes them to the UI thread. Add, edit, delete and reorder actions
 * become server calls, and every successful change is followed by SearchAreas, so the list shown
 * is rebuilt from the server's answer rather than patched locally. Reordering works on a copy of
 * AllAreas, so what is shown changes only after the reload. The area-cashier switch posts its new
 * value from the property setter and inverts the value if the server refuses.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.Views.StoreManager;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using Microsoft.Practices.Prism.Commands;
using System.Threading.Tasks;

namespace CallaLio.Client.ViewModels.StoreManager
{
    public class AreaSettingViewModel : BindableBase
    {
        /// <summary>
        /// Set Visible before the worker starts and Collapsed on the UI thread once the results are
        /// applied.
        /// </summary>
        private Visibility _loadingVisibility;

        public Visibility LoadingVisibility
        {
            get { return this._loadingVisibility; }
            set { this.SetProperty(ref this._loadingVisibility, value); }
        }

        /// <summary>
        /// Replaced as a whole by each reload and never edited in place. Its order follows the
        /// server's SortingNumber, and each area's IsFirst and IsLast flags match its position
        /// here.
        /// </summary>
        private ObservableCollection<Area> _allAreas;

        public ObservableCollection<Area> AllAreas
        {
            get { return this._allAreas; }
            set { this.SetProperty(ref this._allAreas, value); }
        }

        private bool _isOpenArea;

        public bool IsOpenArea
        {
            get { return this._isOpenArea; }
            // Every assignment, including one from a two-way binding, sends the value to the
            // server through SaveAreaCashier. If that call fails, the requested value is inverted
            // before it is stored: a request for true that fails stores false.
            set
            {
                var res = this.SaveAreaCashier(value);
                if (!res)
                {
                    value = !value;
                }
                this.SetProperty(ref this._isOpenArea, value);
            }
        }

        /// <summary>
        /// Visible only when a reload produced no areas. This includes a failed request, because
        /// the worker then publishes an empty collection.
        /// </summary>
        private Visibility _noAreaWarnVisibility;

        public Visibility NoAreaWarnVisibility
        {
            get { return this._noAreaWarnVisibility; }
            set { this.SetProperty(ref this._noAreaWarnVisibility, value); }
        }

        /// <summary>
        /// Created in InitCommands. The move commands take the clicked area, and edit and delete
        /// take the clicked seat.
        /// </summary>
        public DelegateCommand AddSeatCommand { get; set; }
        public DelegateCommand<Seat> EditSeatCommand { get; set; }
        public DelegateCommand<Seat> DeleteSeatCommand { get; set; }
        public DelegateCommand<Area> MoveUpCommand { get; set; }
        public DelegateCommand<Area> MoveDownCommand { get; set; }

        public AreaSettingViewModel()
        {
            // Writes the backing field directly, so construction shows the saved setting without
            // posting it back to the server through the IsOpenArea setter.
            this._isOpenArea = StoreInfoSetting.IsAreaCashier;
            this.SearchAreas();
            this.InitCommands();
        }

        private void SearchAreas()
        {
            this.LoadingVisibility = Visibility.Visible;

            // The query runs on a thread-pool task to keep the window responsive. All property
            // changes are posted back to the dispatcher afterwards.
            Task.Factory.StartNew(() =>
            {
                var areas = new ObservableCollection<Area>();
                // Sends areaId -1 with the store code. The response's Data.Data holds a JSON array
                // of areas.
                var res = StandApi.SinglePost<Result>("mod-consume-place.queryConsumePlaceList", new Dictionary<string, string>
                {
                    {"storeCode", StoreInfoSetting.StoreCode},
                    {"areaId", "-1"}
                });
                if (res != null && res.Data != null)
                {
                    // A null deserialization becomes an empty list. Areas are ordered by
                    // SortingNumber, so positions in AllAreas match the server's sort.
                    var list = (JsonSerializerHelper.DeserializeFromJson<List<SAreaVo>>(res.Data.Data) ?? new List<SAreaVo>()).OrderBy(m => m.SortingNumber);
                    foreach (var item in list)
                    {
                        var area = new Area { Id = item.AreaId, Name = item.AreaName };
                        if (item.PlaceVo != null)
                        {
                            foreach (var seatvo in item.PlaceVo)
                            {
                                // A seat is disabled when its status equals
                                // AreaStatusEnum.Disabled, and each seat records the id of its
                                // area.
                                area.Seats.Add(new Seat
                                {
                                    Id = seatvo.PlaceId,
                                    Name = seatvo.PlaceName,
                                    Capacity = seatvo.Max_person,
                                    IsDisabled = (seatvo.Status == (int)AreaStatusEnum.Disabled),
                                    AreaId = item.AreaId
                                });
                            }
                        }

                        // An area with no seats shows its own empty warning.
                        area.NoSeatWarnVisibility = area.Seats.Any() ? Visibility.Collapsed : Visibility.Visible;
                        areas.Add(area);
                    }

                    // Marks the ends for the move commands. With three areas only index 0 gets
                    // IsFirst and only index 2 gets IsLast; a single area gets both.
                    for (var i = 0; i < areas.Count; i++)
                    {
                        areas[i].IsFirst = i == 0;
                        areas[i].IsLast = i == areas.Count - 1;
                    }
                }

                // BeginInvoke queues the update without waiting, so SearchAreas returns before
                // AllAreas changes.
                Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    this.AllAreas = areas;
                    this.NoAreaWarnVisibility = this.AllAreas.Any() ? Visibility.Collapsed : Visibility.Visible;
                    this.LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        private void InitCommands()
        {
            this.AddSeatCommand = new DelegateCommand(this.OnAddSeat);
            this.EditSeatCommand = new DelegateCommand<Seat>(this.OnEditSeat);
            this.DeleteSeatCommand = new DelegateCommand<Seat>(OnDeleteSeat);
            this.MoveUpCommand = new DelegateCommand<Area>(OnMoveUp);
            this.MoveDownCommand = new DelegateCommand<Area>(OnMoveDown);
        }

        /// <summary>
        /// 添加位置
        /// </summary>
        private void OnAddSeat()
        {
            // Null opens the window in add mode. The list is reloaded after the window closes,
            // whatever happened inside it.
            var window = new SeatDetailWindow(null);
            window.ShowDialog();
            //更新区域座位信息
            this.SearchAreas();
        }

        /// <summary>
        /// 编辑位置
        /// </summary>
        /// <param name="seat">位置信息</param>
        private void OnEditSeat(Seat seat)
        {
            if (seat != null)
            {
                var window = new SeatDetailWindow(seat);
                window.ShowDialog();
                //更新区域座位信息
                this.SearchAreas();
            }
        }

        /// <summary>
        /// 删除位置
        /// </summary>
        /// <param name="seat">位置信息</param>
        private void OnDeleteSeat(Seat seat)
        {
            if (seat != null)
            {
                // The dialog's nullable result must be true; any other way of closing it leaves
                // the seat in place.
                var confirm = new ConfirmTipWindow(string.Format("是否删除位置：{0}", seat.Name), true, 360, 150);
                var result = confirm.ShowDialog();
                if (result != null && result.Value)
                {
                    // Runs on the calling thread and blocks until the server answers.
                    var res = StandApi.SinglePost<Result>("mod-consume-place.deleteConsumePlace", new Dictionary<string, string>
                    {
                        {"storeCode", StoreInfoSetting.StoreCode},
                        {"id", seat.Id.ToString()}
                    });
                    // A missing response and a server error code are reported differently, and
                    // only ErrCode 0 triggers a reload.
                    if (res != null && res.Data != null)
                    {
                        if (res.Data.ErrCode == 0)
                        {
                            //更新区域座位信息
                            this.SearchAreas();
                        }
                        else
                        {
                            new MessageTipWindow(res.Data.ErrMsg).ShowDialog();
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
        /// 区域上移
        /// </summary>
        /// <param name="area">区域</param>
        private void OnMoveUp(Area area)
        {
            // The first area cannot move up. Example: with areas A, B, C, moving B up takes index
            // 1 to 0, so the copy becomes B, A, C while AllAreas stays unchanged.
            if (area != null && !area.IsFirst)
            {
                var list = new ObservableCollection<Area>(this.AllAreas);
                var index = list.IndexOf(area);
                list.Move(index, index - 1);

                //先同步到服务器
                this.SortAreas(list);
            }
        }

        /// <summary>
        /// 区域下移
        /// </summary>
        /// <param name="area">区域</param>
        private void OnMoveDown(Area area)
        {
            // Mirror of OnMoveUp, guarded by IsLast instead of IsFirst.
            if (area != null && !area.IsLast)
            {
                var list = new ObservableCollection<Area>(this.AllAreas);
                var index = list.IndexOf(area);
                list.Move(index, index + 1);

                //先同步到服务器
                this.SortAreas(list);
            }
        }

        private void SortAreas(ObservableCollection<Area> areas)
        {
            // The copy shares its areas with AllAreas, so their IsFirst and IsLast flags keep the
            // displayed order until the reload after a successful sort recomputes them.
            var list = new List<SConsumeAreaSortingVo>();
            // Positions are sent one-based: for the order B, A, C the server receives B=1, A=2,
            // C=3.
            for (var i = 0; i < areas.Count; i++)
            {
                list.Add(new SConsumeAreaSortingVo
                {
                    Id = areas[i].Id,
                    Sorting = i + 1,
                });
            }
            // csList carries the whole order as JSON, not only the two areas that swapped.
            var res = StandApi.SinglePost<Result>("mod-consume-place.sortConsumeArea", new Dictionary<string, string>
            {
                {"storeCode", StoreInfoSetting.StoreCode},
                {"csList", list.SerializerToJson()}
            });
            if (res != null && res.Data != null)
            {
                if (res.Data.ErrCode == 0)
                {
                    //更新区域座位信息
                    this.SearchAreas();
                }
                else
                {
                    new MessageTipWindow(res.Data.ErrMsg).ShowDialog();
                }
            }
            else
            {
                new MessageTipWindow("排序失败").ShowDialog();
            }
        }

        /// <summary>
        /// Sends cashType 1 for true and 0 for false. StoreInfoSetting.IsAreaCashier is updated
        /// only on ErrCode 0. Every failure shows a message and returns false, which makes the
        /// IsOpenArea setter invert its value.
        /// </summary>
        private bool SaveAreaCashier(bool type)
        {
            var res = StandApi.SinglePost<Result>("shop.setCashType", new Dictionary<string, string>
            {
                {"storeCode", StoreInfoSetting.StoreCode},
                {"cashType", type ? "1" : "0"}
            });
            if (res != null && res.Data != null)
            {
                if (res.Data.ErrCode == 0)
                {
                    StoreInfoSetting.IsAreaCashier = type;
                    return true;
                }
                new MessageTipWindow(res.Data.ErrMsg).ShowDialog();
                return false;
            }
            new MessageTipWindow("设置失败").ShowDialog();
            return false;
        }
    }
}
