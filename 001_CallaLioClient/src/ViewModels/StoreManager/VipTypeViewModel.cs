/*
 * Drives the card-type management screen, with one tab for member (store) cards and one for time
 * cards. Changing TabSelectedIndex reloads that tab's list on a background task, and the results
 * are applied on the UI dispatcher. Each tab keeps an unfiltered list from the last load and a
 * bound copy that the search commands rebuild by filtering it. Add, edit and delete open modal
 * windows or call merchant.deleteMchCard, and then reload the tab when the result is positive.
 * Goods and services are loaded once and reused for the time card windows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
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
using Result = CallaLio.Service.AutoGen.Obravan.Result;
using CallaLio.Client.ViewModels.Common;

namespace CallaLio.Client.ViewModels.StoreManager
{
	public class VipTypeViewModel : BindableBase
	{
		#region LoadingVisibility

		private Visibility _loadingVisibility;

		public Visibility LoadingVisibility
		{
			get { return _loadingVisibility; }
			set { SetProperty(ref _loadingVisibility, value); }
		}

		#endregion

		#region TabSelectedIndex

		private int _tabSelectedIndex;

		public int TabSelectedIndex
		{
			get { return _tabSelectedIndex; }
			// Index 0 reloads member cards and index 1 reloads time cards. Any other index only
			// stores the value.
			set
			{
				SetProperty(ref _tabSelectedIndex, value);
				if (value == 0)
				{
					LoadVipTypes();
				}
				else if (value == 1)
				{
					LoadTimeCardTypes();
				}
			}
		}

		#endregion

		#region StoreCardSearchCindition

		private string _storeCardSearchCondition;

		public string StoreCardSearchCindition
		{
			get { return _storeCardSearchCondition; }
			set { SetProperty(ref _storeCardSearchCondition, value); }
		}

		#endregion

		#region NoStoreCardTypeWarnVisibility

		private Visibility _noStoreCardTypeWarnVisibility;

		public Visibility NoStoreCardTypeWarnVisibility
		{
			get { return _noStoreCardTypeWarnVisibility; }
			set { SetProperty(ref _noStoreCardTypeWarnVisibility, value); }
		}

		#endregion

		#region NoTCardTypeWarnVisibility

		private Visibility _noTCardTypeWarnVisibility;

		public Visibility NoTCardTypeWarnVisibility
		{
			get { return _noTCardTypeWarnVisibility; }
			set { SetProperty(ref _noTCardTypeWarnVisibility, value); }
		}

		#endregion

		#region OriginalStoreCardTypes

		/// <summary>
		/// The unfiltered member card list from the last load. Searches always filter this list, so
		/// the bound StoreCardTypes can shrink and grow back without another server call.
		/// </summary>
		private ObservableCollection<VipType> _originalStoreCardTypes;

		#endregion

		#region StoreCardTypes

		private ObservableCollection<VipType> _storeCardTypes;

		public ObservableCollection<VipType> StoreCardTypes
		{
			get { return _storeCardTypes; }
			set { SetProperty(ref _storeCardTypes, value); }
		}

		public VipType SelectedStoreCardType { get; set; }

		#endregion

		#region TimeCardTypes

		private ObservableCollection<TimeCardType> _timeCardTypes;

		public ObservableCollection<TimeCardType> TimeCardTypes
		{
			get { return _timeCardTypes; }
			set { SetProperty(ref _timeCardTypes, value); }
		}

		public TimeCardType SelectedTimeCardType { get; set; }

		#endregion

		#region OriginTimeCardTypes

		/// <summary>
		/// The unfiltered time card list, replaced on every LoadTimeCardTypes and used as the
		/// search source.
		/// </summary>
		private ObservableCollection<TimeCardType> _originaTimeCardTypes;

		#endregion

		#region TimeCardSearchCondition

		private string _timeCardSearchCondition;

		public string TimeCardSearchCondition
		{
			get { return _timeCardSearchCondition; }
			set { SetProperty(ref _timeCardSearchCondition, value); }
		}

		#endregion

		#region AddStoreCardTypeCommand

		public DelegateCommand AddStoreCardTypeCommand { get; set; }

		#endregion

		#region AddTimeCardTypeCommand

		public DelegateCommand AddTimeCardTypeCommand { get; set; }

		#endregion

		#region DeleteStoreCardTypeCommand

		public DelegateCommand DeleteStoreCardTypeCommand { get; set; }

		#endregion

		#region DeleteTimeCardTypeCommand

		public DelegateCommand DeleteTimeCardTypeCommand { get; set; }

		#endregion

		#region EditStoreCardTypeCommand

		public DelegateCommand EditStoreCardTypeCommand { get; set; }

		#endregion

		#region EditTimeCardTypeCommand

		public DelegateCommand EditTimeCardTypeCommand { get; set; }

		#endregion

		#region SearchStoreCardTypesCommand

		public DelegateCommand SearchStoreCardTypesCommand { get; set; }

		#endregion

		#region SearchTimeCardTypesCommand

		public DelegateCommand SearchTimeCardTypesCommand { get; set; }

		#endregion

		#region AllGoods

		/// <summary>
		/// Null until the time card tab first loads. After that it is reused, so goods added
		/// elsewhere do not appear until a new instance is created.
		/// </summary>
		private List<Goods> _allGoods;

		#endregion

		#region AllServices

		private List<Models.StoreManager.Service> _allServices;

		#endregion

		/// <summary>
		/// Loads only the member card tab at start. Time cards, goods and services wait until tab 1
		/// is selected.
		/// </summary>
		public VipTypeViewModel()
		{
			Init();
			InitCommands();
		}

		private void Init()
		{
			LoadVipTypes();
		}

		private void InitCommands()
		{
			AddStoreCardTypeCommand = new DelegateCommand(OnAddStoreCardType);
			AddTimeCardTypeCommand = new DelegateCommand(OnAddTimeCardType);
			DeleteStoreCardTypeCommand = new DelegateCommand(OnDeleteStoreCardType);
			DeleteTimeCardTypeCommand = new DelegateCommand(OnDeleteTimeCardType);
			EditStoreCardTypeCommand = new DelegateCommand(OnEditStoreCardType);
			EditTimeCardTypeCommand = new DelegateCommand(OnEditTimeCardType);
			SearchTimeCardTypesCommand = new DelegateCommand(OnSearchTimeCardTypes);
			SearchStoreCardTypesCommand = new DelegateCommand(OnSearchStoreCardTypes);
		}

		private void LoadVipTypes()
		{
			LoadingVisibility = Visibility.Visible;
			// The fetch runs off the UI thread. Bound properties are only written inside the
			// dispatcher callback, except LoadingVisibility, which is set before the task starts.
			Task.Factory.StartNew(() =>
			{
				const ECardKind kind = ECardKind.StoreCard;
				ObservableCollection<VipType> vTypes = DomainDataHelper.GetVipTypes(kind);
				Application.Current.Dispatcher.BeginInvoke(new Action(() =>
				{
					// Skips the result if the user has moved to another tab while the fetch ran,
					// but still hides the loading indicator.
					if (TabSelectedIndex == 0)
					{
						_originalStoreCardTypes = vTypes;
						StoreCardSearchCindition = string.Empty;
						StoreCardTypes = new ObservableCollection<VipType>(vTypes);
						NoStoreCardTypeWarnVisibility = StoreCardTypes.Any()
						                                	? Visibility.Collapsed
						                                	: Visibility.Visible;
					}
					LoadingVisibility = Visibility.Collapsed;
				}));
			});
		}

		private void LoadTimeCardTypes()
		{
			LoadingVisibility = Visibility.Visible;

			// The warning is hidden and the search text cleared before fetching. The warning comes
			// back only if the new list is empty.
			NoTCardTypeWarnVisibility = Visibility.Collapsed;
			TimeCardSearchCondition = string.Empty;
			Task.Factory.StartNew(() =>
			{
				// Goods and services are fetched only once, on the first load. Time card types are
				// fetched again on every call so edits show up.
				if (_allGoods == null)
				{
					_allGoods = new List<Goods>(DomainDataHelper.GetGoodses());
				}
				if (_allServices == null)
				{
					_allServices = new List<Models.StoreManager.Service>(DomainDataHelper.GetServices());
				}
				_originaTimeCardTypes = DomainDataHelper.GetTimeCardTypes();

				Application.Current.Dispatcher.BeginInvoke(new Action(() =>
				{
					TimeCardTypes = new ObservableCollection<TimeCardType>(_originaTimeCardTypes);
					if (!TimeCardTypes.Any())
					{
						NoTCardTypeWarnVisibility = Visibility.Visible;
					}
					LoadingVisibility = Visibility.Collapsed;
				}));
			});
		}

		#region Commands

		private void OnAddStoreCardType()
		{
			// A count above 29 means 30 already exist, so the 31st is refused. For example, 29
			// existing types still opens the window.
			if (StoreCardTypes.Count > 29)
			{
				new MessageTipWindow("最多只可添加30种会员卡类型").ShowDialog();
			}
			else
			{
				var w = new StoreCardTypeDetailWindow(null);
				var res = w.ShowDialog();
				if (res != null && res.Value)
				{
					LoadVipTypes();
				}
			}
		}

		private void OnAddTimeCardType()
		{
			// A time card needs at least one service or goods item to refer to. The 300 limit
			// works the same way as the member card limit.
			if (_allServices.Count == 0 && _allGoods.Count == 0)
			{
				new MessageTipWindow("请先添加服务项目或商品").ShowDialog();
			}
			else if (TimeCardTypes != null && TimeCardTypes.Count > 299)
			{
				new MessageTipWindow("最多只可添加300种次卡类型").ShowDialog();
			}
			else
			{
				var w = new TimeCardTypeDetailWindow(null, _allGoods, _allServices);
				var res = w.ShowDialog();
				if (res != null && res.Value)
				{
					LoadTimeCardTypes();
				}
			}
		}

		private void OnDeleteStoreCardType()
		{
			if (SelectedStoreCardType != null)
			{
				var w = new ConfirmTipWindow
					(string.Format("确定删除会员卡类型：{0}", SelectedStoreCardType.Name), true, 360, 150);
				bool? res = w.ShowDialog();
				if (res != null && res.Value)
				{
					if (DeleteType(SelectedStoreCardType.Id))
					{
						LoadVipTypes();
					}
				}
			}
		}

		private void OnDeleteTimeCardType()
		{
			if (SelectedTimeCardType != null)
			{
				ConfirmTipWindow w = new ConfirmTipWindow
					(string.Format("确定删除次卡类型：{0}", SelectedTimeCardType.Name), true, 360, 150);
				bool? res = w.ShowDialog();
				if (res != null && res.Value)
				{
					if (DeleteType(SelectedTimeCardType.Id))
					{
						LoadTimeCardTypes();
					}
				}
			}
		}

		/// <summary>
		/// Shared by both tabs, because both card kinds are deleted by id through the same API. It
		/// returns true only when the server's error code is 0. A null response or null Data shows
		/// a generic failure message and returns false.
		/// </summary>
		private bool DeleteType(int id)
		{
			var dict = new Dictionary<string, string>
						{
							{"storeCode",StoreInfoSetting.StoreCode},
							{"id", id.ToString()}
						};
			var ret = StandApi.SinglePost<Result>("merchant.deleteMchCard", dict);
			if (ret != null && ret.Data != null)
			{
				if (ret.Data.ErrCode != 0)
				{
					new ConfirmTipWindow(ret.Data.ErrMsg, false, 360, 150).ShowDialog();
					return false;
				}
				else
				{
					new MessageTipWindow("删除成功").ShowDialog();
					return true;
				}

			}
			else
			{
				new ConfirmTipWindow("删除失败", false, 360, 150).ShowDialog();
				return false;
			}
		}

		private void OnEditStoreCardType()
		{
			if (SelectedStoreCardType != null)
			{
				var w = new StoreCardTypeDetailWindow(SelectedStoreCardType);
				var res = w.ShowDialog();
				if (res != null && res.Value)
				{
					LoadVipTypes();
				}
			}
		}

		private void OnEditTimeCardType()
		{
			if (SelectedTimeCardType != null)
			{
				var w = new TimeCardTypeDetailWindow(SelectedTimeCardType, _allGoods, _allServices);
				var res = w.ShowDialog();
				if (res != null && res.Value)
				{
					LoadTimeCardTypes();
				}
			}
		}

		private void OnSearchStoreCardTypes()
		{
			NoStoreCardTypeWarnVisibility = Visibility.Collapsed;
			if (!string.IsNullOrWhiteSpace(StoreCardSearchCindition))
			{
				// Input made only of ASCII letters and digits is matched against FirstLetters;
				// anything else is matched against Name. Both matches ignore case and look for a
				// substring. For example, "ab" keeps a type whose FirstLetters contains "AB".
				if (Regex.IsMatch(StoreCardSearchCindition.Trim(), "^[0-9A-Za-z]+$"))
				{
					StoreCardTypes =
						new ObservableCollection<VipType>(
							_originalStoreCardTypes.Where(
								g => g.FirstLetters.ToUpper().Contains(StoreCardSearchCindition.Trim().ToUpper())));
				}
				else
				{
					StoreCardTypes =
						new ObservableCollection<VipType>(_originalStoreCardTypes.Where(
							g => g.Name.ToUpper().Contains(StoreCardSearchCindition.Trim().ToUpper())));
				}
			}
			else
			{
				StoreCardTypes = new ObservableCollection<VipType>(_originalStoreCardTypes);
			}
			// Renumbers the visible rows 1..n. The copy holds the same VipType objects as
			// _originalStoreCardTypes, so the unfiltered items take these numbers too.
			for (int i = 0; i < StoreCardTypes.Count; i++)
			{
				StoreCardTypes[i].OrderNumber = i + 1;
			}
			if (!StoreCardTypes.Any())
			{
				NoStoreCardTypeWarnVisibility = Visibility.Visible;
			}
		}

		private void OnSearchTimeCardTypes()
		{
			NoTCardTypeWarnVisibility = Visibility.Collapsed;
			if (!string.IsNullOrWhiteSpace(TimeCardSearchCondition))
			{
				if (Regex.IsMatch(TimeCardSearchCondition.Trim(), "^[0-9A-Za-z]+$"))
				{
					TimeCardTypes =
						new ObservableCollection<TimeCardType>(
							_originaTimeCardTypes.Where(
								g => g.FirstLetters.ToUpper().Contains(TimeCardSearchCondition.Trim().ToUpper())));
				}
				else
				{
					TimeCardTypes =
						new ObservableCollection<TimeCardType>(_originaTimeCardTypes.Where(
							g => g.Name.ToUpper().Contains(TimeCardSearchCondition.Trim().ToUpper())));
				}
			}
			else
			{
				TimeCardTypes = new ObservableCollection<TimeCardType>(_originaTimeCardTypes);
			}
			// The same renumbering on shared TimeCardType objects as in the member card search.
			for (int i = 0; i < TimeCardTypes.Count; i++)
			{
				TimeCardTypes[i].OrderNumber = i + 1;
			}
			if (!TimeCardTypes.Any())
			{
				NoTCardTypeWarnVisibility = Visibility.Visible;
			}
		}

		#endregion
	}
}
