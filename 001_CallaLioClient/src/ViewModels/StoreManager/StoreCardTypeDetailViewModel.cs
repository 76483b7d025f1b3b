/*
 * Backs the dialog that creates or edits one member card type and saves it through the
 * merchant.saveMchCard API. The constructor stores the card being edited, or null for a new one,
 * and InitProperties fills the backing fields from it. The dialog has two sets of inputs:
 * stored-value inputs (Name, Price, discount or bonus) and non-stored inputs (the UnS-prefixed
 * properties). IsStoreChecked decides which set CheckParameters validates and which set OnSubmit
 * copies into an SMchCard. On a zero error code, OnSubmit sets DialogResult to true; on a non-zero
 * code it shows the server message.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using Microsoft.Practices.Prism.Commands;
using Result = CallaLio.Service.AutoGen.Obravan.Result;

namespace CallaLio.Client.ViewModels.StoreManager
{
	public class StoreCardTypeDetailViewModel : BindableBase
	{
		private bool? _dialogResult;
		public string Title { get; set; }

		public bool? DialogResult
		{
			get { return _dialogResult; }
			set { SetProperty(ref _dialogResult, value); }
		}

		/// <summary>
		/// Never assigned in create mode, so it keeps the enum default, Visible. Edit mode
		/// collapses it so an existing card's stored-value choice is shown as fixed.
		/// </summary>
		public Visibility StoreTypeVisibility { get; set; }

		/// <summary>
		/// Null means create mode. OnSubmit also uses it to choose the Id sent to the server.
		/// </summary>
		public VipType EditedStoreCardType { get; set; }


		#region Name

		private string _name;

		public string Name
		{
			get { return _name; }
			set { SetProperty(ref _name, value); }
		}

		private Visibility _nameWarnVisibility;

		public Visibility NameWarnVisibility
		{
			get { return _nameWarnVisibility; }
			set { SetProperty(ref _nameWarnVisibility, value); }
		}

		#endregion

		#region Price

		private decimal _price;

		public decimal Price
		{
			get { return _price; }
			set { SetProperty(ref _price, value); }
		}


		private Visibility _priceWarnVisibility;

		public Visibility PriceWarnVisibility
		{
			get { return _priceWarnVisibility; }
			set { SetProperty(ref _priceWarnVisibility, value); }
		}

		#endregion

		#region DiscountEnabled

		/// <summary>
		/// Set directly rather than through a notifying property, so only the value at construction
		/// matters. It is true when creating and false when editing.
		/// </summary>
		public bool IsDiscountEnabled { get; set; }

		#endregion

		#region VipDiscountTypes

		public ObservableCollection<VipDiscountType> VipDiscountTypes { get; set; }

		#endregion

		#region SelectedDiscountType

		private VipDiscountType _selectedDiscountType;

		public VipDiscountType SelectedDiscountType
		{
			get { return _selectedDiscountType; }
			set
			{
				SetProperty(ref _selectedDiscountType, value);
				// Keeps the two radio flags in step with the combo box. Value 2 is the opening
				// discount and value 3 the opening bonus, as the comments below say. Any other
				// value leaves both flags unchanged.
				if (_selectedDiscountType.Value == 2)
				{
					//" 开卡折扣 "
					IsOnSaleChecked = true;
					IsPresentMoneyChecked = false;
				}
				else if (_selectedDiscountType.Value == 3)
				{
					//"开卡送礼金"
					IsOnSaleChecked = false;
					IsPresentMoneyChecked = true;
				}
			}
		}

		#endregion

		#region PresentMoney

		private decimal _prensetMoney;

		public decimal PresentMoney
		{
			get { return _prensetMoney; }
			set { SetProperty(ref _prensetMoney, value); }
		}

		#endregion

		#region DiscountValue

		private decimal _discountValue;

		public decimal DiscountValue
		{
			get { return _discountValue; }
			set { SetProperty(ref _discountValue, value); }
		}

		#endregion

		#region IsPresentMoneyChecked

		private bool _isPresentMoneyChecked;

		public bool IsPresentMoneyChecked
		{
			get { return _isPresentMoneyChecked; }
			set { SetProperty(ref _isPresentMoneyChecked, value); }
		}

		#endregion

		#region IsOnSaleChecked

		private bool _isOnSaleChecked;

		public bool IsOnSaleChecked
		{
			get { return _isOnSaleChecked; }
			set { SetProperty(ref _isOnSaleChecked, value); }
		}

		#endregion

		#region DiscountValueWarnVisibility

		private Visibility _discountValueWarnVisibility;

		public Visibility DiscountValueWarnVisibility
		{
			get { return _discountValueWarnVisibility; }
			set { SetProperty(ref _discountValueWarnVisibility, value); }
		}

		#endregion


		#region IsStoreChecked

		private bool _isStoreChecked;

		public bool IsStoreChecked
		{
			get { return _isStoreChecked; }
			set
			{
				// Keeps StoreTypeContent matching the stored or non-stored choice. InitProperties
				// sets both fields itself, because writing fields skips this setter.
				SetProperty(ref _isStoreChecked, value);
				if (value)
				{
					StoreTypeContent = "储值";
				}
				else
				{
					StoreTypeContent = "不储值";
				}
			}
		}

		#endregion

		#region StoreTypeContent

		private string _storeTypeContent;

		public string StoreTypeContent
		{
			get { return _storeTypeContent; }
			set { SetProperty(ref _storeTypeContent, value); }
		}

		#endregion

		#region UnSName

		private string _unSName;

		public string UnSName
		{
			get { return _unSName; }
			set { SetProperty(ref _unSName, value); }
		}

		#endregion

		#region UnSNameWarnVisibility

		private Visibility _unSNameWarnVisibility;

		public Visibility UnSNameWarnVisibility
		{
			get { return _unSNameWarnVisibility; }
			set { SetProperty(ref _unSNameWarnVisibility, value); }
		}

		#endregion

		#region UnSPrice

		private decimal _unSPrice;

		public decimal UnSPrice
		{
			get { return _unSPrice; }
			set { SetProperty(ref _unSPrice, value); }
		}

		#endregion

		#region UnSPriceWarnVisibility

		private Visibility _unSPriceWarnVisibility;

		public Visibility UnSPriceWarnVisibility
		{
			get { return _unSPriceWarnVisibility; }
			set { SetProperty(ref _unSPriceWarnVisibility, value); }
		}

		#endregion

		#region IsUnSPresentChecked

		private bool _isUnSPresentChecked;

		public bool IsUnSPresentChecked
		{
			get { return _isUnSPresentChecked; }
			set
			{
				// Choosing the gifted (free) option hides any leftover price warning, since
				// CheckParameters only checks UnSPrice when the sale option is on.
				SetProperty(ref _isUnSPresentChecked, value);
				if (value)
				{
					UnSPriceWarnVisibility = Visibility.Collapsed;
				}
			}
		}

		#endregion

		#region IsUnSSaleChecked

		private bool _isUnSSaleChecked;

		public bool IsUnSSaleChecked
		{
			get { return _isUnSSaleChecked; }
			set { SetProperty(ref _isUnSSaleChecked, value); }
		}

		#endregion

		#region UnSDiscountValue

		private decimal _unSDiscountValue;

		public decimal UnSDiscountValue
		{
			get { return _unSDiscountValue; }
			set { SetProperty(ref _unSDiscountValue, value); }
		}

		#endregion

		#region UnSDiscountValueWarnVisibility

		private Visibility _unSDiscountValueWarnVisibility;

		public Visibility UnSDiscountValueWarnVisibility
		{
			get { return _unSDiscountValueWarnVisibility; }
			set { SetProperty(ref _unSDiscountValueWarnVisibility, value); }
		}

		#endregion

		#region SubmitCommand

		public DelegateCommand SubmitCommand { get; set; }

		#endregion

		/// <summary>
		/// InitProperties must run before the command is created so that every bound value is ready
		/// before the view reads it.
		/// </summary>
		public StoreCardTypeDetailViewModel(VipType editStoreCardType)
		{
			EditedStoreCardType = editStoreCardType;
			InitProperties();
			SubmitCommand = new DelegateCommand(OnSubmit);
		}

		/// <summary>
		/// Writes backing fields instead of properties, so no change notifications fire and the
		/// setter side effects do not run. That is why the discount flags and StoreTypeContent are
		/// set by hand here.
		/// </summary>
		private void InitProperties()
		{
			_nameWarnVisibility = Visibility.Collapsed;
			_priceWarnVisibility = Visibility.Collapsed;
			_discountValueWarnVisibility = Visibility.Collapsed;
			_prensetMoney = 0;
			_discountValue = 0;
			_price = 0;
			_isOnSaleChecked = false;
			_isPresentMoneyChecked = false;
			_unSNameWarnVisibility = Visibility.Collapsed;
			_unSDiscountValueWarnVisibility = Visibility.Collapsed;
			_unSPriceWarnVisibility = Visibility.Collapsed;
			_isStoreChecked = true;
			_storeTypeContent = "储值";
			_isUnSPresentChecked = false;
			_isUnSSaleChecked = true;
			_unSDiscountValue = 0;
			_unSPrice = 0;
			// The list order matters: First() is the discount entry (2) and index 1 is the bonus
			// entry (3). Both InitProperties and the view's selection depend on this.
			VipDiscountTypes = new ObservableCollection<VipDiscountType>
			                   	{
			                   		new VipDiscountType()
			                   			{
			                   				Value = 2,
			                   				Description = "开卡享折扣"
			                   			},
			                   		new VipDiscountType()
			                   			{
			                   				Value = 3,
			                   				Description = "开卡送礼金"
			                   			}
			                   	};

			if (EditedStoreCardType == null)
			{
				// A new card starts as stored-value with the discount option selected and checked.
				_selectedDiscountType = VipDiscountTypes.First();
				Title = "新增会员卡类型";
				IsDiscountEnabled = true;
				_isOnSaleChecked = true;
			}
			else
			{
				Title = "编辑会员卡类型";
				StoreTypeVisibility = Visibility.Collapsed;
				// A card with IsStoreCard false fills only the UnS inputs. For example, Price 0
				// checks the gifted option, and Price 25 checks the sale option and shows 25. A
				// negative price would check neither.
				if (!EditedStoreCardType.IsStoreCard)
				{
					_isStoreChecked = false;
					_unSName = EditedStoreCardType.Name;
					_unSDiscountValue = EditedStoreCardType.Discount;
					_isUnSPresentChecked = (EditedStoreCardType.Price == 0);
					_isUnSSaleChecked = (EditedStoreCardType.Price > 0);
					_unSPrice = EditedStoreCardType.Price;
				}
				else
				{
					_isStoreChecked = true;
					IsDiscountEnabled = false;
					_name = EditedStoreCardType.Name;
					_price = EditedStoreCardType.Price;
					// The one Discount column is routed by Type: it becomes the discount value for
					// type 2 and the bonus amount for type 3. For any other type, no discount type
					// is selected.
					if (EditedStoreCardType.Type == 2)
					{
						//  享折扣
						_discountValue = EditedStoreCardType.Discount;
						_selectedDiscountType = VipDiscountTypes.First();
						_isOnSaleChecked = true;
					}
					else if (EditedStoreCardType.Type == 3)
					{
						// 送礼金
						_prensetMoney = EditedStoreCardType.Discount;
						_selectedDiscountType = VipDiscountTypes[1];
						_isPresentMoneyChecked = true;

					}
				}
			}
		}


		/// <summary>
		/// Does nothing unless CheckParameters passes. A response with null Data leaves the dialog
		/// open with no message.
		/// </summary>
		private void OnSubmit()
		{
			if (CheckParameters())
			{
				// Id 0 marks a new card. CardKind is StoreCard in both branches; only CardFlag and
				// Rate tell the stored and non-stored cards apart.
				var storeCard = new SMchCard
				                	{
				                		Id = EditedStoreCardType == null ? 0 : EditedStoreCardType.Id,
				                		CardName = IsStoreChecked ? Name.Trim() : UnSName.Trim(),
				                		Items = new List<SMchCardItem>(),
										CardKind = (int)ECardKind.StoreCard
				                	};
				if (IsStoreChecked)
				{
					storeCard.SalePrice = DbDecimalConverter.ToDbData(Price);
					// Defaults to StoreCard_StoreUsed and is raised to StoreCard_Open when the
					// discount option is checked.
					storeCard.CardFlag = (int) ECardFlag.StoreCard_StoreUsed;
					if (IsOnSaleChecked)
					{
						storeCard.CardFlag = (int) ECardFlag.StoreCard_Open;
					}

					// Falls back to the edited card's Type when nothing is selected, so PromBy
					// keeps the card's existing kind.
					var discountType = SelectedDiscountType ?? new VipDiscountType { Value = EditedStoreCardType.Type };
					storeCard.Rate = new SMchCardRate
					                 	{
					                 		PromBy = discountType.Value,
					                 	};
					// Only the field for the chosen kind is filled. The bonus kind also sends a
					// fixed PromDiscount of 10M alongside PromBonus.
					if (discountType.Value == 2)
					{
						storeCard.Rate.PromDiscount = DbDecimalConverter.ToDbData(DiscountValue);
					}
					else if(discountType.Value == 3)
					{
						storeCard.Rate.PromBonus = DbDecimalConverter.ToDbData(PresentMoney);
						storeCard.Rate.PromDiscount = DbDecimalConverter.ToDbData(10M);
					}
				}
				else
				{
					//不储值
					storeCard.CardFlag = (int)ECardFlag.CashCard_CashUsed;
					// Gifted cards send a sale price of 0. If neither option is checked, SalePrice
					// keeps its default.
					if (IsUnSPresentChecked)
					{
						storeCard.SalePrice = 0;
					}
					else if (IsUnSSaleChecked)
					{
						storeCard.SalePrice = DbDecimalConverter.ToDbData(UnSPrice);
					}
					// Non-stored cards always use PromBy 2 with UnSDiscountValue as the discount.
					storeCard.Rate = new SMchCardRate
										{
											PromBy = 2,
											PromDiscount = DbDecimalConverter.ToDbData(UnSDiscountValue)
										};
				}

				var dict = new Dictionary<string, string>
							{
								{"storeCode",StoreInfoSetting.StoreCode},
								{"card",JsonSerializerHelper.SerializerToJson(storeCard)}
							};

				var ret = StandApi.SinglePost<Result>("merchant.saveMchCard", dict);
				// A non-zero ErrCode shows the server's ErrMsg and keeps the dialog open. Zero
				// sets DialogResult to true.
				if (ret.Data != null)
				{
					if (ret.Data.ErrCode != 0)
					{
						new MessageTipWindow(ret.Data.ErrMsg).ShowDialog();
					}
					else
					{
						DialogResult = true;
					}
				}
			}
		}

		/// <summary>
		/// Clears the warnings of the active input set, then stops at the first failing rule. So
		/// only one warning is shown at a time, in order: name, price, then discount.
		/// </summary>
		private bool CheckParameters()
		{
			if (IsStoreChecked)
			{
				NameWarnVisibility = Visibility.Collapsed;
				PriceWarnVisibility = Visibility.Collapsed;
				DiscountValueWarnVisibility = Visibility.Collapsed;

				if (string.IsNullOrWhiteSpace(Name))
				{
					NameWarnVisibility = Visibility.Visible;
					return false;
				}
				if (Price <= 0)
				{
					PriceWarnVisibility = Visibility.Visible;
					return false;
				}
				// Only the discount option needs a positive value. PresentMoney is not checked, so
				// a bonus of 0 passes.
				if (IsOnSaleChecked)
				{
					if (DiscountValue <= 0)
					{
						DiscountValueWarnVisibility = Visibility.Visible;
						return false;
					}
				}
			}
			else
			{
				//不储值
				UnSNameWarnVisibility = Visibility.Collapsed;
				UnSDiscountValueWarnVisibility = Visibility.Collapsed;
				UnSPriceWarnVisibility = Visibility.Collapsed;
				if (string.IsNullOrWhiteSpace(UnSName))
				{
					UnSNameWarnVisibility = Visibility.Visible;
					return false;
				}
				// The price has to be positive only for the sale option. The discount has to be
				// positive in every case, because it is always sent as PromDiscount.
				if (IsUnSSaleChecked)
				{
					if (UnSPrice <= 0)
					{
						UnSPriceWarnVisibility = Visibility.Visible;
						return false;
					}
				}
				if (UnSDiscountValue <= 0)
				{
					UnSDiscountValueWarnVisibility = Visibility.Visible;
					return false;
				}
			}
			return true;
		}
	}

	/// <summary>
	/// A combo box entry: Value is sent as PromBy, and Description is the text shown.
	/// </summary>
	public class VipDiscountType
	{
		public int Value { get; set; }

		public string Description { get; set; }
	}
}
