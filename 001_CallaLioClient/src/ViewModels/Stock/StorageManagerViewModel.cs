/*
 * Backs a goods management screen with two pages that swap visibility: a search list of goods
 * filtered by category and text, and an edit form for adding or changing one goods item with its
 * member prices and per-post commissions. Most lists and lookups are fetched on thread-pool tasks
 * and applied back through the WPF dispatcher, with LoadingVisibility shown meanwhile; goods-list
 * loads carry a version number so only the newest reply is shown. Choosing add or edit sets
 * _editGoods (null for a new item), then InitGoods resets the form and LoadProperties fills it
 * from the server. Saving validates with CheckParameters, builds one commodity model, posts it as
 * JSON and reloads the list page on success. Every delete asks for confirmation through a dialog
 * first.
 */
using Com.Line.Api.Sdk;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Stock;
using CallaLio.Client.ViewModels.Common;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace CallaLio.Client.ViewModels.Stock
{
	/// <summary>
	/// Every property with a backing field stores its value through SetProperty, which raises
	/// change notification; only SSelectedGoodsCat and Price add behaviour beyond that.
	/// </summary>
	public class StorageManagerViewModel : CallaLio.Client.Bases.BindableBase
	{
		private Visibility _loadingVisibility;

		private Visibility _searchPageVisibility;

		/// <summary>
		/// Categories for the search page, led by an entry with Id 0; kept apart from _eGoodsCats,
		/// which the edit form uses and which ends with an add entry instead.
		/// </summary>
		private ObservableCollection<GoodsCat> _sGoodsCats;

		private GoodsCat _sSelectedGoodsCat;

		private string _searchCondition;

		private ObservableCollection<SGoods> _goodses;

		/// <summary>
		/// Raised on every fresh load of Goodses so that a reply of an earlier load is dropped.
		/// </summary>
		private int _searchVersion;

		private Visibility _noGoodsWarnVisibility;

		/// <summary>
		/// The goods being edited, or null while adding; InitVipTypes, LoadProperties and
		/// OnSaveGoods all branch on it, so it must be set before InitGoods runs.
		/// </summary>
		private SGoods _editGoods;

		private Visibility _editPageVisibility;

		private string _editTitle;

		private string _name;

		private Visibility _nameWarnVisibility;

		private ObservableCollection<GoodsCat> _eGoodsCats;

		private GoodsCat _eSelectedGoodsCat;

		private Visibility _categoryWarnVisibility;

		private ObservableCollection<UnitCat> _unitCats;

		private UnitCat _selectedUnitCat;

		private string _unitValue;

		private Visibility _unitWarnVisibility;

		private int _warningAmount;

		private Visibility _warningAmountWarnVisibility;

		private decimal _price;

		private Visibility _priceWarnVisibility;

		private bool _isCanSale;

		private bool _isPriceChecked;

		private bool _isVipPriceChecked;

		private bool _isCustomPriceChecked;

		private ObservableCollection<CallaLio.Client.Models.StoreManager.SGVipPrice> _vipPrices;

		private ObservableCollection<CallaLio.Client.Models.StoreManager.SGPostCms> _postCmse;

		public Visibility LoadingVisibility
		{
			get
			{
				return this._loadingVisibility;
			}
			set
			{
				base.SetProperty<Visibility>(ref this._loadingVisibility, value, null);
			}
		}

		public Visibility SearchPageVisibility
		{
			get
			{
				return this._searchPageVisibility;
			}
			set
			{
				base.SetProperty<Visibility>(ref this._searchPageVisibility, value, null);
			}
		}

		public ObservableCollection<GoodsCat> SGoodsCats
		{
			get
			{
				return this._sGoodsCats;
			}
			set
			{
				base.SetProperty<ObservableCollection<GoodsCat>>(ref this._sGoodsCats, value, null);
			}
		}

		public GoodsCat SSelectedGoodsCat
		{
			get
			{
				return this._sSelectedGoodsCat;
			}
			set
			{
				base.SetProperty<GoodsCat>(ref this._sSelectedGoodsCat, value, null);
				// Only a non-null selection starts a load, so clearing the selection leaves the
				// current list on screen.
				if (value != null)
				{
					// The text filter is cleared before the fetch, so picking a category lists all
					// its goods; the task below reads the cleared value.
					this.SearchCondition = string.Empty;
					// Bumping the version marks any load still in flight as stale. Example:
					// picking category A takes version 5, picking B at once takes 6, and A's reply
					// then fails the check below and is dropped.
					int version = ++this._searchVersion;
					System.Threading.Tasks.Task.Factory.StartNew(delegate
					{
						// Runs on a thread-pool thread; value is the captured new selection, so a
						// later change of the property does not alter this request.
						ObservableCollection<SGoods> sGoodses = DomainDataHelper.GetSGoodses(value.Id, this.SearchCondition);
						// Results go back through the dispatcher so bound properties change on the
						// UI thread.
						System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(delegate
						{
							if (version != this._searchVersion)
							{
								return;
							}
							this.Goodses = sGoodses;
							this.NoGoodsWarnVisibility = (this.Goodses.Any<SGoods>() ? Visibility.Collapsed : Visibility.Visible);
							this.LoadingVisibility = Visibility.Collapsed;
						}), new object[0]);
					});
				}
			}
		}

		public string SearchCondition
		{
			get
			{
				return this._searchCondition;
			}
			set
			{
				base.SetProperty<string>(ref this._searchCondition, value, null);
			}
		}

		public ObservableCollection<SGoods> Goodses
		{
			get
			{
				return this._goodses;
			}
			set
			{
				base.SetProperty<ObservableCollection<SGoods>>(ref this._goodses, value, null);
			}
		}

		public Visibility NoGoodsWarnVisibility
		{
			get
			{
				return this._noGoodsWarnVisibility;
			}
			set
			{
				base.SetProperty<Visibility>(ref this._noGoodsWarnVisibility, value, null);
			}
		}

		public Visibility EditPageVisibility
		{
			get
			{
				return this._editPageVisibility;
			}
			set
			{
				base.SetProperty<Visibility>(ref this._editPageVisibility, value, null);
			}
		}

		public string EditTitle
		{
			get
			{
				return this._editTitle;
			}
			set
			{
				base.SetProperty<string>(ref this._editTitle, value, null);
			}
		}

		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				base.SetProperty<string>(ref this._name, value, null);
			}
		}

		public Visibility NameWarnVisibility
		{
			get
			{
				return this._nameWarnVisibility;
			}
			set
			{
				base.SetProperty<Visibility>(ref this._nameWarnVisibility, value, null);
			}
		}

		public ObservableCollection<GoodsCat> EGoodsCats
		{
			get
			{
				return this._eGoodsCats;
			}
			set
			{
				base.SetProperty<ObservableCollection<GoodsCat>>(ref this._eGoodsCats, value, null);
			}
		}

		public GoodsCat ESelectedGoodsCat
		{
			get
			{
				return this._eSelectedGoodsCat;
			}
			set
			{
				base.SetProperty<GoodsCat>(ref this._eSelectedGoodsCat, value, null);
			}
		}

		public Visibility CategoryWarnVisibility
		{
			get
			{
				return this._categoryWarnVisibility;
			}
			set
			{
				base.SetProperty<Visibility>(ref this._categoryWarnVisibility, value, null);
			}
		}

		public ObservableCollection<UnitCat> UnitCats
		{
			get
			{
				return this._unitCats;
			}
			set
			{
				base.SetProperty<ObservableCollection<UnitCat>>(ref this._unitCats, value, null);
			}
		}

		public UnitCat SelectedUnitCat
		{
			get
			{
				return this._selectedUnitCat;
			}
			set
			{
				base.SetProperty<UnitCat>(ref this._selectedUnitCat, value, null);
			}
		}

		public string UnitValue
		{
			get
			{
				return this._unitValue;
			}
			set
			{
				base.SetProperty<string>(ref this._unitValue, value, null);
			}
		}

		public Visibility UnitWarnVisibility
		{
			get
			{
				return this._unitWarnVisibility;
			}
			set
			{
				base.SetProperty<Visibility>(ref this._unitWarnVisibility, value, null);
			}
		}

		public int WarningAmount
		{
			get
			{
				return this._warningAmount;
			}
			set
			{
				base.SetProperty<int>(ref this._warningAmount, value, null);
			}
		}

		public Visibility WarningAmountWarnVisibility
		{
			get
			{
				return this._warningAmountWarnVisibility;
			}
			set
			{
				base.SetProperty<Visibility>(ref this._warningAmountWarnVisibility, value, null);
			}
		}

		public decimal Price
		{
			get
			{
				return this._price;
			}
			set
			{
				base.SetProperty<decimal>(ref this._price, value, null);
				// Every assignment, including the reset in InitGoods and the load in
				// LoadProperties, recalculates member prices from the stored discount factors.
				this.OnPriceChanged(value);
			}
		}

		public Visibility PriceWarnVisibility
		{
			get
			{
				return this._priceWarnVisibility;
			}
			set
			{
				base.SetProperty<Visibility>(ref this._priceWarnVisibility, value, null);
			}
		}

		public bool IsCanSale
		{
			get
			{
				return this._isCanSale;
			}
			set
			{
				base.SetProperty<bool>(ref this._isCanSale, value, null);
			}
		}

		public bool IsPriceChecked
		{
			get
			{
				return this._isPriceChecked;
			}
			set
			{
				base.SetProperty<bool>(ref this._isPriceChecked, value, null);
			}
		}

		public bool IsVipPriceChecked
		{
			get
			{
				return this._isVipPriceChecked;
			}
			set
			{
				base.SetProperty<bool>(ref this._isVipPriceChecked, value, null);
			}
		}

		public bool IsCustomPriceChecked
		{
			get
			{
				return this._isCustomPriceChecked;
			}
			set
			{
				base.SetProperty<bool>(ref this._isCustomPriceChecked, value, null);
			}
		}

		public ObservableCollection<CallaLio.Client.Models.StoreManager.SGVipPrice> VipPrices
		{
			get
			{
				return this._vipPrices;
			}
			set
			{
				base.SetProperty<ObservableCollection<CallaLio.Client.Models.StoreManager.SGVipPrice>>(ref this._vipPrices, value, null);
			}
		}

		public ObservableCollection<CallaLio.Client.Models.StoreManager.SGPostCms> PostCmses
		{
			get
			{
				return this._postCmse;
			}
			set
			{
				base.SetProperty<ObservableCollection<CallaLio.Client.Models.StoreManager.SGPostCms>>(ref this._postCmse, value, null);
			}
		}

		public DelegateCommand SearchGoodsCommand
		{
			get;
			set;
		}

		public DelegateCommand AddGoodsCommand
		{
			get;
			set;
		}

		public DelegateCommand SaveGoodsCommand
		{
			get;
			set;
		}

		public DelegateCommand<SGoods> EditGoodsCommand
		{
			get;
			set;
		}

		public DelegateCommand<SGoods> DeleteGoodsCommand
		{
			get;
			set;
		}

		public DelegateCommand CallbackCommand
		{
			get;
			set;
		}

		public DelegateCommand<SGoods> StockGoodsCommand
		{
			get;
			set;
		}

		public DelegateCommand<SGoods> SearchStocksCommand
		{
			get;
			set;
		}

		public DelegateCommand<GoodsCat> DeleteGoodsCatCommand
		{
			get;
			set;
		}

		public DelegateCommand<GoodsCat> AddGoodsCatCommand
		{
			get;
			set;
		}

		public DelegateCommand<UnitCat> DeleteUnitCatCommand
		{
			get;
			set;
		}

		public DelegateCommand<UnitCat> AddUnitCatCommand
		{
			get;
			set;
		}

		public DelegateCommand PriceLostFocusCmd
		{
			get;
			set;
		}

		public StorageManagerViewModel()
		{
			// The load starts before the commands exist, but its results are applied later on the
			// dispatcher, so nothing it does depends on them.
			this.LoadDatas();
			this.InitCommands();
		}

		private void LoadDatas()
		{
			// Returns the screen to the search page with the spinner shown; every reload after a
			// save, delete or stock change leaves the edit page this way.
			this.LoadingVisibility = Visibility.Visible;
			this.NoGoodsWarnVisibility = Visibility.Collapsed;
			this.SearchPageVisibility = Visibility.Visible;
			this.EditPageVisibility = Visibility.Collapsed;
			this.SearchCondition = string.Empty;
			// Shares the version counter with category and search loads, so whichever of them
			// started last wins.
			int version = ++this._searchVersion;
			System.Threading.Tasks.Task.Factory.StartNew(delegate
			{
				// Categories and the unfiltered goods list (category 0, empty text) are fetched in
				// one task, so both appear together.
				ObservableCollection<CallaLio.Client.Models.Stock.Category> categories = DomainDataHelper.GetCategories(CallaLio.Service.AutoGen.Obravan.ESpecType.Goods);
				ObservableCollection<SGoods> goods = DomainDataHelper.GetSGoodses(0, this.SearchCondition);
				System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(delegate
				{
					if (version != this._searchVersion)
					{
						return;
					}
					this.Goodses = goods;
					this.SGoodsCats = new ObservableCollection<GoodsCat>(from c in categories
					select new GoodsCat
					{
						Name = c.Name,
						Id = c.Id
					});
					// The leading entry has Id 0, the same value the unfiltered load used, so
					// selecting it later asks the server for the same list.
					this.SGoodsCats.Insert(0, new GoodsCat
					{
						Name = "全部",
						Id = 0
					});
					// The field is set directly and the change raised by hand, because assigning
					// the property would start a second goods fetch through its setter.
					this._sSelectedGoodsCat = this.SGoodsCats.FirstOrDefault<GoodsCat>();
					base.OnPropertyChanged("SSelectedGoodsCat");
					this.LoadingVisibility = Visibility.Collapsed;
					this.NoGoodsWarnVisibility = (this.Goodses.Any<SGoods>() ? Visibility.Collapsed : Visibility.Visible);
				}), new object[0]);
			});
		}

		private void InitCommands()
		{
			this.SearchGoodsCommand = new DelegateCommand(new System.Action(this.OnSearchGoods));
			this.AddGoodsCommand = new DelegateCommand(new System.Action(this.OnAddGoods));
			this.CallbackCommand = new DelegateCommand(new System.Action(this.OnCallback));
			this.EditGoodsCommand = new DelegateCommand<SGoods>(new System.Action<SGoods>(this.OnEditGoods));
			this.DeleteGoodsCommand = new DelegateCommand<SGoods>(new System.Action<SGoods>(this.OnDeleteGoods));
			this.StockGoodsCommand = new DelegateCommand<SGoods>(new System.Action<SGoods>(this.OnStockGoods));
			this.SearchStocksCommand = new DelegateCommand<SGoods>(new System.Action<SGoods>(this.OnSearchStocks));
			this.SaveGoodsCommand = new DelegateCommand(new System.Action(this.OnSaveGoods));
			this.DeleteGoodsCatCommand = new DelegateCommand<GoodsCat>(new System.Action<GoodsCat>(this.OnDeleteGoodsCat));
			this.AddGoodsCatCommand = new DelegateCommand<GoodsCat>(new System.Action<GoodsCat>(this.OnAddGoodCat));
			this.DeleteUnitCatCommand = new DelegateCommand<UnitCat>(new System.Action<UnitCat>(this.OnDeleteUnitCat));
			this.AddUnitCatCommand = new DelegateCommand<UnitCat>(new System.Action<UnitCat>(this.OnAddUnitCat));
			this.PriceLostFocusCmd = new DelegateCommand(new System.Action(this.OnPriceLostFocus));
		}

		private void OnSearchGoods()
		{
			this.LoadingVisibility = Visibility.Visible;
			// Unlike the category setter, this keeps the typed text; the selected category and
			// text are read when the task runs, not when the command fires.
			int version = ++this._searchVersion;
			System.Threading.Tasks.Task.Factory.StartNew(delegate
			{
				ObservableCollection<SGoods> sGoodses = DomainDataHelper.GetSGoodses(this.SSelectedGoodsCat.Id, this.SearchCondition);
				System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(delegate
				{
					if (version != this._searchVersion)
					{
						return;
					}
					this.Goodses = sGoodses;
					this.LoadingVisibility = Visibility.Collapsed;
					this.NoGoodsWarnVisibility = (this.Goodses.Any<SGoods>() ? Visibility.Collapsed : Visibility.Visible);
				}), new object[0]);
			});
		}

		private void OnAddGoods()
		{
			// Clearing _editGoods first makes InitGoods and LoadProperties treat the form as a new
			// item and makes OnSaveGoods send Id 0.
			this._editGoods = null;
			this.InitGoods();
		}

		private void InitGoods()
		{
			// Fresh empty collections replace the old ones first, so no stale rows show while
			// loading, and the Price reset below iterates an empty VipPrices rather than a null
			// one on first use.
			this.VipPrices = new ObservableCollection<CallaLio.Client.Models.StoreManager.SGVipPrice>();
			this.PostCmses = new ObservableCollection<CallaLio.Client.Models.StoreManager.SGPostCms>();
			this.EGoodsCats = new ObservableCollection<GoodsCat>();
			this.UnitCats = new ObservableCollection<UnitCat>();
			this.SearchPageVisibility = Visibility.Collapsed;
			this.EditPageVisibility = Visibility.Visible;
			this.LoadingVisibility = Visibility.Visible;
			// Title and fields are reset to the new-item state even when editing; LoadProperties
			// overwrites them with the goods values once its reply arrives.
			this.EditTitle = "新增商品";
			this.Name = string.Empty;
			this.NameWarnVisibility = Visibility.Collapsed;
			this.CategoryWarnVisibility = Visibility.Collapsed;
			this.UnitValue = string.Empty;
			this.UnitWarnVisibility = Visibility.Collapsed;
			this.WarningAmount = 0;
			this.WarningAmountWarnVisibility = Visibility.Collapsed;
			this.PriceWarnVisibility = Visibility.Collapsed;
			// The member-price box is the default price basis; LoadProperties may switch it for an
			// edited item.
			this.IsCanSale = true;
			this.IsPriceChecked = false;
			this.IsCustomPriceChecked = false;
			this.IsVipPriceChecked = true;
			this.Price = System.Decimal.Zero;
			this.LoadProperties();
		}

		/// <summary>
		/// Builds one row per member card type, each starting with its custom price equal to the
		/// goods price, zero for a new item. Called from the background task of LoadProperties.
		/// </summary>
		private ObservableCollection<CallaLio.Client.Models.StoreManager.SGVipPrice> InitVipTypes()
		{
			ObservableCollection<CallaLio.Client.Models.StoreManager.SGVipPrice> result = new ObservableCollection<CallaLio.Client.Models.StoreManager.SGVipPrice>();
			ObservableCollection<CallaLio.Client.Models.StoreManager.VipType> vipTypes = DomainDataHelper.GetVipTypes(CallaLio.Service.AutoGen.Obravan.ECardKind.Entity);
			decimal goodsPrice = (this._editGoods == null) ? System.Decimal.Zero : this._editGoods.Price;
			foreach (CallaLio.Client.Models.StoreManager.VipType vipType in vipTypes)
			{
				CallaLio.Client.Models.StoreManager.SGVipPrice sGVipPrice = new CallaLio.Client.Models.StoreManager.SGVipPrice
				{
					VipTypeId = vipType.Id,
					VipTypeName = vipType.Name,
					CustomPrice = goodsPrice
				};
				if (vipType.Type == 2)
				{
					// Type 2 stores a discount out of ten. Example: goods price 25.00 and discount
					// 8.5 give VipPrice 25 × 8.5 / 10 = 21.25 and Discount 0.85, the factor
					// OnPriceChanged later reuses.
					sGVipPrice.VipPrice = System.Math.Round(goodsPrice * vipType.Discount / 10m, 2);
					sGVipPrice.Discount = vipType.Discount / 10m;
				}
				else
				{
					// Type 3 keeps the full price with factor 1; other types get no VipPrice or
					// Discount here and keep whatever SGVipPrice starts with.
					if (vipType.Type == 3)
					{
						sGVipPrice.VipPrice = goodsPrice;
						sGVipPrice.Discount = System.Decimal.One;
					}
				}
				result.Add(sGVipPrice);
			}
			return result;
		}

		/// <summary>
		/// One row per post, not custom, showing the post's own goods commission in ComCmsPercent
		/// while the custom percent and money both start at zero with percent selected.
		/// </summary>
		private ObservableCollection<CallaLio.Client.Models.StoreManager.SGPostCms> InitPosts()
		{
			ObservableCollection<CallaLio.Client.Models.StoreManager.SGPostCms> result = new ObservableCollection<CallaLio.Client.Models.StoreManager.SGPostCms>();
			ObservableCollection<CallaLio.Client.Models.StoreManager.PostCommission> postCommissions = DomainDataHelper.GetPostCommissions();
			foreach (CallaLio.Client.Models.StoreManager.PostCommission postCommission in postCommissions)
			{
				result.Add(new CallaLio.Client.Models.StoreManager.SGPostCms
				{
					IsCustom = false,
					PostName = postCommission.Name,
					PostId = postCommission.PostId,
					ComCmsPercent = postCommission.GoodsCms,
					CmsPercent = System.Decimal.Zero,
					CmsMoney = System.Decimal.Zero,
					IsCmsPercent = true,
					IsCmsMoney = false
				});
			}
			return result;
		}

		private void LoadProperties()
		{
			this.LoadingVisibility = Visibility.Visible;
			// Unlike the goods-list loads this carries no version, so its reply is applied
			// whenever it arrives.
			System.Threading.Tasks.Task.Factory.StartNew(delegate
			{
				// All lookups, including both category lists, are fetched on the background thread
				// before any UI update.
				ObservableCollection<CallaLio.Client.Models.StoreManager.SGVipPrice> vipPrices = this.InitVipTypes();
				ObservableCollection<CallaLio.Client.Models.StoreManager.SGPostCms> cmses = this.InitPosts();
				ObservableCollection<GoodsCat> goodsCategories = this.LoadGoodsCategories();
				ObservableCollection<UnitCat> units = this.LoadUnits();
				Response<CallaLio.Service.AutoGen.Obravan.SCommodityModel> response = null;
				// Only an existing item needs its stored reference prices and commission settings;
				// for a new item response stays null and the merge below is skipped.
				if (this._editGoods != null)
				{
					System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>
					{

								{
									"storeCode",
									CallaLio.Client.Commons.Settings.StoreInfoSetting.StoreCode
								},

								{
									"id",
									this._editGoods.Id.ToString()
								}
							};
					response = CallaLio.Service.StandApi.SinglePost<CallaLio.Service.AutoGen.Obravan.SCommodityModel>("mod-store-warehouse.getCommodity", dictionary);
				}
				System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(delegate
				{
					// New collections are assigned before Price is set, so the Price setter
					// recalculates the rows just built.
					this.VipPrices = vipPrices;
					this.PostCmses = cmses;
					this.EGoodsCats = goodsCategories;
					this.UnitCats = units;
					if (this._editGoods != null)
					{
						this.EditTitle = "编辑商品";
						this.WarningAmount = this._editGoods.WarningAmount;
						this.Price = this._editGoods.Price;
						this.Name = this._editGoods.Name;
						this.UnitValue = this._editGoods.Bulk;
						this.IsCanSale = this._editGoods.CanSale;
						// Matches by stored ids; if the category or unit no longer exists the
						// selection becomes null and CheckParameters rejects a save until one is
						// picked.
						this.ESelectedGoodsCat = ((this._editGoods == null) ? goodsCategories.FirstOrDefault<GoodsCat>() : goodsCategories.FirstOrDefault((GoodsCat c) => c.Id == this._editGoods.CategoryId));
						this.SelectedUnitCat = ((this._editGoods == null) ? units.FirstOrDefault<UnitCat>() : units.FirstOrDefault((UnitCat c) => c.Id == this._editGoods.UnitId));
						// VPayType 1/2/3 matches the PriceBasis values written on save: list
						// price, member price and custom price. Only the matching box is set true
						// here. For custom price the member-price box is also cleared, and the
						// others keep the values InitGoods gave them.
						if (this._editGoods.VPayType == 1)
						{
							this.IsPriceChecked = true;
						}
						else
						{
							if (this._editGoods.VPayType == 2)
							{
								this.IsVipPriceChecked = true;
							}
							else
							{
								if (this._editGoods.VPayType == 3)
								{
									this.IsVipPriceChecked = false;
									this.IsCustomPriceChecked = true;
								}
							}
						}
					}
					// Stored values are laid over the default rows built above; rows without a
					// matching server entry keep their defaults.
					if (response != null && response.Data != null)
					{
						System.Collections.Generic.List<CallaLio.Service.AutoGen.Obravan.SCashierReferenceModel> sCashierReference = response.Data.SCashierReference;
						if (sCashierReference != null)
						{
							foreach (CallaLio.Client.Models.StoreManager.SGVipPrice vipPrice in this.VipPrices)
							{
								// Matched by card type id; the first match wins if the server
								// sends several.
								CallaLio.Service.AutoGen.Obravan.SCashierReferenceModel sCashierReferenceModel = sCashierReference.FirstOrDefault((CallaLio.Service.AutoGen.Obravan.SCashierReferenceModel p) => p.CardTid == vipPrice.VipTypeId);
								if (sCashierReferenceModel != null)
								{
									vipPrice.CustomPrice = DbDecimalConverter.ToDecimalData(sCashierReferenceModel.CustomizedPrice);
								}
							}
						}
						System.Collections.Generic.List<CallaLio.Service.AutoGen.Obravan.SAwardSetModel> sAwardSet = response.Data.SAwardSet;
						if (sAwardSet != null)
						{
							foreach (CallaLio.Client.Models.StoreManager.SGPostCms postCms in this.PostCmses)
							{
								CallaLio.Service.AutoGen.Obravan.SAwardSetModel sAwardSetModel = sAwardSet.FirstOrDefault((CallaLio.Service.AutoGen.Obravan.SAwardSetModel p) => p.PositionId == postCms.PostId);
								if (sAwardSetModel != null)
								{
									// SettingsBasis 2 is what OnSaveGoods writes for a non-custom
									// row, so any other value is read as custom.
									postCms.IsCustom = (sAwardSetModel.SettingsBasis != 2);
									if (postCms.IsCustom)
									{
										// Type 3 is read as a percent and Type 2 as a money
										// amount, the same mapping OnSaveGoods writes; any other
										// type leaves the percent defaults from InitPosts.
										if (sAwardSetModel.Type == 3)
										{
											postCms.IsCmsPercent = true;
											postCms.IsCmsMoney = false;
											postCms.CmsPercent = DbDecimalConverter.ToDecimalData(sAwardSetModel.RatePrice);
											postCms.CmsMoney = System.Decimal.Zero;
										}
										else
										{
											if (sAwardSetModel.Type == 2)
											{
												postCms.IsCmsPercent = false;
												postCms.IsCmsMoney = true;
												postCms.CmsMoney = DbDecimalConverter.ToDecimalData(sAwardSetModel.RatePrice);
												postCms.CmsPercent = System.Decimal.Zero;
											}
										}
									}
								}
							}
						}
					}
					// Hidden only after all merges, so the spinner covers the whole edit-form
					// load.
					this.LoadingVisibility = Visibility.Collapsed;
				}), new object[0]);
			});
		}

		/// <summary>
		/// Builds the unit list for the edit form: server units in order, then a trailing add
		/// entry. The add entry and any unit with the fixed default name are both flagged
		/// IsDefault.
		/// </summary>
		private ObservableCollection<UnitCat> LoadUnits()
		{
			ObservableCollection<UnitCat> result = new ObservableCollection<UnitCat>(from t in DomainDataHelper.GetCategories(CallaLio.Service.AutoGen.Obravan.ESpecType.Unit)
			select new UnitCat
			{
				Id = t.Id,
				Name = t.Name
			});
			// The add entry has IsAdd set; choosing it through AddUnitCatCommand opens the add
			// window.
			result.Add(new UnitCat
			{
				Name = "＋新增单位",
				IsAdd = true,
				IsDefault = true
			});
			foreach (UnitCat cur in result)
			{
				if (cur.Name == "未分类")
				{
					cur.IsDefault = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Same shape as LoadUnits, for goods categories; like LoadUnits it is only called from
		/// background tasks.
		/// </summary>
		private ObservableCollection<GoodsCat> LoadGoodsCategories()
		{
			ObservableCollection<GoodsCat> result = new ObservableCollection<GoodsCat>(from t in DomainDataHelper.GetCategories(CallaLio.Service.AutoGen.Obravan.ESpecType.Goods)
			select new GoodsCat
			{
				Id = t.Id,
				Name = t.Name
			});
			result.Add(new GoodsCat
			{
				Name = "＋新增商品类型",
				IsAdd = true,
				IsDefault = true
			});
			foreach (GoodsCat cur in result)
			{
				if (cur.Name == "未分类")
				{
					cur.IsDefault = true;
				}
			}
			return result;
		}

		private void OnCallback()
		{
			// A full reload, which also leaves the edit page.
			this.LoadDatas();
		}

		private void OnEditGoods(SGoods goods)
		{
			// A null argument is ignored; otherwise the chosen item becomes _editGoods before the
			// form is reset and filled.
			if (goods != null)
			{
				this._editGoods = goods;
				this.InitGoods();
			}
		}

		private void OnDeleteGoods(SGoods goods)
		{
			if (goods != null)
			{
				// Blocks until the dialog closes; only an explicit true confirms.
				bool? isConfirmed = new ConfirmTipWindow(string.Format("确定要删除商品：{0}", goods.Name), true, 360.0, 150.0).ShowDialog();
				if (isConfirmed.HasValue && isConfirmed.Value)
				{
					System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>
					{

								{
									"storeCode",
									CallaLio.Client.Commons.Settings.StoreInfoSetting.StoreCode
								},

								{
									"id",
									goods.Id.ToString()
								}
							};
					// The post runs synchronously on the UI thread.
					Response<CallaLio.Service.AutoGen.Prod.Result> response = CallaLio.Service.StandApi.SinglePost<CallaLio.Service.AutoGen.Prod.Result>("mod-store-warehouse.deleteCommodity", dictionary);
					if (response != null && response.Data != null)
					{
						// ErrCode 0 means success and reloads the list; any other code shows the
						// server's message and keeps the list as is. A null response or payload
						// shows a generic failure.
						if (response.Data.ErrCode == 0)
						{
							new MessageTipWindow("删除成功").ShowDialog();
							this.LoadDatas();
						}
						else
						{
							new MessageTipWindow(response.Data.ErrMsg).ShowDialog();
						}
					}
					else
					{
						new MessageTipWindow("删除失败").ShowDialog();
					}
				}
			}
		}

		private void OnStockGoods(SGoods goods)
		{
			if (goods != null)
			{
				bool? isSaved = new CallaLio.Client.Views.Stock.AddStockWindow(goods).ShowDialog();
				// The list reloads only when the stock window returns true.
				if (isSaved.HasValue && isSaved.Value)
				{
					this.LoadDatas();
				}
			}
		}

		private void OnSearchStocks(SGoods goods)
		{
			if (goods != null)
			{
				new CallaLio.Client.Views.Stock.StockDetailsWindow(goods).ShowDialog();
				// Reloads after the details window closes, whatever it returns.
				this.LoadDatas();
			}
		}

		private void OnSaveGoods()
		{
			// Nothing is sent unless validation passes; CheckParameters has then shown the warning
			// for the first bad field.
			if (this.CheckParameters())
			{
				CallaLio.Service.AutoGen.Obravan.SCommodityModel sCommodityModel = new CallaLio.Service.AutoGen.Obravan.SCommodityModel
				{
					Id = ((this._editGoods == null) ? 0 : this._editGoods.Id),
					GoodsName = this.Name,
					GoodsType = this.ESelectedGoodsCat.Id,
					Spec = this.SelectedUnitCat.Id,
					WarningCount = this.WarningAmount,
					Price = DbDecimalConverter.ToDbData(this.Price),
					Enabled = (this.IsCanSale ? 1 : 0),
					Bulk = this.UnitValue,
					OpeId = CallaLio.Client.Commons.Settings.StoreInfoSetting.LoginEmpId,
					SAwardSet = new System.Collections.Generic.List<CallaLio.Service.AutoGen.Obravan.SAwardSetModel>(),
					SCashierReference = new System.Collections.Generic.List<CallaLio.Service.AutoGen.Obravan.SCashierReferenceModel>()
				};
				// The first checked box wins in the order list, member, custom; if none is checked
				// PriceBasis keeps the model's default.
				if (this.IsPriceChecked)
				{
					sCommodityModel.PriceBasis = 1;
				}
				else
				{
					if (this.IsVipPriceChecked)
					{
						sCommodityModel.PriceBasis = 2;
					}
					else
					{
						if (this.IsCustomPriceChecked)
						{
							sCommodityModel.PriceBasis = 3;
						}
					}
				}
				// One reference row per member card type carrying its custom price, sent even when
				// the custom price basis is not chosen.
				foreach (CallaLio.Client.Models.StoreManager.SGVipPrice vipPrice in this.VipPrices)
				{
					sCommodityModel.SCashierReference.Add(new CallaLio.Service.AutoGen.Obravan.SCashierReferenceModel
					{
						GoodsId = ((this._editGoods == null) ? 0 : this._editGoods.Id),
						CardTid = vipPrice.VipTypeId,
						CustomizedPrice = DbDecimalConverter.ToDbData(vipPrice.CustomPrice)
					});
				}
				foreach (CallaLio.Client.Models.StoreManager.SGPostCms postCms in this.PostCmses)
				{
					CallaLio.Service.AutoGen.Obravan.SAwardSetModel sAwardSetModel = new CallaLio.Service.AutoGen.Obravan.SAwardSetModel
					{
						GoodsId = ((this._editGoods == null) ? 0 : this._editGoods.Id),
						PositionId = postCms.PostId
					};
					// A non-custom row is sent as basis 2, type 3 with zero rate, which
					// LoadProperties reads back as not custom.
					if (!postCms.IsCustom)
					{
						sAwardSetModel.SettingsBasis = 2;
						sAwardSetModel.Type = 3;
						sAwardSetModel.RatePrice = 0;
					}
					else
					{
						sAwardSetModel.SettingsBasis = 3;
						// Money takes priority: IsCmsMoney selects type 2 with CmsMoney, otherwise
						// type 3 with CmsPercent.
						sAwardSetModel.Type = (postCms.IsCmsMoney ? 2 : 3);
						sAwardSetModel.RatePrice = DbDecimalConverter.ToDbData(postCms.IsCmsMoney ? postCms.CmsMoney : postCms.CmsPercent);
					}
					sCommodityModel.SAwardSet.Add(sAwardSetModel);
				}
				System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>
				{

							{
								"storeCode",
								CallaLio.Client.Commons.Settings.StoreInfoSetting.StoreCode
							},

							{
								"commodity",
								CallaLio.Client.Commons.Utils.Serializer.JsonSerializerHelper.SerializerToJson<CallaLio.Service.AutoGen.Obravan.SCommodityModel>(sCommodityModel)
							}
						};
				// Synchronous post on the UI thread; the whole model travels as JSON under the
				// commodity key.
				Response<CallaLio.Service.AutoGen.Prod.Result> response = CallaLio.Service.StandApi.SinglePost<CallaLio.Service.AutoGen.Prod.Result>("mod-store-warehouse.saveCommodity", dictionary);
				if (response != null && response.Data != null)
				{
					if (response.Data.ErrCode == 0)
					{
						// Both calls run LoadDatas; each bumps the version before either reply can
						// be applied, so the first reply is dropped and only the second fills the
						// list, which also returns to the search page.
						this.OnCallback();
						this.LoadDatas();
					}
					else
					{
						// On a server error or no reply the edit page stays open with the entered
						// values.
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
		/// Checks fields in a fixed order and stops at the first failure, so at most one warning
		/// shows. Example: an empty name with price 0 shows only the name warning.
		/// </summary>
		private bool CheckParameters()
		{
			// Warnings from an earlier attempt are cleared first.
			this.NameWarnVisibility = Visibility.Collapsed;
			this.CategoryWarnVisibility = Visibility.Collapsed;
			this.UnitWarnVisibility = Visibility.Collapsed;
			this.WarningAmountWarnVisibility = Visibility.Collapsed;
			this.PriceWarnVisibility = Visibility.Collapsed;
			bool result;
			if (string.IsNullOrWhiteSpace(this.Name))
			{
				this.NameWarnVisibility = Visibility.Visible;
				result = false;
			}
			else
			{
				if (this.ESelectedGoodsCat == null)
				{
					this.CategoryWarnVisibility = Visibility.Visible;
					result = false;
				}
				else
				{
					if (this.SelectedUnitCat == null)
					{
						this.UnitWarnVisibility = Visibility.Visible;
						result = false;
					}
					else
					{
						// Warning amount and price must both be strictly positive; zero is
						// rejected.
						if (this.WarningAmount <= 0)
						{
							this.WarningAmountWarnVisibility = Visibility.Visible;
							result = false;
						}
						else
						{
							if (this.Price <= System.Decimal.Zero)
							{
								this.PriceWarnVisibility = Visibility.Visible;
								result = false;
							}
							else
							{
								result = true;
							}
						}
					}
				}
			}
			return result;
		}

		private void OnDeleteGoodsCat(GoodsCat category)
		{
			if (category != null)
			{
				bool? isConfirmed = new ConfirmTipWindow(string.Format("确定要删除商品类型：{0}", category.Name), true, 360.0, 150.0).ShowDialog();
				if (isConfirmed.HasValue && isConfirmed.Value)
				{
					this.LoadingVisibility = Visibility.Visible;
					System.Threading.Tasks.Task.Factory.StartNew(delegate
					{
						// Deletion and reload run in one task, so the list is fetched again even
						// when deletion fails; the message in the first tuple item is shown
						// afterwards.
						Tuple<string, bool> tuple = DomainDataHelper.DeleteCategory(category.Id);
						ObservableCollection<GoodsCat> categories = this.LoadGoodsCategories();
						System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(delegate
						{
							if (!tuple.Item2)
							{
								new MessageTipWindow(tuple.Item1).ShowDialog();
							}
							this.EGoodsCats = categories;
							// Selection falls back to the first entry, which is the add entry when
							// the server returns no categories.
							this.ESelectedGoodsCat = this.EGoodsCats.FirstOrDefault<GoodsCat>();
							this.LoadingVisibility = Visibility.Collapsed;
						}), new object[0]);
					});
				}
			}
		}

		private void OnAddGoodCat(GoodsCat category)
		{
			// Picks of ordinary entries are ignored; only the add entry opens the window, and the
			// list is reloaded whatever the window returns.
			if (category != null && category.IsAdd)
			{
				new CallaLio.Client.Views.Stock.AddCategoryWindow(CallaLio.Service.AutoGen.Obravan.ESpecType.Goods).ShowDialog();
				this.LoadingVisibility = Visibility.Visible;
				System.Threading.Tasks.Task.Factory.StartNew(delegate
				{
					ObservableCollection<GoodsCat> categories = this.LoadGoodsCategories();
					System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(delegate
					{
						this.EGoodsCats = categories;
						this.ESelectedGoodsCat = this.EGoodsCats.FirstOrDefault<GoodsCat>();
						this.LoadingVisibility = Visibility.Collapsed;
					}), new object[0]);
				});
			}
		}

		private void OnDeleteUnitCat(UnitCat category)
		{
			if (category != null)
			{
				bool? isConfirmed = new ConfirmTipWindow(string.Format("确定要删除单位：{0}", category.Name), true, 360.0, 150.0).ShowDialog();
				if (isConfirmed.HasValue && isConfirmed.Value)
				{
					this.LoadingVisibility = Visibility.Visible;
					System.Threading.Tasks.Task.Factory.StartNew(delegate
					{
						// The same DeleteCategory call serves units, by id.
						Tuple<string, bool> tuple = DomainDataHelper.DeleteCategory(category.Id);
						ObservableCollection<UnitCat> units = this.LoadUnits();
						System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(delegate
						{
							if (!tuple.Item2)
							{
								new MessageTipWindow(tuple.Item1).ShowDialog();
							}
							this.UnitCats = units;
							// As with goods categories, selection falls back to the first entry,
							// the add entry when no units come back.
							this.SelectedUnitCat = units.FirstOrDefault<UnitCat>();
							this.LoadingVisibility = Visibility.Collapsed;
						}), new object[0]);
					});
				}
			}
		}

		private void OnAddUnitCat(UnitCat category)
		{
			if (category != null && category.IsAdd)
			{
				new CallaLio.Client.Views.Stock.AddCategoryWindow(CallaLio.Service.AutoGen.Obravan.ESpecType.Unit).ShowDialog();
				this.LoadingVisibility = Visibility.Visible;
				System.Threading.Tasks.Task.Factory.StartNew(delegate
				{
					ObservableCollection<UnitCat> units = this.LoadUnits();
					System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(delegate
					{
						this.UnitCats = units;
						this.SelectedUnitCat = this.UnitCats.FirstOrDefault<UnitCat>();
						this.LoadingVisibility = Visibility.Collapsed;
					}), new object[0]);
				});
			}
		}

		/// <summary>
		/// Discount is already a factor here. Example: Price 30 and Discount 0.85 give VipPrice
		/// 25.50. Custom prices are not touched.
		/// </summary>
		private void OnPriceChanged(decimal price)
		{
			foreach (CallaLio.Client.Models.StoreManager.SGVipPrice vipPrice in this.VipPrices)
			{
				vipPrice.VipPrice = System.Math.Round(price * vipPrice.Discount, 2);
			}
		}

		/// <summary>
		/// Runs when the price field loses focus: caps each member custom price and each money
		/// commission at the goods price. Example: Price 20 lowers a CustomPrice of 25 to 20;
		/// percent commissions are left alone.
		/// </summary>
		private void OnPriceLostFocus()
		{
			foreach (CallaLio.Client.Models.StoreManager.SGVipPrice vipPrice in this.VipPrices)
			{
				if (vipPrice.CustomPrice > this.Price)
				{
					vipPrice.CustomPrice = this.Price;
				}
			}
			foreach (CallaLio.Client.Models.StoreManager.SGPostCms postCms in this.PostCmses)
			{
				if (postCms.IsCmsMoney && postCms.CmsMoney > this.Price)
				{
					postCms.CmsMoney = this.Price;
				}
			}
		}
	}
}
